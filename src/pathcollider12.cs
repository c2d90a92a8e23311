/*
 * When an object named "Colliders" enters this trigger, two cows found by name start walking and
 * move linearly over five seconds to fixed local positions. When Lcow18's move finishes, iTween
 * calls stopCow on this object, which switches both cows to idle.
 */
using UnityEngine;

public class pathcollider12 : MonoBehaviour {
	// Use this for initialization
	void Start (){
		
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "Colliders"){
			GameObject.Find("Lcow18").GetComponent<Animation>().Play("walk");
			GameObject.Find("Lcow19").GetComponent<Animation>().Play("walk");
			// Only this tween sets oncomplete. Both moves share a 0.5 s delay and a 5 s time, so
			// stopCow runs about 5.5 s after entry and stops Lcow19 as well.
			iTween.MoveTo(GameObject.Find("Lcow18"),iTween.Hash("x",1011.49f,"y",16.84f,"z",245.79f,
			                                                   "time",5f,"delay",0.5f,"islocal",true,"easetype",iTween.EaseType.linear,
			                                                   "oncomplete","stopCow","oncompletetarget",gameObject));
			
			iTween.MoveTo(GameObject.Find("Lcow19"),iTween.Hash("x",1006.59f,"y",16.84f,"z",250.89f,
			                                                   "time",5f,"delay",0.5f,"islocal",true,"easetype",iTween.EaseType.linear));
			
		}
     }
	void stopCow(){
		GameObject.Find("Lcow18").GetComponent<Animation>().Stop();
		GameObject.Find("Lcow18").GetComponent<Animation>().Play("idle1");
		GameObject.Find ("Lcow19").GetComponent<Animation> ().Stop ();
		GameObject.Find ("Lcow19").GetComponent<Animation> ().Play ("idle1");
	}
	
	// Update is called once per frame
	void Update (){
		
	}
	
}
