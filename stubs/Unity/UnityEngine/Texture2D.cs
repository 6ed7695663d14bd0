// Stand-in for UnityEngine.Texture2D: an image of a size (no pixels are kept).
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		public static Texture2D whiteTexture { get { return new Texture2D(4, 4); } }
		public static Texture2D blackTexture { get { return new Texture2D(4, 4); } }

		/// <summary>
		/// Any non-empty data reports success; unlike Unity, nothing is decoded and the size stays
		/// the same.
		/// </summary>
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
		public void Apply() { }
		public void SetPixel(int x, int y, Color color) { }
		public Color GetPixel(int x, int y) { return Color.clear; }
		public byte[] EncodeToPNG() { return new byte[0]; }
	}
}
