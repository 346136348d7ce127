using UnityEngine;

public class Rotator : MonoBehaviour {
    public GameObject pivot;
    //Speed rotation for Rotators
    public float rotateSpeed = 10f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // rotateSpeed is in degrees per second around the pivot's local up axis; 10 makes one turn
        // in 36 s.
        pivot.transform.Rotate(Vector3.up * rotateSpeed * Time.deltaTime);
    }
}
