// Stand-in for UnityEngine.Animator: keeps its controller, parameters and the state last asked to play.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public string currentState { get; private set; }

		public void Play(string stateName) { currentState = stateName; }
		public void Play(string stateName, int layer) { currentState = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
		public void Play(int stateNameHash) { currentState = stateNameHash.ToString(); }
		public void CrossFade(string stateName, float normalizedTransitionDuration) { currentState = stateName; }

		public void SetTrigger(string name) { m_Params[name] = true; }
		public void ResetTrigger(string name) { m_Params.Remove(name); }
		public void SetBool(string name, bool value) { m_Params[name] = value; }
		public bool GetBool(string name) { object v; return m_Params.TryGetValue(name, out v) && v is bool b && b; }
		public void SetInteger(string name, int value) { m_Params[name] = value; }
		public int GetInteger(string name) { object v; return m_Params.TryGetValue(name, out v) && v is int i ? i : 0; }
		public void SetFloat(string name, float value) { m_Params[name] = value; }
		public float GetFloat(string name) { object v; return m_Params.TryGetValue(name, out v) && v is float f ? f : 0f; }

		/// <summary>
		/// Empty here; Unity's advances the animator by deltaTime.
		/// </summary>
		public void Update(float deltaTime) { }
		public void Rebind() { }

		/// <summary>
		/// string.GetHashCode here can differ between runs; Unity's hash of a name is stable.
		/// </summary>
		public static int StringToHash(string name) { return name.GetHashCode(); }
	}
}
