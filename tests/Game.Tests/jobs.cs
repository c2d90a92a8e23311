/*
 * Scenario tests for the level. Each test rebuilds the scene with playLevel.buildScene, then
 * drives the same contacts Main uses or runs frames directly. It then checks where the cars, loads
 * and markers ended up, which car the camera follows and what the HUD says. Since the scene is
 * shared static state, every test starts with its own build.
 */
using UnityEngine;
using Xunit;

// The engine's stand-in keeps the scene in static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>One test a job, each through the start's scene and steps.</summary>
public class jobs
{
	static GameObject find (string name) { return GameObject.Find (name); }
	static bool kinematic (string car) { return find (car).GetComponent<Rigidbody> ().isKinematic; }
	static RCCCarCamera carCamera { get { return find ("RCCMainCamera").GetComponent<RCCCarCamera> (); } }
	static bl_HudInfo hud (int i) { return bl_HudManager.instance.Huds[i]; }
	/// <summary>
	/// Vectors are compared by their printed form, so values that round to the same three decimals
	/// count as equal.
	/// </summary>
	static void same (Vector3 expected, Vector3 actual) { Assert.Equal (expected.ToString (), actual.ToString ()); }

	/// <summary>
	/// Extra cargo outside playLevel.loads, made at the origin with a Collider and the given tag,
	/// for trying loads the level should refuse.
	/// </summary>
	static GameObject cargo (string name, string tag)
	{
		GameObject made = new GameObject (name) { tag = tag };
		made.AddComponent<Collider> ();
		return made;
	}

	/// <summary>
	/// For each level this checks the HUD target and text once the truck is parked, and whether the
	/// arrow shows. In level 2 the marker points back at the truck and the arrow stays hidden.
	/// </summary>
	[Theory]
	[InlineData (1, "Industrial_Bag_Slab_1", "Pick Slab", true)]
	[InlineData (2, "Model_Trucks_Flatbed1", "Pick Slab", false)]
	[InlineData (3, "Industrial_Pallet_Stack_340", "Pick Cement Pack", true)]
	[InlineData (4, "Brick6", "Pick Bricks", true)]
	[InlineData (8, "Industrial_Bag_Stack_80", "Pick Slabs", true)]
	public void reaching_the_site_parks_the_truck_and_hands_over_to_the_buggy (int level, string target, string text, bool arrow)
	{
		playLevel.buildScene (level);
		playLevel.reachSite ();
		Transform truck = find ("Model_Trucks_Flatbed1").transform;
		same (new Vector3 (300, 27, 640), truck.position);
		same (new Vector3 (0, 90, 0), truck.eulerAngles);
		Assert.True (kinematic ("Model_Trucks_Flatbed1"));
		Assert.False (kinematic ("Model_Misc_Buggy"));
		Assert.Same (find ("Model_Misc_Buggy").transform, carCamera.playerCar);
		Assert.Equal (5f, carCamera.height);
		Assert.Equal (10f, carCamera.distance);
		Assert.Same (find (target).transform, hud (1).m_Target);
		Assert.Equal (text, hud (1).m_Text);
		Assert.Equal (arrow, find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled);
		Assert.Equal (4f, find ("button5").transform.localPosition.x);

		// The truck is moved back and touched to the site again, and it must stay where it was
		// put, so the site moves it only on the first contact.
		truck.position = new Vector3 (0, 27, 300);
		playLevel.reachSite ();
		same (new Vector3 (0, 27, 300), truck.position);
	}

	/// <summary>
	/// In level 5 no load gets a parent, yet the bed still counts both contacts.
	/// </summary>
	[Fact]
	public void a_level_the_code_does_not_list_moves_the_truck_but_passes_no_control_and_moves_no_load ()
	{
		playLevel.buildScene (5);
		playLevel.reachSite ();
		same (new Vector3 (300, 27, 640), find ("Model_Trucks_Flatbed1").transform.position);
		Assert.False (kinematic ("Model_Trucks_Flatbed1"));
		Assert.Same (find ("Model_Trucks_Flatbed1").transform, carCamera.playerCar);
		foreach (GameObject load in playLevel.loads) {
			playLevel.lift (load);
			playLevel.load ();
			Assert.Null (load.transform.parent);
		}
		Assert.Equal (2, GameManager.Instance.countSlabs);
	}

