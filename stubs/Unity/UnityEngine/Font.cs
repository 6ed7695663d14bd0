// Stand-in for UnityEngine.Font: a font that has no glyph data here; character info comes from NGUIText's measuring.
namespace UnityEngine
{
	public sealed class Font : Object
	{
		public int fontSize { get; set; } = 16;

		public Font() { }
		public Font(string name) { this.name = name; }

		public void RequestCharactersInTexture(string characters) { }
		public void RequestCharactersInTexture(string characters, int size) { }
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }

		public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, fontSize, FontStyle.Normal); }
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
		{
			// Always true in this stub (ASCII characters are size/2 wide, all others size wide),
			// while Unity returns false for glyphs not in the texture.
			int w = ch < 128 ? size / 2 : size;
			info = new CharacterInfo { index = ch, size = size, style = style, advance = w, minX = 0, maxX = w, minY = 0, maxY = size };
			return true;
		}
	}
}
