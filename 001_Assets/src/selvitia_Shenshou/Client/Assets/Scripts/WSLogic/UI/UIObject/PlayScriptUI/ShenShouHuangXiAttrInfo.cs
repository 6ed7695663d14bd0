/*
 * Fills one attribute row of a level-up panel with a name, a current value and, when a next config
 * row exists, a new value, the AttrSprite child and an effect child. Awake caches the child
 * widgets by name, so the update methods need Awake to have run first. UpdateAttrLevel shows a
 * level taken from the config id, while UpdateAttrInfo shows one indexed attribute and its gain at
 * the next id. ShowAttrEffect plays the effect only when an earlier update left the Effect child
 * active.
 */
using UnityEngine;
using Shark;

public class ShenShouHuangXiAttrInfo : ComponentBase
{
    private UILabel m_AttrName;
    private UILabel m_OldAttr;
    private UILabel m_NewAttr;
    private GameObject m_AttrSprite;
    // 特效
    private GameObject m_Effect;
    private string EFFECT_NAME_Attr = "WS_UI_shuxingtisheng_01_tip";
    private int m_ConfigId;
    public override void Awake()
    {
        SetAttributes();
    }

    /// <summary>
    /// Every named child must exist under this transform, or Find returns null and the lookup
    /// throws.
    /// </summary>
    private void SetAttributes()
    {
        m_AttrName = transform.Find("AttrName").GetComponent<UILabel>();
        m_OldAttr = transform.Find("OldAttr").GetComponent<UILabel>();
        m_NewAttr = transform.Find("NewAttr").GetComponent<UILabel>();
        m_AttrSprite = transform.Find("AttrSprite").gameObject;
        m_Effect = transform.Find("Effect").gameObject;
    }

    public void UpdateAttrLevel(int configId)
    {
        m_ConfigId = configId;
        // The row object is renamed to its config id, for example "20005".
        gameObject.name = m_ConfigId.ToString();
        UIManager.SetLabel(m_AttrName, UITool.GetFormatAttrName(1663117, true));
        // The level is the low four digits of the id, so 20005 shows "5". If row 20006 exists, the
        // new label shows "6"; otherwise the new value, sprite and effect are all hidden.
        UIManager.SetLabel(m_OldAttr, (configId % 10000).ToString());
        if (FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(configId + 1) == null)
        {
            m_AttrSprite.SetActive(false);
            m_NewAttr.gameObject.SetActive(false);
            m_Effect.SetActive(false);
        }
        else
        {
            UIManager.SetLabel(m_NewAttr, (configId % 10000 + 1).ToString());
            m_NewAttr.gameObject.SetActive(true);
            m_AttrSprite.SetActive(true);
            m_Effect.SetActive(true);
        }
    }

    public void UpdateAttrInfo(int configId, int attrId, int attrValue, int index = 0)
    {
        m_ConfigId = configId;
        gameObject.name = m_ConfigId.ToString();
        UIManager.SetLabel(m_AttrName, UITool.GetFormatAttrName(attrId, true));
        UIManager.SetLabel(m_OldAttr, UIManager.GetAttrValueTxt(attrValue, (EPropertyType)attrId));
        // Ids from 10000 to 19999 never show a gain or effect, whatever the config holds.
        if (m_ConfigId / 10000 == 1)
        {
            m_AttrSprite.SetActive(false);
            m_NewAttr.gameObject.SetActive(false);
            m_Effect.SetActive(false);
            return;
        }
        FB_ShouHuangXiLevelUp levelUpConfig = FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(configId);
        if (levelUpConfig == null)
        {
            // With no row for the current id, the new-value widgets and effect keep the state the
            // last update left them in.
            return;
        }
        FB_ShouHuangXiLevelUp levelUpConfigNext = FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(configId + 1);
        if (levelUpConfigNext == null)
        {
            m_AttrSprite.SetActive(false);
            m_NewAttr.gameObject.SetActive(false);
            m_Effect.SetActive(false);
            return;
        }
        int attrId2 = levelUpConfigNext.GetAttrIdList(index);
        // The gain is the next row's value at this index minus this row's value, so 120 - 100
        // shows "+20". A zero or negative gain hides the new label and sprite but leaves the
        // label's old text.
        int deltaValue = levelUpConfigNext.GetAttrValueList(index) - levelUpConfig.GetAttrValueList(index);
        if (deltaValue > 0)
        {
            UIManager.SetLabel(m_NewAttr, "+" + UIManager.GetAttrValueTxt(deltaValue, (EPropertyType)attrId2));
        }
        m_NewAttr.gameObject.SetActive(deltaValue > 0);
        m_AttrSprite.SetActive(deltaValue > 0);

        // 特效显示条件, 上一级有值
        FB_ShouHuangXiLevelUp lastLevalConfig = FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(configId - 1);
        // The effect shows only when this level itself rose over the previous one, comparing rows
        // id and id - 1 at the same index.
        if (lastLevalConfig != null)
        {
            int deltaValue2 = levelUpConfig.GetAttrValueList(index) - lastLevalConfig.GetAttrValueList(index);
            m_Effect.SetActive(deltaValue2 > 0);
        }
        else
        {
            m_Effect.SetActive(false);
        }
    }

    public void ShowAttrEffect()
    {
        // activeSelf checks only this object's own flag, not whether its parents are active.
        if (!gameObject.activeSelf)
        {
            return;
        }
        if (!m_Effect.activeSelf)
        {
            return;
        }
        EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_Attr, m_Effect, 0, EFFECT_NAME_Attr, 1000, null, false);
    }
}
