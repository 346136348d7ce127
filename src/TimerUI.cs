/*
 * Counts race time from zero by adding each frame's deltaTime.
 */
using UnityEngine;

public class TimerUI : MonoBehaviour {
	//Race time
	public float time;

	void Update(){
		time += Time.deltaTime;
	}
}
