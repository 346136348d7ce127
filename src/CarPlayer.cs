/*
 * Holds the car's health and, from Awake, the Rigidbody on its object.
 */
using UnityEngine;

public class CarPlayer : MonoBehaviour {
	public float health = 100f;
	public Rigidbody carRigidbody;

	void Awake(){
		carRigidbody = GetComponent<Rigidbody>();
	}
}
