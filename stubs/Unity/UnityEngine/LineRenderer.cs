// Stand-in for UnityEngine.LineRenderer: keeps its points.
namespace UnityEngine
{
	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[0];

		public int positionCount
		{
			get { return m_Positions.Length; }
			set { System.Array.Resize(ref m_Positions, value); }
		}

		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public bool useWorldSpace { get; set; } = true;

		/// <summary>
		/// An index outside positionCount throws here, where Unity logs an error.
		/// </summary>
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
		public Vector3 GetPosition(int index) { return m_Positions[index]; }
	}
}
