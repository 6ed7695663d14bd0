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
		mItemIconAtlas = new List<UIAtlas>(preloadLst.m_lstItemIconAtlas);
		IsPublicAtlasInitFinish = true;
	}

	public static void SetAtlas(UISprite sprite, UIAtlas atlas)
	{
		if (sprite != null)
		{
			sprite.atlas = atlas;
		}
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

	/// <summary>品质框</summary>
	public static void SetItemQualityIcon(UISprite sprite, int nQuality)
	{
		SetSprite(sprite, Utils.GetItemQualityContent(nQuality));
	}

	/// <summary>主界面按钮图标（nIndex 为图标的第几套）</summary>
	public static void SetMainUIIcon(UISprite sprite, string iconName, int nIndex)
	{
		SetSprite(sprite, iconName);
	}
}
