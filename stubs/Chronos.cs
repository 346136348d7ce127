// Stand-in for Chronos' Recorder: records snapshots while time runs forward and rewinds through them.
using System.Collections.Generic;
using UnityEngine;

namespace Chronos{

public abstract class Recorder<TSnapshot> : MonoBehaviour {
	//Stands for the Chronos timeline's time scale; negative rewinds
	public float timeScale = 1f;

	float time;
	readonly List<(float time, TSnapshot snapshot)> snapshots = new List<(float, TSnapshot)>();

	protected virtual void Awake(){}

	protected abstract TSnapshot CopySnapshot();
	protected abstract void ApplySnapshot(TSnapshot snapshot);
	protected abstract TSnapshot LerpSnapshots(TSnapshot from, TSnapshot to, float t);

	protected void Update(){
		time += Time.deltaTime * timeScale;
		if (timeScale >= 0){
			snapshots.RemoveAll(s => s.time >= time);
			// Records every frame, unlike Chronos, which records at its recording interval.
			snapshots.Add((time, CopySnapshot()));
			return;
		}
		//Rewinding: drop the snapshots after the two around the time
		while (snapshots.Count > 1 && snapshots[snapshots.Count - 2].time >= time)
			snapshots.RemoveAt(snapshots.Count - 1);
		if (snapshots.Count == 0)
			return;
		var to = snapshots[snapshots.Count - 1];
		if (snapshots.Count == 1 || to.time <= time){
			ApplySnapshot(to.snapshot);
			return;
		}
		var from = snapshots[snapshots.Count - 2];
		ApplySnapshot(LerpSnapshots(from.snapshot, to.snapshot, (time - from.time) / (to.time - from.time)));
	}
}

}
