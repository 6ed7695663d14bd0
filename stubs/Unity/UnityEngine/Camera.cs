// Stand-in for UnityEngine.Camera: keeps its settings; Camera.main is the first enabled camera tagged "MainCamera".
// Nothing is rendered; screen/world conversions use a simple perspective (or orthographic) projection.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> s_Cameras = new List<Camera>();

		public Camera()
		{
			s_Cameras.Add(this);
		}

		public static Camera main
		{
			get
			{
				s_Cameras.RemoveAll(c => c.m_Destroyed);
				foreach (Camera c in s_Cameras)
					if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		/// <summary>
		/// Same as main here; Unity's gives the camera that is rendering at that moment.
		/// </summary>
		public static Camera current { get { return main; } }

		public static Camera[] allCameras
		{
			get
			{
				s_Cameras.RemoveAll(c => c.m_Destroyed);
				return s_Cameras.FindAll(c => c.isActiveAndEnabled).ToArray();
			}
		}

		public static int allCamerasCount { get { return allCameras.Length; } }

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public int eventMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture { get; set; }
		public bool allowHDR { get; set; }
		public bool allowMSAA { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
		public bool useOcclusionCulling { get; set; } = true;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }

		float m_Aspect = -1f;
		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); }
			set { m_Aspect = value; }
		}

		public void ResetAspect() { m_Aspect = -1f; }
		/// <summary>
		/// Draws nothing here; Unity's renders the camera once on demand.
		/// </summary>
		public void Render() { }

		// screen point -> view-space direction at distance z
		Vector3 ViewPoint(Vector3 screen, float z)
		{
			float nx = screen.x / Mathf.Max(1, pixelWidth) * 2f - 1f;
			float ny = screen.y / Mathf.Max(1, pixelHeight) * 2f - 1f;
			float halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
			return new Vector3(nx * halfH * aspect, ny * halfH, z);
		}

		/// <summary>
		/// These conversions measure screen points from the camera's own rect, ignoring rect.x and
		/// rect.y; Unity offsets them by the camera's pixel rectangle on the screen.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.TransformPoint(ViewPoint(position, position.z)); }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = transform.InverseTransformPoint(position);
			float halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * Mathf.Max(v.z, 1E-5f);
			float nx = v.x / (halfH * aspect), ny = v.y / halfH;
			return new Vector3((nx + 1f) * 0.5f * pixelWidth, (ny + 1f) * 0.5f * pixelHeight, v.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return ScreenToWorldPoint(new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z));
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 s = WorldToScreenPoint(position);
			return new Vector3(s.x / Mathf.Max(1, pixelWidth), s.y / Mathf.Max(1, pixelHeight), s.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Mathf.Max(1, pixelWidth), position.y / Mathf.Max(1, pixelHeight), position.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
			return new Ray(near, far - near);
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			return ScreenPointToRay(new Vector3(position.x * pixelWidth, position.y * pixelHeight, 0f));
		}
	}
}
