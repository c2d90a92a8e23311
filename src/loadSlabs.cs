/*
 * Loads cargo onto a truck each time an object named SlabContainer enters this trigger, using the
 * level number stored under the PlayerPrefs key levelCondiotions to pick the branch. Each accepted
 * entry adds one to GameManager.Instance.countSlabs, and that count chooses which loose item under
 * Slabs is reparented, where it is placed, how it is tagged and which HUD target and text come
 * next. GameManager.Instance.onceTime is the shared gate: entries are ignored while it is true,
 * and each branch that handles a pickup sets it true. On the final pickup for the level, showDest
 * hands control and the camera to the flatbed truck, and the branch then moves the parking marker.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs a trigger collider on the same GameObject for OnTriggerEnter to fire, and scene objects
/// found by exact name at the moment of each entry.
/// </summary>
public class loadSlabs : MonoBehaviour {
	/// <summary>
	/// slab1 to slab4 are placement markers: their world positions, and in levels 4 and 8 their
	/// rotations, are copied onto each loaded item.
	/// </summary>
	public GameObject slab1;
	public GameObject slab2;
	public GameObject slab3;
	public GameObject slab4;

	/// <summary>
	/// Set true only by showDest; nothing in this class reads it back.
	/// </summary>
	public bool hideArrow;

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Work happens only here, with no per-frame logic; every lookup uses GameObject.Find, so a
	/// renamed or inactive object in the scene leads to a null reference at that step.
	/// </summary>
	void OnTriggerEnter(Collider other){
		
		// Both conditions must hold: a collider with any other name, or a still-set onceTime,
		// leaves countSlabs unchanged.
		if (other.gameObject.name=="SlabContainer" && GameManager.Instance.onceTime==false) {
			
			// The count rises before the level check, so a level value with no branch (for example
			// 5) or a count past a level's last case still advances the counter but sets nothing,
			// and onceTime stays false.
			GameManager.Instance.countSlabs += 1;
			// Levels 1 to 4 each handle counts 1 and 2, while level 8 handles counts 1 to 4;
			// showDest runs on the last case of each level.
			if (PlayerPrefs.GetInt ("levelCondiotions") == 1) {
				
				// The HUD pointer is set before the count check, so it changes on every accepted
				// entry in this level, even when the count matches no case.
				bl_HudManager.instance.Huds [1].m_Target = GameObject.Find ("Industrial_Bag_Slab_1").transform;
				bl_HudManager.instance.Huds [1].m_Text = "Pick Slab";

				if (GameManager.Instance.countSlabs == 1) {
					// Setting parent keeps the world position and moves the item to the end of the
					// new parent's child list; the next item under Slabs shifts into index 1, so
					// the second entry picks up the next one.
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
					// Index 2 is meant to be the item just attached, which holds while TruckSlabs
					// had exactly two children beforehand; the position is then snapped to the
					// slab1 marker.
					GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.position = new Vector3 (slab1.transform.position.x, slab1.transform.position.y, slab1.transform.position.z);
					// The tag marks the loaded item so other code can identify it by tag.
					GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.tag = "slab";
					// Cleared on the first pickup only; the second-pickup cases in levels 1 to 4
					// leave it as it is.
					GameManager.Instance.liftslabs=false;
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;
					
					print ("firstslab");
					// Closes the gate so further trigger contacts do nothing until onceTime is
					// cleared again.
					GameManager.Instance.onceTime=true;
				}

				else if (GameManager.Instance.countSlabs == 2) {
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
					GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.position = new Vector3 (slab2.transform.position.x, slab2.transform.position.y, slab2.transform.position.z);
					GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.tag = "slab";
					// Runs before PakingPoint is moved, so the truck becomes player-driven first
					// and then gets a destination.
					showDest ();
					// localPosition is relative to PakingPoint's parent, while eulerAngles sets
					// world rotation; each level uses its own coordinates.
					GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (184.8f, 27.3f, 95.1f);
					GameObject.Find ("PakingPoint").transform.eulerAngles= new Vector3(90,0,0);
					GameManager.Instance.onceTime=true;
				}

			}

			else if (PlayerPrefs.GetInt("levelCondiotions")==2) {
				// Level 2 points the HUD at the truck group itself and stacks items under Path3 at
				// child indices 6 and 7, where the others use TruckSlabs indices 2 and 3.
				bl_HudManager.instance.Huds [1].m_Target = GameObject.Find ("TruckSlabs").transform;
				bl_HudManager.instance.Huds [1].m_Text = "Pick Slab";


				if (GameManager.Instance.countSlabs == 1) {
					// As in level 1, index 6 is meant to be the newly attached item, which depends
					// on Path3 already holding six children.
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("Path3").transform;
					GameObject.Find ("Path3").transform.GetChild (6).transform.position = new Vector3 (slab1.transform.position.x, slab1.transform.position.y, slab1.transform.position.z);
					GameObject.Find ("Path3").transform.GetChild (6).transform.tag = "slab";
					GameManager.Instance.liftslabs=false;
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;

					print ("firstslab");
					GameManager.Instance.onceTime=true;
				}

				else if (GameManager.Instance.countSlabs == 2) {
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("Path3").transform;
					GameObject.Find ("Path3").transform.GetChild (7).transform.position = new Vector3 (slab2.transform.position.x, slab2.transform.position.y, slab2.transform.position.z);
					GameObject.Find ("Path3").transform.GetChild (7).transform.tag = "slab";
					showDest ();
					GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (307.60f, 27.0f, 645.30f);
					GameObject.Find ("PakingPoint").transform.eulerAngles= new Vector3(90,0,0);
					GameManager.Instance.onceTime=true;
				}
			}


			else if (PlayerPrefs.GetInt("levelCondiotions")==3) {
				// Level 3 has the same flow as level 1 but tags the items cement and uses
				// different HUD text and target.
				bl_HudManager.instance.Huds [1].m_Target = GameObject.Find ("Industrial_Pallet_Stack_340").transform;
				bl_HudManager.instance.Huds [1].m_Text = "Pick Cement Pack";

				if (GameManager.Instance.countSlabs == 1) {
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
					GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.position = new Vector3 (slab1.transform.position.x, slab1.transform.position.y, slab1.transform.position.z);
					// Items here are tagged cement, not slab, so anything checking tags sees
					// different cargo.
					GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.tag = "cement";
					GameManager.Instance.liftslabs=false;
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;

					print ("firstslab");
					GameManager.Instance.onceTime=true;
				}

				else if (GameManager.Instance.countSlabs == 2) {
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
					GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.position = new Vector3 (slab2.transform.position.x, slab2.transform.position.y, slab2.transform.position.z);
					GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.tag = "cement";
					showDest ();
					GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (306.09f,27,648.70f);
					GameObject.Find ("PakingPoint").transform.eulerAngles= new Vector3(90,0,0);
					GameManager.Instance.onceTime=true;
				}
			}

			else if (PlayerPrefs.GetInt("levelCondiotions")==4) {
				// Level 4 also copies the markers' rotations, so the items match each marker's
				// orientation as well as its position.
				bl_HudManager.instance.Huds [1].m_Target = GameObject.Find ("Industrial_Pallet_Stack_340").transform;
				bl_HudManager.instance.Huds [1].m_Text = "Pick Bricks";

				if (GameManager.Instance.countSlabs == 1) {
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
					GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.position = new Vector3 (slab1.transform.position.x, slab1.transform.position.y, slab1.transform.position.z);
					// Copying eulerAngles sets world rotation, matching the world position set
					// just above.
					GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.eulerAngles = new Vector3 (slab1.transform.eulerAngles.x, slab1.transform.eulerAngles.y, slab1.transform.eulerAngles.z);
					GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.tag = "Brick";
					GameManager.Instance.liftslabs=false;
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;

					print ("firstslab");
					GameManager.Instance.onceTime=true;
				}

				else if (GameManager.Instance.countSlabs == 2) {
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
					GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.position = new Vector3 (slab2.transform.position.x, slab2.transform.position.y, slab2.transform.position.z);
					GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.eulerAngles = new Vector3 (slab2.transform.eulerAngles.x, slab2.transform.eulerAngles.y, slab2.transform.eulerAngles.z);
					GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.tag = "Brick";
					showDest ();
					GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (306.09f,27,648.70f);
					GameObject.Find ("PakingPoint").transform.eulerAngles= new Vector3(90,0,0);
					GameManager.Instance.onceTime=true;
				}
			}

			else if (PlayerPrefs.GetInt("levelCondiotions")==8) {
				// Level 8 loads four items: the first two onto TruckSlabs at slab3 and slab4, the
				// next two onto TruckSlabs1 at slab1 and slab2.
				if (GameManager.Instance.countSlabs == 1) {
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
					GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.position = new Vector3 (slab3.transform.position.x, slab3.transform.position.y, slab3.transform.position.z);
					GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.eulerAngles = new Vector3 (slab3.transform.eulerAngles.x, slab3.transform.eulerAngles.y, slab3.transform.eulerAngles.z);
					GameObject.Find ("TruckSlabs").transform.GetChild (2).transform.tag = "slab";
					GameManager.Instance.liftslabs=false;
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;

					print ("firstslab");
					GameManager.Instance.onceTime=true;
					// Here the HUD target is set after the pickup, pointing to the next item to
					// fetch rather than the current one.
					bl_HudManager.instance.Huds [1].m_Target = GameObject.Find ("Industrial_Bag_Stack_80").transform;
					bl_HudManager.instance.Huds [1].m_Text = "Pick Slabs";
				}

				else if (GameManager.Instance.countSlabs == 2) {
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs").transform;
					GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.position = new Vector3 (slab4.transform.position.x, slab4.transform.position.y, slab4.transform.position.z);
					GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.eulerAngles = new Vector3 (slab4.transform.eulerAngles.x, slab4.transform.eulerAngles.y, slab4.transform.eulerAngles.z);
					GameObject.Find ("TruckSlabs").transform.GetChild (3).transform.tag = "slab";
					GameManager.Instance.liftslabs=false;
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;

					print ("firstslab");
					GameManager.Instance.onceTime=true;
					bl_HudManager.instance.Huds [1].m_Target = GameObject.Find ("Industrial_Pallet_Stack_328").transform;
					bl_HudManager.instance.Huds [1].m_Text = "Pick cement Pack";
				}

				else if (GameManager.Instance.countSlabs == 3) {
					// From count 3 the items go to a second group, TruckSlabs1, again at indices 2
					// and 3, tagged cement.
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs1").transform;
					GameObject.Find ("TruckSlabs1").transform.GetChild (2).transform.position = new Vector3 (slab1.transform.position.x, slab1.transform.position.y, slab1.transform.position.z);
					GameObject.Find ("TruckSlabs1").transform.GetChild (2).transform.eulerAngles = new Vector3 (slab1.transform.eulerAngles.x, slab1.transform.eulerAngles.y, slab1.transform.eulerAngles.z);
					GameObject.Find ("TruckSlabs1").transform.GetChild (2).transform.tag = "cement";
					GameManager.Instance.liftslabs=false;
					GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;

					print ("firstslab");
					GameManager.Instance.onceTime=true;

					bl_HudManager.instance.Huds [1].m_Target = GameObject.Find ("Industrial_Pallet_Stack_328").transform;
					bl_HudManager.instance.Huds [1].m_Text = "Pick cement Pack";
				}

				else if (GameManager.Instance.countSlabs == 4) {
					GameObject.Find ("Slabs").transform.GetChild (1).transform.parent = GameObject.Find ("TruckSlabs1").transform;
					GameObject.Find ("TruckSlabs1").transform.GetChild (3).transform.position = new Vector3 (slab2.transform.position.x, slab2.transform.position.y, slab2.transform.position.z);
					GameObject.Find ("TruckSlabs1").transform.GetChild (3).transform.eulerAngles = new Vector3 (slab2.transform.eulerAngles.x, slab2.transform.eulerAngles.y, slab2.transform.eulerAngles.z);
					GameObject.Find ("TruckSlabs1").transform.GetChild (3).transform.tag = "cement";
					// Only the fourth pickup ends level 8; counts 1 to 3 keep the buggy in
					// control.
					showDest ();
					GameObject.Find ("PakingPoint").transform.localPosition = new Vector3 (304.8f,27,647.20f);
					GameObject.Find ("PakingPoint").transform.eulerAngles= new Vector3(90,0,0);
					GameManager.Instance.onceTime=true;
				}
			}
		}
	}
		
/// <summary>
/// Switches control from the buggy to the loaded truck and changes the HUD to the delivery step; it
/// is called only from the final pickup of each level.
/// </summary>
void showDest(){

		// A non-kinematic Rigidbody lets physics move the truck, while the buggy's kinematic body
		// stops physics from moving it.
		GameObject.Find ("Model_Trucks_Flatbed1").GetComponent<Rigidbody> ().isKinematic = false;
		GameObject.Find ("Model_Misc_Buggy").GetComponent<Rigidbody> ().isKinematic = true;
		// Points the RCC car camera at the truck so the view follows the vehicle now being driven.
		GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar = GameObject.Find ("Model_Trucks_Flatbed1").transform;

		// Slides the object named button5 to local x = 8 over one second at constant speed,
		// leaving its y and z unchanged.
		iTween.MoveTo (GameObject.Find ("button5"), iTween.Hash ("x", 8f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		// HUD slot 0 is shown and slots 1 and 2 are hidden, so only the delivery marker remains
		// visible.
		bl_HudManager.instance.Huds [0].Hide = false;
		bl_HudManager.instance.Huds [1].Hide = true;
		bl_HudManager.instance.Huds [2].Hide = true;
		// Also hides arrowPoint51, as the first pickups already do, so the pickup arrow stays off
		// after delivery begins.
		hideArrow = true;
		GameObject.Find ("arrowPoint51").GetComponent<MeshRenderer> ().enabled = false;
	}
	// Update is called once per frame
	void Update () {

	}
}
