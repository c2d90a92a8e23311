// The start: does the engine's part that the game's scene, level menu and physics do. It stores
// the level, lays out in code the objects that src/ looks up, with the values a scene would set,
// then plays the level through trigger contacts and frames and prints what changed after each step.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds a level's objects in code and plays it through fixed steps. Main uses it, and so do the
/// tests, which call buildScene and the step methods directly.
/// </summary>
public class playLevel
{
	/// <summary>
	/// The level's cargo, in the order Main lifts it. The list is static, so buildScene clears and
	/// refills it on every call.
	/// </summary>
	public static List<GameObject> loads = new List<GameObject> ();

	/// <summary>
	/// Expects exactly one argument that parses as an int, and returns 2 without building anything
	/// otherwise. Any int is accepted, including levels not in the usage line, and the result is 0
	/// after the level has played.
	/// </summary>
	public static int Main (string[] args)
	{
		int level;
		if (args.Length != 1 || !int.TryParse (args[0], out level)) {
			Console.Error.WriteLine ("usage: dotnet run --project Game.csproj -- LEVEL   (LEVEL: 1, 2, 3, 4 or 8)");
			return 2;
		}
		buildScene (level);
		// One second of frames is 64 steps of 1/64 s, and the first of them also runs each
		// script's Start.
		Engine.Run (1);
		report ("start");
		reachSite ();
		report ("truck at the site");
		foreach (GameObject cargo in loads) {
			lift (cargo);
			report ("lifted " + cargo.name);
			load ();
			report ("loaded " + cargo.name);
		}
		// ShowDest is called directly, not through a contact, and the seven seconds of frames let
		// the marker's scripts run before the report.
		GameObject.Find ("destPoint").GetComponent<showDest> ().ShowDest ();
		Engine.Run (7);
		report ("destination shown");
		passCows ();
		Engine.Run (6);
		Console.WriteLine ("scenery: cows on idle1 " + GameObject.Find ("Lcow18").GetComponent<Animation> ().IsPlaying ("idle1")
			+ " " + GameObject.Find ("Lcow19").GetComponent<Animation> ().IsPlaying ("idle1")
			+ "; stop sign at y " + GameObject.Find ("Stop 3D").transform.eulerAngles.y
			+ "; arrow scale " + GameObject.Find ("arrowPoint51").transform.localScale
			+ "; road offset " + GameObject.Find ("road").GetComponent<Renderer> ().material.GetTextureOffset ("_MainTex").y
			+ "; destPoint scale " + GameObject.Find ("destPoint").transform.localScale
			+ "; tags popped " + !GameManager.Instance.firsttimetag);
		return 0;
	}

	public static void buildScene (int level)
	{
		// Reset clears the objects and the clock but not PlayerPrefs or the static Instance
		// fields, which this build's Awake calls set again.
		Engine.Reset ();
		// This is set before any component is added: AddComponent runs Awake at once, so a script
		// that reads the level there already sees this value.
		PlayerPrefs.SetInt ("levelCondiotions", level);
		make ("GameManager").AddComponent<GameManager> ();

		GameObject truck = make ("Model_Trucks_Flatbed1", null, 0, 27, 300);
		truck.AddComponent<Rigidbody> ();
		make ("Colliders", truck).AddComponent<Collider> ();
		GameObject bed = make ("TruckSlabs", truck), bed1 = make ("TruckSlabs1", truck);
		// Two boards come first under each bed, so the first load later parented to a bed gets
		// sibling index 2 and the second gets 3.
		for (int i = 0; i < 2; i++) {
			make ("board", bed);
			make ("board", bed1);
		}
		GameObject[] slab = new GameObject[5];
		// For odd n the marker sits at x -1, for even n at x 1; n 1 and 2 sit at z -2, and 3 and 4
		// at z 2, each turned 45·n degrees. With the truck at its start, slab3 is at world (-1,
		// 29, 302). Index 0 of the array stays empty.
		for (int n = 1; n <= 4; n++) {
			slab[n] = make ("slab" + n, truck, n % 2 == 0 ? 1 : -1, 2, n < 3 ? -2 : 2);
			slab[n].transform.eulerAngles = new Vector3 (0, 45 * n, 0);
		}
		loadSlabs bedTrigger = make ("bedTrigger", truck).AddComponent<loadSlabs> ();
		bedTrigger.slab1 = slab[1];
		bedTrigger.slab2 = slab[2];
		bedTrigger.slab3 = slab[3];
		bedTrigger.slab4 = slab[4];

		GameObject buggy = make ("Model_Misc_Buggy", null, 320, 27, 600);
		buggy.AddComponent<Rigidbody> ().isKinematic = true;
		// Slabs sits at local (0, 1, 2) on the buggy, so tempSlab starts at world (320, 28, 602),
		// turned 10 degrees about y.
		GameObject tempSlab = make ("tempSlab", make ("Slabs", buggy, 0, 1, 2));
		tempSlab.transform.eulerAngles = new Vector3 (0, 10, 0);
		// SlabContainer is the collider that load() sends into the bed's trigger.
		make ("SlabContainer", buggy, 0, 1, 2).AddComponent<Collider> ();
		liftSlab lifter = make ("lifter", buggy).AddComponent<liftSlab> ();
		lifter.tempSlab = tempSlab;
		lifter.col = bedTrigger.gameObject;

		RCCCarCamera camera = make ("RCCMainCamera").AddComponent<RCCCarCamera> ();
		camera.playerCar = truck.transform;
		camera.height = 3;
		camera.distance = 8;
		GameObject arrow = make ("arrowPoint51");
		arrow.AddComponent<MeshRenderer> ().enabled = false;
		arrow.transform.localScale = new Vector3 (0.02f, 0.02f, 0.02f);
		arrow.AddComponent<scaleArrow> ();
		make ("button5");
		make ("unloadPos", null, 305, 27, 640);
		foreach (string stack in new[] { "Industrial_Bag_Slab_1", "Industrial_Pallet_Stack_340", "Industrial_Bag_Stack_80", "Industrial_Pallet_Stack_328", "Brick6" })
			make (stack, null, 325, 27, 600);
		GameObject path = make ("Path3");
		// Six waypoints sit 10 apart in z, so a load parented to Path3 lands after them, at index
		// 6.
		for (int i = 0; i < 6; i++)
			make ("waypoint", path, 0, 0, 10 * i);
		repositionVehicle site = make ("site", null, 300, 27, 640).AddComponent<repositionVehicle> ();
		site.FirstCarname = "Model_Trucks_Flatbed1";
		site.SecondCarName = "Model_Misc_Buggy";
		site.Pos = new Vector3 (300, 27, 640);
		site.rot = new Vector3 (0, 90, 0);
		// Only entry 1 is printed by report, so its target must never be null. PakingPoint is made
		// here at the origin, and entry 2 has no target.
		make ("HUD").AddComponent<bl_HudManager> ().Huds = new[] {
			new bl_HudInfo { m_Target = make ("PakingPoint").transform, m_Text = "Park", Hide = true },
			new bl_HudInfo { m_Target = site.transform, m_Text = "Go to the site" },
			new bl_HudInfo { m_Text = "Load the truck" } };

		make ("Lcow18", null, 1000, 16.84f, 240).AddComponent<Animation> ();
		make ("Lcow19", null, 995, 16.84f, 245).AddComponent<Animation> ();
		make ("cowPath").AddComponent<pathcollider12> ();
		make ("Stop 3D").AddComponent<rotateStop> ();
		GameObject road = make ("road");
		road.AddComponent<MeshRenderer> ();
		road.AddComponent<repeattex> ().scrollSpeed = 0.5f;
		make ("destPoint").AddComponent<showDest> ().transform.localScale = new Vector3 (0, 0, 0);
		for (int i = 1; i <= 5; i++)
			make ("tag" + i).transform.localScale = new Vector3 (0, 0, 0);
		make ("tags").AddComponent<tagScrript> ();

		// The list outlives Engine.Reset, so without this a second build would keep the old
		// level's cargo.
		loads.Clear ();
		// Level 8 gets four loads and every other level gets two, all at (325, 27, 600).
		for (int i = 0; i < (level == 8 ? 4 : 2); i++) {
			GameObject cargo = make ("load" + (i + 1), null, 325, 27, 600);
			cargo.AddComponent<Collider> ();
			// && binds tighter than ||. Level 3 tags every load cements, and level 8 tags loads 3
			// and 4 cements and loads 1 and 2 slabs. Level 4 tags them Bricks, and any other
			// level, 5 included, tags them slabs.
			cargo.tag = level == 3 || level == 8 && i > 1 ? "cements" : level == 4 ? "Bricks" : "slabs";
			loads.Add (cargo);
		}
	}

