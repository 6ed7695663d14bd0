// Stand-in for UnityEngine.SkinnedMeshRenderer: keeps its mesh, bones and blend shape weights; draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> m_BlendShapeWeights = new Dictionary<int, float>();

		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
		public bool updateWhenOffscreen { get; set; }
		public Bounds localBounds { get; set; }

		public void SetBlendShapeWeight(int index, float value) { m_BlendShapeWeights[index] = value; }
		public float GetBlendShapeWeight(int index) { float v; return m_BlendShapeWeights.TryGetValue(index, out v) ? v : 0f; }
		/// <summary>
		/// Leaves the mesh untouched, where Unity fills it with the current skinned pose.
		/// </summary>
		public void BakeMesh(Mesh mesh) { }
	}
}
