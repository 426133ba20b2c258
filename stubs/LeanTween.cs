// Replacement for LeanTween, an outside tweening library that no registry serves: a small working
// replacement written from the calls that the scripts make. Its own component, kept across scene
// loads, moves every tween on each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutQuad, easeInOutCirc }

/// <summary>
/// LTRect is empty here, unlike LeanTween's LTRect, which holds a rectangle and the values tweened
/// with it.
/// </summary>
public class LTRect {
}

public class LTDescr {
	internal GameObject target;
	internal Action<float> apply;
	internal float time, passed;
	internal bool backwards;
	LeanTweenType ease;
	bool pingPong;
	Action onComplete;
	internal Action<Color> onUpdate;

	public LTDescr setEase(LeanTweenType easeType) {
		ease = easeType;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete) {
		this.onComplete = onComplete;
		return this;
	}

	/// <summary>
	/// Here this accepts only a colour callback, whereas LeanTween also offers float, Vector3 and
	/// other overloads.
	/// </summary>
	public LTDescr setOnUpdate(Action<Color> onUpdate) {
		this.onUpdate = onUpdate;
		return this;
	}

	// Back and forth without end.
	public LTDescr setLoopPingPong() {
		pingPong = true;
		return this;
	}

	// Moves on by dt; true once the tween is done.
	internal bool Advance(float dt) {
		passed += dt;
		bool ended = passed >= time - 1e-4f;
		float t = ended ? 1 : passed / time;
		if (ease == LeanTweenType.easeOutQuad) t = 1 - (1 - t) * (1 - t);
		else if (ease == LeanTweenType.easeInOutCirc) t = t < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : (1 + (float)Math.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t))) / 2;
		apply(backwards ? 1 - t : t);
		if (!ended) return false;
		if (pingPong) {
			backwards = !backwards;
			passed = 0;
			return false;
		}
		if (onComplete != null) onComplete();
		return true;
	}
}

public class LeanTween : MonoBehaviour {
	static LeanTween runner;
	static List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add(GameObject target, float time, Action<float> apply) {
		if (runner == null) {
			tweens.Clear();
			var holder = new GameObject("~LeanTween");
			DontDestroyOnLoad(holder);
			runner = holder.AddComponent<LeanTween>();
		}
		var tween = new LTDescr { target = target, time = time, apply = apply };
		tweens.Add(tween);
		return tween;
	}

	static LTDescr Move(Transform transform, Vector3 to, float time) {
		Vector3 from = transform.position;
		return Add(transform.gameObject, time, t => transform.position = from + (to - from) * t);
	}

	static LTDescr Scale(Transform transform, Vector3 to, float time) {
		Vector3 from = transform.localScale;
		return Add(transform.gameObject, time, t => transform.localScale = from + (to - from) * t);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return Move(gameObject.transform, to, time); }
	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) { return Move(rectTrans, to, time); }
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return Scale(gameObject.transform, to, time); }
	public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) { return Scale(rectTrans, to, time); }

	public static LTDescr value(GameObject gameObject, Color from, Color to, float time) {
		LTDescr tween = null;
		tween = Add(gameObject, time, t => {
			if (tween.onUpdate != null) tween.onUpdate(Color.Lerp(from, to, t));
		});
		return tween;
	}

	public static bool isTweening(GameObject gameObject) {
		return gameObject && tweens.Exists(t => ReferenceEquals(t.target, gameObject));
	}

	void Update() {
		foreach (LTDescr tween in tweens.ToArray()) {
			if (!tween.target || tween.Advance(Time.deltaTime)) tweens.Remove(tween);
		}
	}
}
