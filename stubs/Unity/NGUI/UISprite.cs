// Stand-in for NGUI's UISprite: a widget showing one sprite of an atlas, by name.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		// Only stores the name; NGUI's UISprite also looks the sprite up again and marks the
		// widget changed so it redraws.
		set { mSpriteName = value; }
	}

	public bool isValid { get { return GetAtlasSprite() != null; } }

	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}

	public override Material material
	{
		get { return mAtlas != null ? mAtlas.spriteMaterial : null; }
		set { }
	}

	public override Texture mainTexture
	{
		get { return mAtlas != null ? mAtlas.texture : null; }
		set { }
	}

	public override int minWidth
	{
		get
		{
			UISpriteData sp = GetAtlasSprite();
			if (type == Type.Sliced && sp != null) return Mathf.Max(sp.borderLeft + sp.borderRight, 2);
			return base.minWidth;
		}
	}

	public override int minHeight
	{
		get
		{
			UISpriteData sp = GetAtlasSprite();
			if (type == Type.Sliced && sp != null) return Mathf.Max(sp.borderTop + sp.borderBottom, 2);
			return base.minHeight;
		}
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		if (sp == null || type == Type.Sliced || type == Type.Tiled) return;
		int w = sp.width + sp.paddingLeft + sp.paddingRight, h = sp.height + sp.paddingTop + sp.paddingBottom;
		if (w > 0 && h > 0) SetDimensions(w, h);
	}
}
