using UnityEngine;

public class Teleporter : MonoBehaviour {
    //New: Now supports multiple exits:
    [Header("Target teleporter('s)")]
    public Transform[] teleportExit;

    //This teleporter is only in use as an exit (therefore doesn't have a zone collider).
    [Header("Only used as exit")]
    private bool isExit;

    //Teleportation only occurs after the interval has passed, this settings is used as local variable
    float countdown = 0.0f;

    //Public settings for the teleporter, interval
    public float interval = 0.4f;

    void Start () {
		//Start countdown at interval
        countdown = interval;
	}

	//while still in zone
	void OnTriggerStay(Collider coll){
		Debug.Log (coll.gameObject.tag);
		if (coll.tag == "Car") {
			// One countdown is shared by every Car-tagged collider in the zone, and it only runs
			// down while one stays inside. With no exits it still resets, but nothing moves.
			countdown -= Time.deltaTime;
			//when in zone, check if we're all out of countdown and teleport
			if (countdown <= 0) {
				//set countdown back to interval
				countdown = interval;
				//if only one exit than use it, if not, use random function
				if (teleportExit.Length == 1) {
					// The object moved is GameManager's current car, not coll. Velocity is saved
					// and reassigned, so the car keeps its speed through the jump.
					GameObject car = GameManager.instance.currentCar.gameObject;
					Vector3 vel = car.GetComponent<Rigidbody> ().velocity;
					car.transform.position = teleportExit [0].transform.position;
					car.transform.rotation = teleportExit [0].transform.rotation;
					car.GetComponent<Rigidbody> ().velocity = vel;
				} else if(teleportExit.Length > 1) {
					TeleportToRandom ();
				}

			}	//countdown <= 0
		}	//if tag = car
	}

	//if no longer in zone, reset countdown
	void OnTriggerExit(){
		// Any collider leaving resets the countdown, not only a car.
		countdown = interval;
	}

	//if teleporterexits more than one, use the random function
    void TeleportToRandom() {
        // The int overload excludes the upper bound, so the index is always 0 to Length - 1.
        int random = Random.Range(0, teleportExit.Length);
		GameObject car = GameManager.instance.currentCar.gameObject;
		car.transform.position = teleportExit [random].transform.position;
		car.transform.rotation = teleportExit [random].transform.rotation;
    }

}
