// Stand-in for UnityEngine.Mesh: keeps its arrays; bounds follow the vertices.
namespace UnityEngine
{
	/// <summary>
	/// Keeps the mesh arrays in memory. Unlike Unity, RecalculateNormals does nothing,
	/// blendShapeCount is always 0, and SetTriangles and GetTriangles ignore the submesh index and
	/// share one triangle list.
	/// </summary>
	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];

		public Vector3[] vertices
		{
			get { return (Vector3[])m_Vertices.Clone(); }
			set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; RecalculateBounds(); }
		}

		public int vertexCount { get { return m_Vertices.Length; } }
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector4[] tangents { get; set; } = new Vector4[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Vector2[] uv2 { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public int[] triangles { get; set; } = new int[0];
		// as the engine's: set to null, the weights read back as none
		BoneWeight[] m_BoneWeights = new BoneWeight[0];
		public BoneWeight[] boneWeights { get { return m_BoneWeights; } set { m_BoneWeights = value ?? new BoneWeight[0]; } }
		public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];
		public Bounds bounds { get; set; }
		public int subMeshCount { get; set; } = 1;
		public int blendShapeCount { get { return 0; } }

		public void Clear()
		{
			m_Vertices = new Vector3[0];
			normals = new Vector3[0];
			tangents = new Vector4[0];
			uv = new Vector2[0];
			uv2 = new Vector2[0];
			colors = new Color[0];
			colors32 = new Color32[0];
			triangles = new int[0];
			boneWeights = new BoneWeight[0];
			bounds = new Bounds();
		}

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
			foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
			bounds = b;
		}

		public void RecalculateNormals() { }
		public void MarkDynamic() { }
		public void SetTriangles(int[] triangles, int submesh) { this.triangles = triangles; }
		public int[] GetTriangles(int submesh) { return triangles; }
	}
}
