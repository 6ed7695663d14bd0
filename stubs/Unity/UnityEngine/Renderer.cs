// Stand-in for UnityEngine.Renderer: keeps its materials, property block and sorting values; draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] Material[] m_Materials = new Material[0];
		MaterialPropertyBlock m_Block = new MaterialPropertyBlock();
		bool m_InstancedMaterials;

		public bool enabled { get; set; } = true;
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public int sortingOrder { get; set; }
		public bool receiveShadows { get; set; }
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set
			{
				if (m_Materials.Length == 0) m_Materials = new Material[1];
				m_Materials[0] = value;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
		}

		// the engine gives a renderer its own copies of its materials the first time they are asked for
		public Material material
		{
			get
			{
				InstanceMaterials();
				return sharedMaterial;
			}
			set { sharedMaterial = value; m_InstancedMaterials = true; }
		}

		public Material[] materials
		{
			get
			{
				InstanceMaterials();
				return (Material[])m_Materials.Clone();
			}
			set { sharedMaterials = value; m_InstancedMaterials = true; }
		}

		void InstanceMaterials()
		{
			if (m_InstancedMaterials) return;
			m_InstancedMaterials = true;
			for (int i = 0; i < m_Materials.Length; i++)
				if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
		}

		public void GetPropertyBlock(MaterialPropertyBlock dest) { dest.CopyFrom(m_Block); }
		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
			m_Block = new MaterialPropertyBlock();
			if (properties != null) m_Block.CopyFrom(properties);
		}
	}
}
