using UnityEngine;
using Chronos;

/// <summary>
/// Records only TimerUI.time, so rewinding winds the timer back with the recorded frames.
/// </summary>
public class TimerRecorder : Recorder<TimerRecorder.Snapshot>
{
	//reference to UI
	private TimerUI timer;

	protected override void Awake()
	{
        // timer is fetched before base.Awake, so it is set before the recorder's own setup runs.
        timer = GetComponent<TimerUI>();
		base.Awake();
	}

	//Snapshot info
	public struct Snapshot
	{
		public float time;
	}

    //Function that saves current snapshot
    protected override Snapshot CopySnapshot()
    {
        return new Snapshot() { time = timer.time };
    }
    //Function that applys saved snapshot
    protected override void ApplySnapshot(Snapshot snapshot)
    {
        timer.time = snapshot.time;
    }
    //Function for the Recorder to interpolate between the current and last snapshot (while rewinding)
    protected override Snapshot LerpSnapshots(Snapshot from, Snapshot to, float t)
    {
        // Mathf.Lerp clamps t to 0..1; times 12 and 14 at t = 0.5 give 13.
        return new Snapshot() { time = Mathf.Lerp(from.time, to.time, t) };
    }
}
