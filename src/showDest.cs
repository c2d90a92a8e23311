/*
 * Grows the destPoint object to full size after a half-second delay, then shrinks it away four
 * seconds later through the hidetags completion callback.
 */
using UnityEngine;

public class showDest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ShowDest(){
		iTween.ScaleTo(GameObject.Find("destPoint"),iTween.Hash("x",1f , "y", 1f ,"z", 1f , "time" ,1f , "delay" ,0.5f , "easetype",iTween.EaseType.linear,"oncomplete", "hidetags", "oncompletetarget", this.gameObject ));

	}
	/// <summary>
	/// iTween calls this by name through oncomplete.
	/// </summary>
	void hidetags(){
		iTween.ScaleTo(GameObject.Find("destPoint"),iTween.Hash("x",0f , "y", 0f ,"z", 0f , "time" ,1f , "delay" ,4f , "easetype",iTween.EaseType.linear ));
		
	}
}
