/*
 * When an object named "Colliders" enters this trigger, puts the first vehicle at a set local
 * position and rotation. For level conditions 1, 2, 3, 4 or 8 it also hands the camera and physics
 * to the second vehicle and aims the HUD at that level's pickup. reposTruck sets the shared
 * stopRePos flag, which the entry check then rejects, so this happens once. Other level conditions
 * only move the first vehicle and leave the flag clear, so they repeat on each entry.
 */
using UnityEngine;

public class repositionVehicle : MonoBehaviour {
	public Vector3 Pos;
	public Vector3 rot;
	public string FirstCarname;
	public string SecondCarName;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){

		if(other.gameObject.name == "Colliders"&&GameManager.Instance.stopRePos==false){
			GameObject.Find(FirstCarname).transform.localPosition = new Vector3(Pos.x,Pos.y,Pos.z);
			GameObject.Find(FirstCarname).transform.eulerAngles = new Vector3(rot.x,rot.y,rot.z);
			if(PlayerPrefs.GetInt("levelCondiotions")==1){
				reposTruck("Industrial_Bag_Slab_1","Pick Slab");
				GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled=true;
			}
			else if(PlayerPrefs.GetInt("levelCondiotions")==2){
				reposTruck("Model_Trucks_Flatbed1","Pick Slab");
							}
			else if(PlayerPrefs.GetInt("levelCondiotions")==3){
				reposTruck("Industrial_Pallet_Stack_340","Pick Cement Pack");
				GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled=true;
			}
			else if(PlayerPrefs.GetInt("levelCondiotions")==4){
				reposTruck("Brick6","Pick Bricks");
				GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled=true;
				
			}
			else if(PlayerPrefs.GetInt("levelCondiotions")==8){
				reposTruck("Industrial_Bag_Stack_80","Pick Slabs");
				GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled=true;
				
			}
		}
	}
	/// <summary>
	/// Makes the first vehicle kinematic so physics no longer moves it, lets physics drive the
	/// second, and makes the camera follow the second at height 5, distance 10.
	/// </summary>
	void reposTruck(string target,string tarText){
		GameObject.Find(FirstCarname).GetComponent<Rigidbody>().isKinematic=true;
		GameObject.Find(SecondCarName).GetComponent<Rigidbody>().isKinematic=false;
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = GameObject.Find(SecondCarName).transform;
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().height = 5;
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().distance = 10;
		// HUD entry at index 1 gets the named pickup object and its label.
		bl_HudManager.instance.Huds [1].m_Target = GameObject.Find(target).transform;
		bl_HudManager.instance.Huds [1].m_Text = tarText;
		iTween.MoveTo(GameObject.Find("button5"),iTween.Hash("x", 4f ,  "time", 1f , "islocal", true ,"easetype", iTween.EaseType.linear ));
		// Set last, so the trigger check ignores any later entry.
		GameManager.Instance.stopRePos = true;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
