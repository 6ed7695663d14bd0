/*
 * Tip panel that fills itself from Event_ChangeJobSkillTip. Awake binds the widgets and registers
 * Init as the handler, OnEnable registers it, and OnDestroy unregisters it.
 */
using UnityEngine;
using CSCommon.CSDefine;

public class ChangeJobSkillTip : ComponentBase
{
    public UILabel m_SkillName;
    public UILabel m_SkillDesc;
    public UILabel m_Condition;
    public UISprite m_Icon;

    public override void Awake()
    {
        AttributeList mAttrList = GetAttrList();
        m_SkillName = mAttrList.m_lstLabel[0];
        m_SkillDesc = mAttrList.m_lstLabel[1];
        m_Condition = mAttrList.m_lstLabel[2];
        m_Icon = mAttrList.m_lstSprite[0];
        // Button 0 closes the panel through UIManager rather than only deactivating this object.
        mAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(this.CloseTip));

        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<string, string, string, string, Vector3>(EEventType.Event_ChangeJobSkillTip, Init);
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<string, string, string, string, Vector3>(EEventType.Event_ChangeJobSkillTip, Init);
    }

    private void CloseTip()
    {
        UIManager.CloseUI((int)UIInfo.ChangeJobSkillTip);
    }

    /// <summary>
    /// Copies the texts, sets the sprite name directly and moves the panel to pos as a world
    /// position.
    /// </summary>
    public void Init(string vSkillName, string vDesc, string vCondition, string vIcon, Vector3 pos)
    {
        m_SkillName.text = vSkillName;
        m_SkillDesc.text = vDesc;
        m_Condition.text = vCondition;
        m_Icon.spriteName = vIcon;
        transform.position = pos;
    }
}
