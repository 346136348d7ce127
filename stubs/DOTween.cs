// Stand-in for DOTween: moves a transform's y linearly on Engine.Step frames, then calls OnComplete.
using System;
using UnityEngine;

namespace DG.Tweening{

public class Tweener {
	readonly Transform target;
	readonly float from, to, duration;
	float elapsed;
	Action onComplete;

	internal Tweener(Transform target, float endValue, float duration){
		this.target = target;
		from = target.position.y;
		to = endValue;
		this.duration = duration;
		Engine.frame += Update;
	}

	public Tweener OnComplete(Action action){
		onComplete = action;
		return this;
	}

	void Update(){
		elapsed += Time.deltaTime;
		Vector3 position = target.position;
		position.y = Mathf.Lerp(from, to, elapsed / duration);
		target.position = position;
		if (elapsed < duration)
			return;
		Engine.frame -= Update;
		onComplete?.Invoke();
	}
}

public static class ShortcutExtensions {
	/// <summary>
	/// snapping is ignored here; in DOTween, true snaps the value to whole numbers.
	/// </summary>
	public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping) => new Tweener(target, endValue, duration);
}

}
