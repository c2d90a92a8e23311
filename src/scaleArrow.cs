using UnityEngine;

public class scaleArrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Ping-pong scale keeps the arrow pulsing between its start size and 0.025 on x and y.
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",0.025f , "y", 0.025f , "time" ,0.5f ,"easetype",iTween.EaseType.easeOutElastic ,"loopType",iTween.LoopType.pingPong ));

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
