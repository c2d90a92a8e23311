// Stand-in for RCCCarCamera, an outside car camera: each frame it places itself above and behind
// the car it follows; it renders nothing.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
	public float height, distance;

	void Update ()
	{
		transform.position = playerCar.position + new Vector3 (0, height, -distance);
	}
}
