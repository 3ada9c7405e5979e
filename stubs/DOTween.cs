// Stand-in for the DOTween plug-in: the tweens the game starts, run over game time by the engine's
// frame loop, with SetEase and OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public enum Ease { OutQuad, Linear }
	public enum RotateMode { Fast }
	public delegate void TweenCallback ();

	public class Tweener {
		internal static List<Tweener> all = new List<Tweener> ();
		UnityEngine.Object target;
		float duration, elapsed;
		Action<float> apply;
		Ease ease;
		TweenCallback onComplete;

		internal Tweener (UnityEngine.Object target, float duration, Action<float> apply) {
			this.target = target;
			this.duration = duration;
			this.apply = apply;
			all.Add (this);
		}

		public Tweener SetEase (Ease ease) { this.ease = ease; return this; }
		public Tweener OnComplete (TweenCallback action) { onComplete = action; return this; }

		/// <summary>Moves every tween on; a finished one lands on its end value, then calls
		/// OnComplete. A tween whose target is destroyed is dropped.</summary>
		internal static void Step (float deltaTime) {
			foreach (Tweener t in all.ToArray ()) {
				if (t.target == null) {
					all.Remove (t);
					continue;
				}
				t.elapsed += deltaTime;
				float k = Math.Min (1f, t.elapsed / t.duration);
				t.apply (t.ease == Ease.Linear ? k : k * (2 - k));
				if (k >= 1) {
					all.Remove (t);
					if (t.onComplete != null) t.onComplete ();
				}
			}
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOMoveY (this Transform target, float endValue, float duration) {
			float from = target.position.y;
			return new Tweener (target, duration, k => target.position.y = from + (endValue - from) * k);
		}

		/// <summary>Fast: each angle turns the short way round.</summary>
		public static Tweener DORotate (this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) {
			Vector3 from = target.eulerAngles;
			Vector3 by = new Vector3 (Turn (from.x, endValue.x), Turn (from.y, endValue.y), Turn (from.z, endValue.z));
			return new Tweener (target, duration, k => target.eulerAngles = from + by * k);
		}

		/// <summary>A swing that dies away and ends back on the start rotation.</summary>
		public static Tweener DOShakeRotation (this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90) {
			Vector3 from = target.eulerAngles;
			return new Tweener (target, duration, k => target.eulerAngles = from + strength * ((1 - k) * (float)Math.Sin (k * vibrato * Math.PI)));
		}

		public static Tweener DOColor (this tk2dSprite target, Color endValue, float duration) {
			Color from = target.color;
			return new Tweener (target, duration, k => target.color = Color.Lerp (from, endValue, k));
		}

		static float Turn (float from, float to) {
			float by = (to - from) % 360f;
			return by > 180 ? by - 360 : by < -180 ? by + 360 : by;
		}
	}
}
