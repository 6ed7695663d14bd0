/*
 * Keeps the shared icon atlases handed over by the loading step and assigns icon sprites by atlas
 * name and number. InitAtlas must run first. It copies the preloaded item-icon and title atlas
 * lists and then raises the ready flag. SetSprite later searches those lists, item icons first,
 * when a sprite's current atlas has a different name. The icon helpers forward to SetSprite
 * overloads with the icon name.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 界面管理的图集与图标：公共图集由加载界面交来（InitAtlas），图标按名字设到图片上。
/// </summary>
public partial class UIManager
{
	/// <summary>物品图标图集</summary>
	public static List<UIAtlas> mItemIconAtlas = new List<UIAtlas>();
	/// <summary>公共图集已交来（加载界面等它）</summary>
	public static bool IsPublicAtlasInitFinish;

	public static void InitAtlas(PreloadLst preloadLst)
	{
		// The lists are copied, so later changes to the preload lists do not reach these. The
		// ready flag is set only after both copies exist.
		mItemIconAtlas = new List<UIAtlas>(preloadLst.m_lstItemIconAtlas);
		mTitleAtlas = new List<UIAtlas>(preloadLst.m_lstTitleAtlas);
		IsPublicAtlasInitFinish = true;
	}

	public static void SetAtlas(UISprite sprite, UIAtlas atlas)
	{
		if (sprite != null)
		{
			sprite.atlas = atlas;
		}
	}

	/// <summary>按图集名与图片编号设图：图集里的图片名为 "图集名_三位编号"（如 gold_012）。
	/// 图片当前的图集不是这套时，从已交来的公共图集里按名字找到它换上。</summary>
	public static void SetSprite(UISprite sprite, string atlasName, int nSpriteId)
	{
		if (sprite == null || string.IsNullOrEmpty(atlasName))
		{
			return;
		}
		// The lookup runs only on a name mismatch. If neither list holds the name, the sprite
		// keeps its old atlas but still gets the new sprite name below.
		if (sprite.atlas == null || sprite.atlas.name != atlasName)
		{
			UIAtlas atlas = FindAtlasByName(mItemIconAtlas, atlasName) ?? FindAtlasByName(mTitleAtlas, atlasName);
			if (atlas != null)
			{
				sprite.atlas = atlas;
			}
		}
		// D3 pads the number to at least three digits: atlas "gold" with id 12 gives "gold_012",
		// and id 1234 gives "gold_1234".
		sprite.spriteName = atlasName + "_" + nSpriteId.ToString("D3");
	}

	private static UIAtlas FindAtlasByName(List<UIAtlas> lstAtlas, string atlasName)
	{
		if (lstAtlas == null)
		{
			return null;
		}
		foreach (UIAtlas atlas in lstAtlas)
		{
			// Null entries are skipped, and the first atlas with a matching name wins.
			if (atlas != null && atlas.name == atlasName)
			{
				return atlas;
			}
		}
		return null;
	}

	/// <summary>技能图标（nAtlasIndex 为技能图集的序号）</summary>
	public static void SetSkillIcon(UISprite sprite, string iconName, int nAtlasIndex = 0)
	{
		SetSprite(sprite, iconName);
	}

	public static void SetItemIcon(UISprite sprite, string iconName)
	{
		SetSprite(sprite, iconName);
	}

	/// <summary>物品图标，取物品图标图集的第 nAtlasIndex 套（有这套图集时）</summary>
	public static void SetItemIcon(UISprite sprite, string iconName, int nAtlasIndex)
	{
		// An out-of-range index such as -1 or Count passes a null atlas instead of throwing.
		UIAtlas atlas = nAtlasIndex >= 0 && nAtlasIndex < mItemIconAtlas.Count ? mItemIconAtlas[nAtlasIndex] : null;
		SetSprite(sprite, iconName, atlas);
	}

	/// <summary>品质框</summary>
	public static void SetItemQualityIcon(UISprite sprite, int nQuality)
	{
		SetSprite(sprite, Utils.GetItemQualityContent(nQuality));
	}

	/// <summary>主界面按钮图标（nIndex 为图标的第几套）</summary>
	public static void SetMainUIIcon(UISprite sprite, string iconName, int nIndex = 0)
	{
		SetSprite(sprite, iconName);
	}
}
