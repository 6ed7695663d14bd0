using Shark;
using UnityEngine;

/// <summary>
/// Npc关卡道具脚本
/// </summary>
public class NpcSectionItem : ComponentBase
{
    private SectionItem m_SectionItem;
    /// <summary>
    /// 关卡道具数据
    /// </summary>
    public SectionItem SectionItem
    {
        get { return m_SectionItem; }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="vSectionItem"></param>
    public void Init(SectionItem vSectionItem)
    {
        m_SectionItem = vSectionItem;
    }
}
