// Stand-in for NGUI's UITexture: a widget showing a whole texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;
	[SerializeField] Shader mShader;
	[SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public override Texture mainTexture
	{
		get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); }
		// Only stores; NGUI's UITexture also marks the widget changed so the new texture is drawn.
		set { mTexture = value; }
	}

	public override Material material
	{
		get { return mMat; }
		set { mMat = value; }
	}

	public override Shader shader
	{
		get { return mMat != null ? mMat.shader : mShader; }
		set { mShader = value; }
	}

	public Rect uvRect
	{
		get { return mRect; }
		set { mRect = value; }
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex != null && tex.width > 0 && tex.height > 0 && type != Type.Sliced && type != Type.Tiled)
			SetDimensions(Mathf.RoundToInt(tex.width * uvRect.width), Mathf.RoundToInt(tex.height * uvRect.height));
	}
}
