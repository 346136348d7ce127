using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager instance;

	//The car the player drives, set in the scene
	public CarPlayer currentCar;

	void Awake(){
		// The latest GameManager to wake replaces instance.
		instance = this;
	}
}
