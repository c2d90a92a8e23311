using UnityEngine;

public class rotateStop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Looping speed-based spin to 1080 degrees, three full turns per cycle.
		iTween.RotateTo(GameObject.Find("Stop 3D"),iTween.Hash("y", 1080f, "loopType", iTween.LoopType.loop, "speed", 100f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
