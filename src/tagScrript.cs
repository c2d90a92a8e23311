/*
 * Each frame, checks whether the shared firsttimetag and showtag flags are set and level condition
 * is 1; then grows tag1 to tag5 and hides them through a completion callback.
 */
using UnityEngine;

public class tagScrript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.Instance.firsttimetag==true&&GameManager.Instance.showtag==true&&PlayerPrefs.GetInt("levelCondiotions")==1){
			for(int i =1 ; i<=5;i++){
				iTween.ScaleTo(GameObject.Find("tag"+i),iTween.Hash("x",1f , "y", 1f ,"z", 1f , "time" ,1f , "delay" ,0.5f , "easetype",iTween.EaseType.linear,"oncomplete", "hidetags", "oncompletetarget", this.gameObject ));
			}
			// Clearing the flag keeps the grow tweens from restarting every frame.
			GameManager.Instance.firsttimetag=false;
		}
	
	}
	/// <summary>
	/// Runs once per finished grow tween, so up to five times.
	/// </summary>
	void hidetags(){
		for(int i =1 ; i<=5;i++){
		iTween.ScaleTo(GameObject.Find("tag"+i),iTween.Hash("x",0f , "y", 0f ,"z", 0f , "time" ,1f , "delay" ,4f , "easetype",iTween.EaseType.linear ));
		}
	
	}
}
