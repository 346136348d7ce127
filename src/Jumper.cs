using UnityEngine;
using UnityEngine.SocialPlatforms;
using DG.Tweening;

public class Jumper : MonoBehaviour {
	float yPos;
	Rigidbody rigid;
	FixedJoint joint;

	//script settings
	public float DurationUp = .5f;
	public float DurationDown = 2.0f;
	public float waitTime = 2.0f;
	bool carOnJumper;

	bool isEnabled = true;

	void Awake(){
		yPos = transform.position.y;
		rigid = GetComponent<Rigidbody>();
	}

	void Start(){
		MoveUp ();
	}

	public void SetEnabled(bool enabled){
		isEnabled = enabled;
	}

	void MoveUp(){
		// Once a cycle stops here, re-enabling alone does not restart it, since only Start and the
		// delayed Invoke call MoveUp.
		if (!isEnabled)
			return;

		//Move up
		transform.DOMoveY(transform.position.y + 2, DurationUp, false).OnComplete(() => 
			{
				//boost
				if(carOnJumper){
					// The impulse goes to GameManager's current car, not to the collider that
					// entered; carOnJumper only decides whether it fires.
					CarPlayer car = GameManager.instance.currentCar;
					if(car != null)
						car.carRigidbody.AddForce(Vector3.up * 40000.0f, ForceMode.Impulse);
					
				}

				//do little punch thing
				transform.DOMoveY(transform.position.y - .5f, DurationUp/4, false).OnComplete(() =>
				{
					// Each punch leg takes a quarter of DurationUp, so at 0.5 the dip and return
					// take 0.125 s each.
					transform.DOMoveY(transform.position.y + .5f, DurationUp/4, false).OnComplete(MoveDown);	
				});

			}
		);

	}

	void LockCar(){
	}

	//Go down!
	void MoveDown(){
		// All moves are relative to the current height, so one cycle nets +2 - 0.5 + 0.5 - 2 = 0.
		transform.DOMoveY(transform.position.y - 2, DurationDown, false).OnComplete(() => 
			{
				//Invoke the Move Up Function after a certain amount of time
				Invoke("MoveUp", waitTime);	
			}
		);
	}

	//Check if the car has collided with the jumper
	void OnTriggerEnter(Collider coll){
		if (coll.gameObject.tag == "Car") {
			carOnJumper = true;
		}
	}

	//check if the car is no longer collided with the jumper
	void OnTriggerExit(Collider coll){
		if (coll.gameObject.tag == "Car") {
			carOnJumper = false;
		}
	}


}
