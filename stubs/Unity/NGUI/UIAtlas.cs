// Stand-in for NGUI's UIAtlas: a named list of sprites (no texture pixels).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	public Material spriteMaterial { get; set; }
	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }
	public float pixelSize { get; set; } = 1f;

	public List<UISpriteData> spriteList
	{
		get { return mSprites; }
		set { mSprites = value ?? new List<UISpriteData>(); }
	}

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData s in mSprites)
			if (s.name == name) return s;
		return null;
	}

	public BetterList<string> GetListOfSprites()
	{
		BetterList<string> list = new BetterList<string>();
		foreach (UISpriteData s in mSprites) list.Add(s.name);
		return list;
	}

	/// <summary>
	/// Empty in this stub. In NGUI this marks the atlas's sprites and labels for a rebuild.
	/// </summary>
	public void MarkAsChanged() { }
}
