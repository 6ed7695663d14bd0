// Stand-in for UnityEngine.MaterialPropertyBlock: per-renderer property values (kept, not drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class MaterialPropertyBlock
	{
		internal readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public bool isEmpty { get { return m_Values.Count == 0; } }

		public void Clear() { m_Values.Clear(); }
		public void SetFloat(string name, float value) { m_Values[name] = value; }
		/// <summary>
		/// An ID is stored under its decimal text, so the string-named getters never find it,
		/// unlike Unity, where a Shader.PropertyToID ID and its name reach one property.
		/// </summary>
		public void SetFloat(int nameID, float value) { m_Values[nameID.ToString()] = value; }
		public float GetFloat(string name) { object v; return m_Values.TryGetValue(name, out v) && v is float f ? f : 0f; }
		public void SetColor(string name, Color value) { m_Values[name] = value; }
		public void SetColor(int nameID, Color value) { m_Values[nameID.ToString()] = value; }
		public Color GetColor(string name) { object v; return m_Values.TryGetValue(name, out v) && v is Color c ? c : Color.clear; }
		public void SetVector(string name, Vector4 value) { m_Values[name] = value; }
		public void SetTexture(string name, Texture value) { m_Values[name] = value; }
		public void SetTexture(int nameID, Texture value) { m_Values[nameID.ToString()] = value; }
		public Texture GetTexture(string name) { object v; return m_Values.TryGetValue(name, out v) ? v as Texture : null; }

		internal void CopyFrom(MaterialPropertyBlock other)
		{
			m_Values.Clear();
			foreach (KeyValuePair<string, object> p in other.m_Values) m_Values[p.Key] = p.Value;
		}
	}
}
