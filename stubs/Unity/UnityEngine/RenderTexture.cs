// Stand-in for UnityEngine.RenderTexture: a render target that keeps its size; nothing is rendered into it.
namespace UnityEngine
{
	public class RenderTexture : Texture
	{
		public int depth { get; set; }

		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
		}

		public static RenderTexture active { get; set; }

		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
		public static void ReleaseTemporary(RenderTexture temp) { }

		public bool Create() { return true; }
		public void Release() { }
	}
}
