using UnityEngine;

namespace WelbeVel.StuntObjects{
public class Booster : MonoBehaviour {

	//All parts
	[Header("Booster Main Object")]
	public GameObject Object;

	[SerializeField]
	[Header("Turn the booster on or off:")]
	private bool isEnabled = true; //off or on

	[Header("Turn the direction Check on or off:")]
	[SerializeField]
	private bool direction = true; //on by default

	[Header("Direction Angle")]
	[SerializeField]
	private float directionAngle = 15f; //settings for the right angle

	[SerializeField]
	[Tooltip("1000 is a decent force for a booster")]
	[Header("Set force for the Booster:")]
	public int force = 1000; //Change the force for the Booster (1000 is standard)

	//Local variables
	private GameObject player; //the player

	/// <summary>
	/// Booster yaw in degrees. DeltaAngle wraps around 360, so 350 against a car yaw of 5 gives 15,
	/// which fails the default check of &lt; 15.
	/// </summary>
	private float rotation; //the difference between the players rotation and the Objects rotation

	public void Init(bool enabled, bool setdirection, float directionangle, int setforce){
		isEnabled = enabled;
		direction = setdirection;
		directionAngle = directionangle;
		force = setforce;
	}

	public void SetEnabled(bool enabled){
		isEnabled = enabled;
	}

	public void SetForce(int setforce){
		// Multiplies instead of replacing: 1000 with setforce 3 becomes 3000, and repeated calls
		// compound.
		force = force * setforce;
	}

	//If something is triggered
	private void OnTriggerEnter(Collider other){
		if(!isEnabled)
			return;

		//Calculate rotation difference
		rotation = Object.transform.eulerAngles.y;

		//Forget about physics and, Get the rigidbody of the car (parent) and we'll move our player
		player = other.GetComponentInParent<Rigidbody>().gameObject;

		// The push follows the car's own forward axis. With direction off, a car at any heading is
		// pushed.
		if (player == null)
			return;

		//check if the player is in the right position
		if ((Mathf.Abs(Mathf.DeltaAngle(rotation, player.transform.eulerAngles.y)) < directionAngle && direction == true)
			|| direction == false)
		{

			//Forward AddForce
			player.GetComponent<Rigidbody>().AddForce(player.transform.forward * force, ForceMode.Acceleration);

		}

	}

	//Only for Design purpose
	private void OnDrawGizmos()
	{
	}


}

}