	/// <summary>The truck's colliders enter the site's trigger.</summary>
	public static void reachSite ()
	{
		touch ("site", "Colliders");
	}

	/// <summary>The cargo touches the carrier's trigger.</summary>
	public static void lift (GameObject cargo)
	{
		touch ("lifter", cargo.name);
	}

	/// <summary>The carrier is driven to the truck bed, and its SlabContainer enters the bed's trigger.</summary>
	public static void load ()
	{
		// The buggy is placed 6 units behind the truck in z before its SlabContainer touches the
		// bed trigger.
		GameObject.Find ("Model_Misc_Buggy").transform.position = GameObject.Find ("Model_Trucks_Flatbed1").transform.position + new Vector3 (0, 0, -6);
		touch ("bedTrigger", "SlabContainer");
	}

	/// <summary>The truck's colliders enter the cows' trigger.</summary>
	public static void passCows ()
	{
		touch ("cowPath", "Colliders");
	}

	static void touch (string trigger, string other)
	{
		// Every MonoBehaviour on the trigger object gets OnTriggerEnter with the other object's
		// Collider. A name that matches nothing makes Find return null and throws here. A second
		// of frames follows so the reaction can play out.
		GameObject.Find (trigger).SendMessage ("OnTriggerEnter", GameObject.Find (other).GetComponent<Collider> ());
		Engine.Run (1);
	}

	static GameObject make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject made = new GameObject (name);
		if (parent != null)
			made.transform.parent = parent.transform;
		// The position is set after parenting, so x, y and z are relative to the parent when there
		// is one.
		made.transform.localPosition = new Vector3 (x, y, z);
		return made;
	}

	static void report (string step)
	{
		bl_HudInfo hud = bl_HudManager.instance.Huds[1];
		Console.WriteLine (step + ": truck at " + GameObject.Find ("Model_Trucks_Flatbed1").transform.position
			+ "; HUD 1 '" + hud.m_Text + "' on " + hud.m_Target.gameObject.name
			+ "; camera on " + GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar.gameObject.name
			+ "; kinematic: " + string.Join (" ", new[] { "Model_Trucks_Flatbed1", "Model_Misc_Buggy" }.Where (car => GameObject.Find (car).GetComponent<Rigidbody> ().isKinematic))
			+ "; " + string.Join (", ", loads.Select (cargo => cargo.name + " under "
				+ (cargo.transform.parent == null ? "the scene" : cargo.transform.parent.gameObject.name + "[" + cargo.transform.GetSiblingIndex () + "]")
				+ " at " + cargo.transform.position + " turned " + cargo.transform.eulerAngles + " tagged " + cargo.tag))
			+ "; PakingPoint " + GameObject.Find ("PakingPoint").transform.localPosition);
	}
}
