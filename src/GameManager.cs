using UnityEngine;

/// <summary>
/// Holds the level's shared state that liftSlab, loadSlabs, repositionVehicle and tagScrript read
/// and set: a level starts with nothing lifted and no load counted, and shows its name tags once.
/// </summary>
public class GameManager : MonoBehaviour {
	public static GameManager Instance;
	public bool liftslabs, onceTime, stopRePos, firsttimetag = true, showtag = true;
	public int countSlabs;

	void Awake () {
		Instance = this;
	}
}