	/// <summary>
	/// In level 1 the cement pack is refused and stays at the origin. The first slab rides at
	/// tempSlab's spot but keeps zero angles, and the second slab is refused while the first is
	/// carried.
	/// </summary>
	[Fact]
	public void the_buggy_lifts_only_the_levels_cargo_one_at_a_time ()
	{
		playLevel.buildScene (1);
		playLevel.reachSite ();
		GameObject cement = cargo ("cementPack", "cements"), first = playLevel.loads[0], second = playLevel.loads[1];
		playLevel.lift (cement);
		Assert.Null (cement.transform.parent);
		same (new Vector3 (0, 0, 0), cement.transform.position);

		playLevel.lift (first);
		Assert.Same (find ("Slabs").transform, first.transform.parent);
		same (find ("tempSlab").transform.position, first.transform.position);
		same (new Vector3 (0, 0, 0), first.transform.eulerAngles);
		Assert.Equal ("Drop Slab", hud (1).m_Text);
		Assert.Same (find ("Model_Trucks_Flatbed1").transform, hud (1).m_Target);
		playLevel.lift (second);
		Assert.Null (second.transform.parent);

		// The arrow shows on a contact until the last load sets hideArrow.
		playLevel.load ();
		Assert.False (find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled);
		playLevel.lift (second);
		Assert.True (find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled);
		playLevel.load ();
		playLevel.lift (cement);
		Assert.False (find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled);
	}

	/// <summary>
	/// After two slabs, a third slab is refused, while the cement pack is taken and turned like
	/// tempSlab, 10 degrees about y.
	/// </summary>
	[Fact]
	public void in_level_8_the_buggy_takes_two_slabs_then_only_cement ()
	{
		playLevel.buildScene (8);
		playLevel.reachSite ();
		for (int i = 0; i < 2; i++) {
			playLevel.lift (playLevel.loads[i]);
			playLevel.load ();
		}
		GameObject slab = cargo ("thirdSlab", "slabs"), cement = playLevel.loads[2];
		playLevel.lift (slab);
		Assert.Null (slab.transform.parent);
		playLevel.lift (cement);
		Assert.Same (find ("Slabs").transform, cement.transform.parent);
		same (find ("tempSlab").transform.eulerAngles, cement.transform.eulerAngles);
		Assert.Equal ("Drop Cement Pack", hud (1).m_Text);
	}

	// Each load: its parent, its index there, its marker and its tag.
	[Theory]
	[InlineData (1, "TruckSlabs 2 slab1 slab,TruckSlabs 3 slab2 slab", 184.8f, 27.3f, 95.1f)]
	[InlineData (2, "Path3 6 slab1 slab,Path3 7 slab2 slab", 307.6f, 27f, 645.3f)]
	[InlineData (3, "TruckSlabs 2 slab1 cement,TruckSlabs 3 slab2 cement", 306.09f, 27f, 648.7f)]
	[InlineData (4, "TruckSlabs 2 slab1 Brick,TruckSlabs 3 slab2 Brick", 306.09f, 27f, 648.7f)]
	[InlineData (8, "TruckSlabs 2 slab3 slab,TruckSlabs 3 slab4 slab,TruckSlabs1 2 slab1 cement,TruckSlabs1 3 slab2 cement", 304.8f, 27f, 647.2f)]
	public void loading_sets_each_load_at_its_marker_and_the_last_hands_back_the_truck (int level, string places, float x, float y, float z)
	{
		// Loading drops each tag's plural: slabs becomes slab, cements becomes cement and Bricks
		// becomes Brick. Level 2 loads go under Path3 after its six waypoints, and level 8 fills
		// TruckSlabs with the slabs and TruckSlabs1 with the cement. x, y, z is where PakingPoint
		// ends.
		playLevel.buildScene (level);
		playLevel.reachSite ();
		string[] place = places.Split (',');
		for (int i = 0; i < place.Length; i++) {
			GameObject load = playLevel.loads[i];
			// For "TruckSlabs 2 slab1 slab", p[0] is the parent, p[1] the child index, p[2] the
			// marker and p[3] the expected tag.
			string[] p = place[i].Split (' ');
			Transform marker = find (p[2]).transform;
			playLevel.lift (load);
			playLevel.load ();
			Assert.Same (load.transform, find (p[0]).transform.GetChild (int.Parse (p[1])));
			same (marker.position, load.transform.position);
			// Bricks and level 8 loads lie as their marker does; the others keep their own angles.
			same (level == 4 || level == 8 ? marker.eulerAngles : new Vector3 (0, 0, 0), load.transform.eulerAngles);
			Assert.Equal (p[3], load.tag);
			// The buggy turns kinematic only with the last load.
			Assert.Equal (i == place.Length - 1, kinematic ("Model_Misc_Buggy"));
		}
		Assert.False (kinematic ("Model_Trucks_Flatbed1"));
		Assert.Same (find ("Model_Trucks_Flatbed1").transform, carCamera.playerCar);
		// HUD entry 0 was built hidden, so false here means loading showed it again.
		Assert.Equal (new[] { false, true, true }, new[] { hud (0).Hide, hud (1).Hide, hud (2).Hide });
		// button5 moves from x 4 at the site to x 8 once loading is done.
		Assert.Equal (8f, find ("button5").transform.localPosition.x);
		same (new Vector3 (x, y, z), find ("PakingPoint").transform.localPosition);
	}

