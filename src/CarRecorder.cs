using UnityEngine;
using Chronos;

/// <summary>
/// Records only the car's health, so rewinding restores and interpolates health and no other car
/// state.
/// </summary>
public class CarRecorder : Recorder<CarRecorder.Snapshot>
{

	//Car code reference
	private CarPlayer carPlayer;

	protected override void Awake()
	{
		//Initialize the car reference
		carPlayer = GetComponent<CarPlayer> ();

		// carPlayer is assigned before the base setup runs, so it is set before the recorder does
		// any work.
		base.Awake();
	}

	//Snapshot info
	public struct Snapshot
	{
		public float health;
	}

	//Function that saves current snapshot
	protected override Snapshot CopySnapshot()
	{
		return new Snapshot() { health = carPlayer.health };
	}
	//Function that applys saved snapshot
	protected override void ApplySnapshot(Snapshot snapshot)
	{
		carPlayer.health = snapshot.health;
	}
	//Function for the Recorder to interpolate between the current and last snapshot (while rewinding)
	protected override Snapshot LerpSnapshots(Snapshot from, Snapshot to, float t)
	{
		// Mathf.Lerp clamps t to 0..1; health 100 to 60 at t = 0.25 gives 90.
		return new Snapshot() { health = Mathf.Lerp(from.health, to.health, t) };
	}
}
