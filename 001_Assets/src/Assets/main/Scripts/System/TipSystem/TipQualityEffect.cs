/*
 * Shows a quality title sprite on an equipment tip and, when earned, a decorative effect.
 * InitEffect binds six attribute-list entries and hides the title. For a non-null item it then
 * picks the sprite and effect prefab from the equip table's RMBAttribute, the item quality and its
 * star count. The effect prefab is instantiated under m_EffectRoot at most once per root.
 */
using UnityEngine;
using Games.Item;
using Games.Item.ExtData;

public class TipQualityEffect : ComponentBase
{
    private GameObject m_EffectRoot;

    private GameObject m_RedEffect;
    private GameObject m_GoldEffect;
    private GameObject m_TaiGuRedEffect;
    private GameObject m_TaiGuGoldEffect;
    private UISprite m_ItemTitle;

    /// <summary>
    /// Held so the bound list stays available after InitEffect; rebinding happens on every call.
    /// </summary>
    private AttributeList m_attrlist;

    public void InitEffect(CItem vItem)
    {
        m_attrlist = GetAttrList();
        m_EffectRoot = m_attrlist.m_lstGameObj[0];
        m_RedEffect = m_attrlist.m_lstGameObj[1];
        m_GoldEffect = m_attrlist.m_lstGameObj[2];
        m_TaiGuRedEffect = m_attrlist.m_lstGameObj[3];
        m_TaiGuGoldEffect = m_attrlist.m_lstGameObj[4];
        if(m_attrlist.m_lstGameObj[5] != null)
            m_ItemTitle = m_attrlist.m_lstGameObj[5].GetComponent<UISprite>();

        // With a null item the title simply stays hidden and no effect is added.
        m_ItemTitle.gameObject.SetActive(false);

        if (vItem != null)
        {
            m_ItemTitle.gameObject.SetActive(true);
            // The sprite is cleared first, so a quality or star count without a case shows an
            // empty title.
            m_ItemTitle.spriteName = "";

            // 星级
            int _starNum = vItem.StartCount;

            // Items with RMBAttribute above 0 use the first sprite set, and all others use the
            // second.
            if (vItem.GetEquipAttrTab.RMBAttribute > 0)         // 是非卖装备
            {
                switch (vItem.GetQuality())
                {
                    case (int)Shark.Quality.QR_Perfect:         // 太古红装
                        // In this branch Perfect quality always gets a title: up to 2 stars one
                        // sprite, 3 or more another. Its effect is added regardless of stars.
                        if (_starNum <= 2 )
                        {
                            m_ItemTitle.spriteName = "Icon_tips17_0";
                        }
                        else
                        {
                            m_ItemTitle.spriteName = "Icon_tips14_0";
                        }

                        // The effect is added only while the root holds exactly one child. After
                        // the first AddChild the count is 2, so calling InitEffect again on the
                        // same root does not stack another copy.
                        if (m_EffectRoot.transform.childCount == 1)
                        {
                            NGUITools.AddChild(m_EffectRoot, m_TaiGuRedEffect);
                        }
                        break;
                    case (int)Shark.Quality.QR_Ultimate:        // 太古金色装备（3星以上出现特效）
                        if (_starNum >= 3)
                        {
                            m_ItemTitle.spriteName = "Icon_tips16_0";
                            if (m_EffectRoot.transform.childCount == 1)
                            {
                                NGUITools.AddChild(m_EffectRoot, m_TaiGuGoldEffect);
                            }
                        }
                        break;
                }
            }
            else
            {
                // In this branch both qualities need at least 3 stars before any title or effect
                // appears.
                switch (vItem.GetQuality())
                {
                    case (int)Shark.Quality.QR_Perfect:         // 完美红装
                        if (_starNum >= 3)
                        {
                            m_ItemTitle.spriteName = "Icon_tips18_0";
                            if (m_EffectRoot.transform.childCount == 1)
                            {
                                NGUITools.AddChild(m_EffectRoot, m_RedEffect);
                            }
                        }
                        break;
                    case (int)Shark.Quality.QR_Ultimate:        // 极品金色装备（3星以上出现特效）
                        if (_starNum >= 3)
                        {
                            m_ItemTitle.spriteName = "Icon_tips15_0";
                            if (m_EffectRoot.transform.childCount == 1)
                            {
                                NGUITools.AddChild(m_EffectRoot, m_GoldEffect);
                            }
                        }
                        break;
                }
            }
           
        }
    }
}
