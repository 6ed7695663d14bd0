// Stand-in for UnityEngine.Material: a shader and its property values (kept, not drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
		readonly HashSet<string> m_Keywords = new HashSet<string>();

		public Material(Shader shader) { this.shader = shader; }
		/// <summary>
		/// Keywords are not copied, unlike Unity's copy constructor.
		/// </summary>
		public Material(Material source)
		{
			shader = source.shader;
			foreach (KeyValuePair<string, object> p in source.m_Values) m_Values[p.Key] = p.Value;
			renderQueue = source.renderQueue;
		}

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		/// <summary>
		/// True only for a property set since creation, whereas Unity checks the shader's
		/// properties.
		/// </summary>
		public bool HasProperty(string name) { return m_Values.ContainsKey(name); }
		public void SetFloat(string name, float value) { m_Values[name] = value; }
		/// <summary>
		/// The ID is stored under its decimal text, so name-based getters never see it.
		/// </summary>
		public void SetFloat(int nameID, float value) { m_Values[nameID.ToString()] = value; }
		public float GetFloat(string name) { object v; return m_Values.TryGetValue(name, out v) && v is float f ? f : 0f; }
		public void SetInt(string name, int value) { m_Values[name] = (float)value; }
		public int GetInt(string name) { return (int)GetFloat(name); }
		public void SetColor(string name, Color value) { m_Values[name] = value; }
		public Color GetColor(string name) { object v; return m_Values.TryGetValue(name, out v) && v is Color c ? c : Color.white; }
		public void SetVector(string name, Vector4 value) { m_Values[name] = value; }
		public Vector4 GetVector(string name) { object v; return m_Values.TryGetValue(name, out v) && v is Vector4 c ? c : Vector4.zero; }
		public void SetTexture(string name, Texture value) { m_Values[name] = value; }
		public Texture GetTexture(string name) { object v; return m_Values.TryGetValue(name, out v) ? v as Texture : null; }
		public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
		public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
		public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
	}
}
