/*
 * Shows a reward that grants one passive skill. Init reads the skill ID from parameter 0 of the
 * job record, sets its icon and the description, and keeps the record for OnSkillClick. The click
 * handler looks the skill up again, takes its text from UITool.GetPassiveDesc and colors the
 * condition by the player's progress. It passes the result to TipsManager at the icon's position
 * in the first UIRoot's local space.
 */
using Shark;
using UnityEngine;

public class ChangeJobReward2 : ChangeJobReward
{
    public UILabel m_DescLabel;
    public UISprite m_NewSkill;
    public UILabel m_itemName;

    Shark.FB_ChangeJobBase m_ChangeJobBase;

    public override void Awake()
    {
        base.Awake();

        InitInspector();
    }

    private void InitInspector()
    {
        // Sprite 0 is the skill icon, labels 0 and 1 the description and item name, and button 0
        // opens the tip; the prefab lists must keep this order.
        AttributeList mAttrList = GetAttrList();
        m_NewSkill = mAttrList.m_lstSprite[0];
        m_DescLabel = mAttrList.m_lstLabel[0];
        m_itemName = mAttrList.m_lstLabel[1];
        mAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(this.OnSkillClick));
    }

    public override void Init(FB_ChangeJobBase vChangeJobBase)
    {
        base.Init(vChangeJobBase);

        m_ChangeJobBase = vChangeJobBase;

        string strDesc = string.Format("#{{{0}}}", vChangeJobBase.DictID);
        string strRealDesc = StrDictionary.GetClientDictionaryString_WithNameSex(vChangeJobBase.DictID);
        m_DescLabel.text = strRealDesc;

        FB_PassiveSkillBase skill = FB_PassiveSkillBaseProvider.Instance.GetDataById(vChangeJobBase.GetParamList(0));
        if (skill != null)
        {
            UIManager.SetSkillIcon(m_NewSkill, skill.Icon);
        }

        m_itemName.text = StrDictionary.GetClientDictionaryString(2040708);
    }

    public void OnSkillClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        FB_PassiveSkillBase info = FB_PassiveSkillBaseProvider.Instance.GetDataById(m_ChangeJobBase.GetParamList(0));
        if (info == null)
            return;

        string desc = UITool.GetPassiveDesc(info);

        string condition = StrDictionary.GetClientDictionaryString_WithNameSex(98105, m_ChangeJobBase.ID % 10);
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(m_NewSkill.transform.position);

        // Same last-digit rule as the after-skill tip: a player ChangeJobId of 31 against an ID of
        // 22 gives 1 < 2 and the second color tag.
        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= m_ChangeJobBase.ID % 10)
        {
            condition = "[b8d7ffff]" + condition;
        }
        else
        {
            condition = "[FF5D6BFF]" + condition;
        }
        TipsManager.Instance.ShowChangeJobSkillTips(SkillTipType.ChangeJob, pos, info.Name, info.Icon, desc, condition);
    }

    private void UpdateSkillPanel(bool bSuccess, object[] param)
    {
        // Unpacks the tip fields, using a zero vector when element 4 is not a Vector3, and fires
        // Event_ChangeJobSkillTip.
        string name = param[0] as string;
        string desc = param[1] as string;
        string condition = param[2] as string;
        string icon = param[3] as string;
        Vector3 pos = param[4] is Vector3 ? (Vector3)param[4] : new Vector3();

        CEventManager.Instance.FireEvent(EEventType.Event_ChangeJobSkillTip, name, desc, condition, icon, pos);
    }
}
