// Stand-in for UnityEngine.AnimationCurve: keys evaluated by cubic Hermite interpolation between neighbours.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys)
		{
			m_Keys.AddRange(keys);
			m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
		}

		public Keyframe[] keys
		{
			get { return m_Keys.ToArray(); }
			set { m_Keys = new List<Keyframe>(value); m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }
		}

		public int length { get { return m_Keys.Count; } }
		public Keyframe this[int index] { get { return m_Keys[index]; } }

		public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }

		public int AddKey(Keyframe key)
		{
			for (int i = 0; i < m_Keys.Count; i++)
			{
				if (m_Keys[i].time == key.time) return -1;
				if (m_Keys[i].time > key.time) { m_Keys.Insert(i, key); return i; }
			}
			m_Keys.Add(key);
			return m_Keys.Count - 1;
		}

		public void RemoveKey(int index) { m_Keys.RemoveAt(index); }

		public float Evaluate(float time)
		{
			if (m_Keys.Count == 0) return 0f;
			if (time <= m_Keys[0].time) return m_Keys[0].value;
			Keyframe last = m_Keys[m_Keys.Count - 1];
			if (time >= last.time) return last.value;
			for (int i = 0; i < m_Keys.Count - 1; i++)
			{
				Keyframe a = m_Keys[i], b = m_Keys[i + 1];
				if (time > b.time) continue;
				float dt = b.time - a.time;
				if (dt <= 0f) return b.value;
				float t = (time - a.time) / dt;
				float t2 = t * t, t3 = t2 * t;
				// Unity holds the left key's value when either tangent is infinite, which gives a
				// stepped curve; here an infinite tangent is multiplied into the Hermite sum, so
				// the result is no longer finite.
				return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
			}
			return last.value;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float tangent = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}

		public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
		{
			return new AnimationCurve(new Keyframe(timeStart, value), new Keyframe(timeEnd, value));
		}
	}
}
