// Stand-in for NGUI's UILabel: keeps its text, colour and text settings; its size follows the text under
// NGUIText's measuring when the overflow method resizes it. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
		Outline8,
		ThickOutLine
	}

	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight
	}

	public enum Crispness
	{
		Never,
		OnDesktop,
		Always
	}

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] FontStyle mFontStyle = FontStyle.Normal;
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
	[SerializeField] bool mEncoding = true;
	[SerializeField] int mMaxLineCount;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] NGUIText.SymbolStyle mSymbols = NGUIText.SymbolStyle.Normal;
	[SerializeField] Vector2 mEffectDistance = Vector2.one;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] bool mApplyGradient;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
	[SerializeField] int mSpacingX;
	[SerializeField] int mSpacingY;
	[SerializeField] bool mUseFloatSpacing;
	[SerializeField] float mFloatSpacingX;
	[SerializeField] float mFloatSpacingY;
	[SerializeField] bool mOverflowEllipsis;
	[SerializeField] Font mTrueTypeFont;

	public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;

	string mProcessedText;

	public string text
	{
		get { return mText; }
		set
		{
			string v = value ?? "";
			if (mText == v) return;
			mText = v;
			ProcessText();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = Mathf.Clamp(value, 0, 256); ProcessText(); }
	}

	public int defaultFontSize { get { return mFontSize; } }

	public FontStyle fontStyle
	{
		get { return mFontStyle; }
		set { mFontStyle = value; }
	}

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		set { mAlignment = value; }
	}

	public bool supportEncoding
	{
		get { return mEncoding; }
		set { mEncoding = value; }
	}

	public NGUIText.SymbolStyle symbolStyle
	{
		get { return mSymbols; }
		set { mSymbols = value; }
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set { mOverflow = value; ProcessText(); }
	}

	public bool overflowEllipsis
	{
		get { return mOverflowEllipsis; }
		set { mOverflowEllipsis = value; }
	}

	public bool multiLine
	{
		get { return mMaxLineCount != 1; }
		set { mMaxLineCount = value ? 0 : 1; ProcessText(); }
	}

	public int maxLineCount
	{
		get { return mMaxLineCount; }
		set { mMaxLineCount = Mathf.Max(value, 0); ProcessText(); }
	}

	public Effect effectStyle
	{
		get { return mEffectStyle; }
		set { mEffectStyle = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}

	public Vector2 effectDistance
	{
		get { return mEffectDistance; }
		set { mEffectDistance = value; }
	}

	public bool applyGradient
	{
		get { return mApplyGradient; }
		set { mApplyGradient = value; }
	}

	public Color gradientTop
	{
		get { return mGradientTop; }
		set { mGradientTop = value; }
	}

	public Color gradientBottom
	{
		get { return mGradientBottom; }
		set { mGradientBottom = value; }
	}

	public int spacingX
	{
		get { return mSpacingX; }
		set { mSpacingX = value; ProcessText(); }
	}

	public int spacingY
	{
		get { return mSpacingY; }
		set { mSpacingY = value; ProcessText(); }
	}

	public bool useFloatSpacing
	{
		get { return mUseFloatSpacing; }
		set { mUseFloatSpacing = value; }
	}

	public float floatSpacingX
	{
		get { return mFloatSpacingX; }
		set { mFloatSpacingX = value; ProcessText(); }
	}

	public float floatSpacingY
	{
		get { return mFloatSpacingY; }
		set { mFloatSpacingY = value; ProcessText(); }
	}

	public float effectiveSpacingX { get { return mUseFloatSpacing ? mFloatSpacingX : mSpacingX; } }
	public float effectiveSpacingY { get { return mUseFloatSpacing ? mFloatSpacingY : mSpacingY; } }

	public Font trueTypeFont
	{
		get { return mTrueTypeFont; }
		set { mTrueTypeFont = value; }
	}

	public Object ambigiousFont
	{
		get { return mTrueTypeFont; }
		// Any object that is not a Font clears the font here; NGUI also accepts a UIFont bitmap
		// font.
		set { mTrueTypeFont = value as Font; }
	}

	public string processedText
	{
		get
		{
			if (mProcessedText == null) ProcessText();
			return mProcessedText;
		}
	}

	public Vector2 printedSize
	{
		get
		{
			UpdateNGUIText();
			return NGUIText.CalculatePrintedSize(mText);
		}
	}

	public override Vector3[] localCorners { get { return base.localCorners; } }

	// loads this label's settings into NGUIText, as the measuring functions read them from there
	public void UpdateNGUIText()
	{
		NGUIText.fontSize = mFontSize;
		NGUIText.fontStyle = mFontStyle;
		NGUIText.fontScale = 1f;
		NGUIText.rectWidth = mWidth;
		NGUIText.rectHeight = mHeight;
		NGUIText.regionWidth = mOverflow == Overflow.ResizeFreely ? 1000000 : mWidth;
		NGUIText.regionHeight = mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight ? 1000000 : mHeight;
		NGUIText.maxLines = mMaxLineCount;
		NGUIText.spacingX = effectiveSpacingX;
		NGUIText.spacingY = effectiveSpacingY;
		NGUIText.encoding = mEncoding;
		NGUIText.symbolStyle = mSymbols;
		// Automatic always becomes Left here; NGUI picks left, centre or right from the widget's
		// pivot.
		NGUIText.alignment = mAlignment == NGUIText.Alignment.Automatic ? NGUIText.Alignment.Left : mAlignment;
		NGUIText.gradient = mApplyGradient;
		NGUIText.gradientTop = mGradientTop;
		NGUIText.gradientBottom = mGradientBottom;
		NGUIText.tint = mColor;
		NGUIText.Update();
	}

	public void ProcessText()
	{
		UpdateNGUIText();
		string wrapped;
		NGUIText.WrapText(mText ?? "", out wrapped);
		mProcessedText = wrapped;
		// Only the two resize modes change the size; ShrinkContent does not scale the font down to
		// fit, as NGUI does.
		if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight)
		{
			Vector2 size = NGUIText.CalculatePrintedSize(mText ?? "");
			if (mOverflow == Overflow.ResizeFreely) mWidth = Mathf.Max(Mathf.CeilToInt(size.x), minWidth);
			mHeight = Mathf.Max(Mathf.CeilToInt(size.y), minHeight);
		}
	}

	public void AssumeNaturalSize() { MakePixelPerfect(); }

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Overflow before = mOverflow;
		mOverflow = Overflow.ResizeFreely;
		ProcessText();
		mOverflow = before;
	}

	public bool Wrap(string text, out string final) { return Wrap(text, out final, 1000000); }

	public bool Wrap(string text, out string final, int height)
	{
		UpdateNGUIText();
		NGUIText.rectHeight = height;
		return NGUIText.WrapText(text, out final);
	}

	// the index in the text of the character under a local position, measured as NGUIText measures
	public int GetCharacterIndexAtPosition(Vector2 localPos, bool precise)
	{
		// The precise flag is ignored, so a hit only counts inside a glyph's box; NGUI with
		// precise false returns the nearest character instead of -1.
		UpdateNGUIText();
		Vector4 d = drawingDimensions;
		float lineH = NGUIText.fontSize + NGUIText.spacingY;
		int line = Mathf.FloorToInt((d.w - localPos.y) / Mathf.Max(1f, lineH));
		if (line < 0) return -1;
		List<int> starts = new List<int>();
		List<string> lines = new List<string>();
		int visibleIndex = 0;
		foreach (string l in NGUIText.WrapLines(mText))
		{
			starts.Add(visibleIndex);
			lines.Add(l);
			visibleIndex += l.Length;
		}
		if (line >= lines.Count) return -1;
		float x = d.x;
		int found = -1;
		for (int i = 0; i < lines[line].Length; i++)
		{
			float gw = NGUIText.GlyphWidth(lines[line][i]);
			if (localPos.x >= x && localPos.x < x + gw) { found = starts[line] + i; break; }
			x += gw;
		}
		if (found < 0) return -1;
		if (!mEncoding) return found;
		// map the visible index back into the encoded text
		int vis = 0;
		for (int i = 0; i < mText.Length;)
		{
			int j = i;
			if (NGUIText.ParseSymbol(mText, ref j)) { i = j; continue; }
			if (vis == found) return i;
			vis++;
			i++;
		}
		return -1;
	}

	public int GetCharacterIndexAtPosition(Vector3 worldPos, bool precise)
	{
		Vector3 local = transform.InverseTransformPoint(worldPos);
		return GetCharacterIndexAtPosition(new Vector2(local.x, local.y), precise);
	}

	public string GetUrlAtCharacterIndex(int characterIndex)
	{
		if (characterIndex < 0 || characterIndex >= mText.Length) return null;
		int start = mText.LastIndexOf("[url=", characterIndex, System.StringComparison.Ordinal);
		if (start < 0) return null;
		int end = mText.IndexOf("[/url]", start, System.StringComparison.Ordinal);
		if (end >= 0 && end < characterIndex) return null;
		int close = mText.IndexOf(']', start);
		return close < 0 ? null : mText.Substring(start + 5, close - start - 5);
	}

	// where a finger lands on the shown text (the middle of its first character), in world space; false if not shown
	public bool GetWorldPositionOfText(string shown, out Vector3 worldPos)
	{
		UpdateNGUIText();
		Vector4 d = drawingDimensions;
		float lineH = NGUIText.fontSize + NGUIText.spacingY;
		List<string> lines = NGUIText.WrapLines(mText);
		int at = string.Concat(lines).IndexOf(shown, System.StringComparison.Ordinal);
		worldPos = Vector3.zero;
		for (int line = 0; at >= 0 && line < lines.Count; line++)
		{
			if (at < lines[line].Length)
			{
				float x = d.x + NGUIText.GlyphWidth(lines[line][at]) / 2f;
				for (int i = 0; i < at; i++) x += NGUIText.GlyphWidth(lines[line][i]);
				worldPos = transform.TransformPoint(new Vector3(x, d.w - (line + 0.5f) * lineH, 0f));
				return true;
			}
			at -= lines[line].Length;
		}
		return false;
	}

	public string GetUrlAtPosition(Vector3 worldPos) { return GetUrlAtCharacterIndex(GetCharacterIndexAtPosition(worldPos, true)); }
	public string GetUrlAtPosition(Vector2 localPos) { return GetUrlAtCharacterIndex(GetCharacterIndexAtPosition(localPos, true)); }

	public string GetWordAtPosition(Vector3 worldPos)
	{
		int i = GetCharacterIndexAtPosition(worldPos, true);
		if (i < 0) return null;
		int s = i, e = i;
		while (s > 0 && !char.IsWhiteSpace(mText[s - 1])) s--;
		while (e < mText.Length && !char.IsWhiteSpace(mText[e])) e++;
		return NGUIText.StripSymbols(mText.Substring(s, e - s));
	}
}
