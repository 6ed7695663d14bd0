// Stand-in for UnityEngine.CharacterInfo: the box of one glyph.
namespace UnityEngine
{
	public struct CharacterInfo
	{
		public int index;
		public int size;
		public FontStyle style;
		public int advance;
		public int minX;
		public int maxX;
		public int minY;
		public int maxY;
	}
}
