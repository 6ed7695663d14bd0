/*
 * Renders one attribute row of the seven-star panel from the name label, value label and effect
 * object held in its attribute list. The panel logic fills it through one of two SetAtt forms: a
 * plain attribute with a fixed value, or a passive skill whose value grows with level. The shared
 * seven-star refresh event restarts the row's effect.
 */
using Shark;
using UnityEngine;

class SevenStarAttrDes : ComponentBase
{
    UnityEngine.GameObject m_EffectRoot;
    UILabel m_LabAttrName;
    UILabel m_LabAttrValue;

    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshSevenStarUI, PlaySSActiveEffect);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshSevenStarUI, PlaySSActiveEffect);
    }
    public override void OnDestroy()
    {
        ResetInspector();
    }

    private void InitInspector()
    {
        AttributeList comp = GetAttrList();
        if (comp == null)
            return;
        m_EffectRoot = comp.m_lstGameObj[0];
        m_LabAttrName = comp.m_lstLabel[0];
        m_LabAttrValue = comp.m_lstLabel[1];
    }
    private void ResetInspector()
    {
        m_EffectRoot = null;
        m_LabAttrName = null;
        m_LabAttrValue = null;
    }

    /// <summary>
    /// Plain attribute form. An attrId of -1 hides the whole row. Otherwise the id is both the text
    /// key for the name and the property type used to format the value. This form turns the value
    /// label back on after the passive-skill form has hidden it, so a row can switch between the
    /// two forms.
    /// </summary>
    public void SetAtt(int attrId, int attrVal = -1, bool isGray=false)
    {
        // Hiding the effect first means it shows again only if PlaySSActiveEffect runs after this
        // call.
        if (m_EffectRoot.activeSelf == true)
            m_EffectRoot.SetActive(false);

        if (attrId == -1)
        {
            if (gameObject.activeSelf == true)
                gameObject.SetActive(false);
            return;
        }
        else
        {
            if (gameObject.activeSelf == false)
                gameObject.SetActive(true);
        }
        if (m_LabAttrName == null || m_LabAttrName.gameObject == null || m_LabAttrValue == null || m_LabAttrValue.gameObject == null)
            return;
        // 改为属性id 策划不配属性名了 该怎么就怎么改吧
        m_LabAttrName.text = StrDictionary.GetClientDictionaryString(attrId);
        m_LabAttrValue.text = "+" + UIManager.GetAttrValueTxt(attrVal, (EPropertyType)attrId);
        UITool.AdjustLabelXSpace(m_LabAttrName);
        m_LabAttrValue.color = Utils.GetColorByString(isGray ? "818181" : "5FFFB9");
        m_LabAttrValue.enabled = true;
        m_LabAttrName.color = Utils.GetColorByString(isGray ? "818181" : "FFFFFF");
    }

    public void SetAtt(int attrId, int valBase = -1, int valAdd = -1, int ssLv = 0, bool isGray = false)
    {
        if (m_EffectRoot.activeSelf == true)
            m_EffectRoot.SetActive(false);

        if (attrId == -1)
        {
            if (gameObject.activeSelf == true)
                gameObject.SetActive(false);
            return;
        }
        else
        {
            if (gameObject.activeSelf == false)
                gameObject.SetActive(true);
        }
        if (m_LabAttrName == null || m_LabAttrName.gameObject == null)
            return;
        //+发现没人填的情况，解决及时
        ssLv = ssLv == 0 ? 1 : ssLv;

        FB_PassiveSkillBase fB_PassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(attrId);
        if (fB_PassiveSkillBase == null)
            return;

        // Level 0 was raised to 1 above, so an inactive star shows the base value. Example: base
        // 100, step 20 and level 3 give 100 + 2 * 20 = 140. Here attrId is a passive skill id, not
        // a property type.
        int attrValue = valBase + (ssLv - 1) * valAdd;
        m_LabAttrName.text = StrDictionary.GetClientDictionaryString(fB_PassiveSkillBase.SkillDescId, attrValue);

        // The value is built into the name text, so the separate value label is hidden.
        if (m_LabAttrValue != null && m_LabAttrValue.gameObject != null)
            m_LabAttrValue.enabled = false;

        m_LabAttrName.color = Utils.GetColorByString(isGray ? "818181" : "FFFFFF");
    }

    // 播放激活特效
    void PlaySSActiveEffect()
    {
        if (m_EffectRoot == null)
            return;

        // Turning it off before turning it on restarts the effect even when it is already showing.
        if (m_EffectRoot.activeSelf)
            m_EffectRoot.SetActive(false);
        m_EffectRoot.SetActive(true);
    }
}
