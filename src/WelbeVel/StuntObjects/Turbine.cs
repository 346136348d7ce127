using UnityEngine;

namespace WelbeVel.StuntObjects{
public class Turbine : MonoBehaviour {

	//Featured part
	[SerializeField]
	[Header("Turn the turbine on or off:")]
	private bool isEnabled = true;

	[SerializeField]
	[Header("The Factor of how fast you will go up:")]
	private float factor = .05f;

	[Header("The Force of how you will go up:")]
	[SerializeField]
	private int force = 10; //Set the Boost Strength for the Turbine

	[Header("The Force Up:")]
	[SerializeField]
	private bool up = true; //set boostup on or off

	[SerializeField]
	[Header("The Force Left:")]
	private bool left;

	[Header("The Force Right:")]
	[SerializeField]
	private bool right;

	[Header("The Force Down:")]
	[SerializeField]
	private bool down;

	//Local variables
	private float multiplier;

	private GameObject player;

	/// <summary>
	/// The direction flags keep their Inspector values; only these three are replaced.
	/// </summary>
	public void Init(bool enabled, float setfactor, int setforce){
		isEnabled = enabled;
		factor = setfactor;
		force = setforce;
	}

	public void SetEnabled(bool enabled){
		isEnabled = enabled;
	}


	void OnTriggerStay(Collider other){
		if(!isEnabled)
			return;

		// Grows by factor on each OnTriggerStay call, which happens once per staying collider per
		// physics step. At 0.05, fifty calls give 2.5.
		multiplier = multiplier + factor; //The force of the Turbine will be rising each second

		player = other.GetComponentInParent<Rigidbody>().gameObject; //Find out at which side the player is and get his game object to apply a force (Parent)

		//Move player (if-statements are checking what force each specified direction will have)
		if(right == true){
			// Forces are in world axes and ignore the turbine's rotation. Enabling left with
			// right, or up with down, cancels out.
			player.GetComponent<Rigidbody>().AddForce(new Vector3(force * multiplier, 0f,0f), ForceMode.Acceleration);
		}

		if(left == true){
			player.GetComponent<Rigidbody>().AddForce(new Vector3(-1 * force * multiplier, 0f,0f), ForceMode.Acceleration);
		}

		if(up == true){
			// With force 10 and multiplier 2.5 the upward acceleration is 25, which beats default
			// gravity of about 9.81.
			player.GetComponent<Rigidbody>().AddForce(new Vector3(0f, force * multiplier,0f), ForceMode.Acceleration);
		}

		if(down == true){
			player.GetComponent<Rigidbody>().AddForce(new Vector3(0f, -1 * force * multiplier,0f), ForceMode.Acceleration);
		}
	}

	//When not in Zone, than turn the Multiplier back to 0
	void OnTriggerExit(Collider other){
		// Any collider leaving resets the build-up, even if another is still inside.
		multiplier = 0f;
	}
}

}