	/// <summary>
	/// Both cows walk right after the contact, and five seconds later they stand at their places
	/// playing idle1.
	/// </summary>
	[Fact]
	public void the_cows_walk_to_their_places_then_idle ()
	{
		playLevel.buildScene (1);
		playLevel.passCows ();
		Animation cow18 = find ("Lcow18").GetComponent<Animation> (), cow19 = find ("Lcow19").GetComponent<Animation> ();
		Assert.True (cow18.IsPlaying ("walk") && cow19.IsPlaying ("walk"));
		Engine.Run (5);
		same (new Vector3 (1011.49f, 16.84f, 245.79f), find ("Lcow18").transform.localPosition);
		same (new Vector3 (1006.59f, 16.84f, 250.89f), find ("Lcow19").transform.localPosition);
		Assert.True (cow18.IsPlaying ("idle1") && cow19.IsPlaying ("idle1"));
	}

	[Fact]
	public void the_road_texture_scrolls_with_time ()
	{
		playLevel.buildScene (1);
		Engine.Run (3);
		// Time.time is 3 here, 192 frames of 1/64 s after the reset, so the expected offset is
		// 1.5.
		Assert.Equal (Time.time * 0.5f, find ("road").GetComponent<Renderer> ().material.GetTextureOffset ("_MainTex").y);
	}

	[Fact]
	public void the_stop_sign_turns_and_starts_over_after_1080_degrees ()
	{
		playLevel.buildScene (1);
		Engine.Run (5);
		Assert.InRange (find ("Stop 3D").transform.eulerAngles.y, 490, 500);
		Engine.Run (7);
		// The angle at 12 s must be lower than the one at 5 s, so the sign has gone back after
		// passing 1080 degrees.
		Assert.InRange (find ("Stop 3D").transform.eulerAngles.y, 110, 120);
	}

	[Fact]
	public void the_arrow_pulses_to_0_025_and_back ()
	{
		playLevel.buildScene (1);
		Transform arrow = find ("arrowPoint51").transform;
		// One frame for Start, then half a second out and half a second back.
		Engine.Run (0.5f + Engine.step);
		Assert.Equal (0.025, arrow.localScale.x, 4);
		Assert.Equal (0.025, arrow.localScale.y, 4);
		Engine.Run (0.5f);
		same (new Vector3 (0.02f, 0.02f, 0.02f), arrow.localScale);
	}

	/// <summary>
	/// The marker must reach scale 1 within 2 s, still hold it at 5 s and be back at 0 by 7 s.
	/// </summary>
	[Fact]
	public void the_destination_marker_grows_then_shrinks_four_seconds_later ()
	{
		playLevel.buildScene (1);
		find ("destPoint").GetComponent<showDest> ().ShowDest ();
		Engine.Run (2);
		same (new Vector3 (1, 1, 1), find ("destPoint").transform.localScale);
		Engine.Run (3);
		same (new Vector3 (1, 1, 1), find ("destPoint").transform.localScale);
		Engine.Run (2);
		same (new Vector3 (0, 0, 0), find ("destPoint").transform.localScale);
	}

	/// <summary>
	/// Level 1 tags must reach scale 1 within 2 s and 0 by 7 s, while level 2 tags never grow.
	/// </summary>
	[Theory]
	[InlineData (1, 1)]
	[InlineData (2, 0)]
	public void the_name_tags_pop_once_in_level_1_only (int level, float grown)
	{
		playLevel.buildScene (level);
		Engine.Run (2);
		for (int i = 1; i <= 5; i++)
			same (new Vector3 (grown, grown, grown), find ("tag" + i).transform.localScale);
		Engine.Run (5);
		for (int i = 1; i <= 5; i++)
			same (new Vector3 (0, 0, 0), find ("tag" + i).transform.localScale);
	}
}
