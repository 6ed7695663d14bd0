using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 预加载表（预制体 UI/PreloadLst）：登记常驻的公共图集，加载界面把它交给 UIManager.InitAtlas。
/// m_lstItemIconAtlas 是物品图标图集，下标即 UIManager.mItemIconAtlas 的下标；m_lstTitleAtlas 是称号特效图集，下标即称号表的 AtlasId。
/// </summary>
public class PreloadLst : MonoBehaviour
{
	public List<UIAtlas> m_lstItemIconAtlas = new List<UIAtlas>();
	public List<UIAtlas> m_lstTitleAtlas = new List<UIAtlas>();
}
