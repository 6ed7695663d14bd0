/*
 * Shows a reward that replaces one skill with another. Init reads the before and after skill IDs
 * from parameters 0 and 1 of the job record, sets both icons and the description, and keeps the
 * record. Each click handler looks its skill up again and fills the skill text with up to three
 * calculation values. It then adds a colored condition line and passes everything to TipsManager
 * at the icon's position in the first UIRoot's local space.
 */
using System;
using Shark;
using UnityEngine;

public class ChangeJobReward1 : ChangeJobReward
{
    public UISprite m_OldSkill;
    public UISprite m_NewSkill;
    public UILabel m_Desc;
    public UILabel m_itemName;

    FB_ChangeJobBase m_ChangeJobBase;

    public override void Awake()
    {
        base.Awake();

        InitInspector();
    }

    private void InitInspector()
    {
        // Widgets are bound by list position: sprites 0 and 1 are the old and new icons, labels 0
        // and 1 the description and item name, and buttons 0 and 1 open the two tips.
        AttributeList mAttrList = GetAttrList();
        m_OldSkill = mAttrList.m_lstSprite[0];
        m_NewSkill = mAttrList.m_lstSprite[1];
        m_Desc = mAttrList.m_lstLabel[0];
        m_itemName = mAttrList.m_lstLabel[1];
        UIButton befor_btn = mAttrList.m_lstUIButton[0];
        UIButton after_btn = mAttrList.m_lstUIButton[1];
        befor_btn.onClick.Add(new EventDelegate(this.OnBeforeSkillClick));
        after_btn.onClick.Add(new EventDelegate(this.OnAfterSkillClick));
    }

    public override void Init(FB_ChangeJobBase vChangeJobBase)
    {
        base.Init(vChangeJobBase);

        // The click handlers read parameters 0 and 1 from this record, so Init must run before any
        // click.
        m_ChangeJobBase = vChangeJobBase;

        string strDesc = string.Format("#{{{0}}}", vChangeJobBase.DictID);
        string strRealDesc = StrDictionary.GetClientDictionaryString_WithNameSex(vChangeJobBase.DictID);
        m_Desc.text = strRealDesc;

        FB_SkillEx beforeSkillEx = FB_SkillExProvider.Instance.GetDataById(vChangeJobBase.GetParamList(0));
        FB_SkillEx afterSkillEx = FB_SkillExProvider.Instance.GetDataById(vChangeJobBase.GetParamList(1));

        // Icons are set only when both skills resolve; if either lookup returns null, neither icon
        // is changed.
        if (beforeSkillEx != null && afterSkillEx != null)
        {
            UIManager.SetSkillIcon(m_OldSkill, beforeSkillEx.Icon);
            UIManager.SetSkillIcon(m_NewSkill, afterSkillEx.Icon);
        }

        m_itemName.text = StrDictionary.GetClientDictionaryString(2040707);
    }

    public void OnBeforeSkillClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        FB_SkillEx skillex = FB_SkillExProvider.Instance.GetDataById(m_ChangeJobBase.GetParamList(0));
        if (skillex == null)
            return;

        FB_SkillCalculate cul1 = FB_SkillCalculateProvider.Instance.GetDataById(skillex.GetTheurgyReplaceIDList(0));
        FB_SkillCalculate cul2 = FB_SkillCalculateProvider.Instance.GetDataById(skillex.GetTheurgyReplaceIDList(1));
        FB_SkillCalculate cul3 = FB_SkillCalculateProvider.Instance.GetDataById(skillex.GetTheurgyReplaceIDList(2));

        // Passes as many BaseValue arguments as there are leading non-null lookups: if the index 1
        // lookup fails, only cul1's value is used even when index 2 resolves. With no first value,
        // the stored text is used without formatting or the substring replacement.
        string desc = "";
        if (cul1 == null)
        {
            desc = skillex.TheurgyDesc;
        }
        else if (cul2 == null)
        {
            desc = string.Format(skillex.TheurgyDesc, cul1.BaseValue).Replace("43596b", "ffffff");
        }
        else if (cul3 == null)
        {
            desc = string.Format(skillex.TheurgyDesc, cul1.BaseValue, cul2.BaseValue).Replace("43596b", "ffffff");
        }
        else
        {
            desc = string.Format(skillex.TheurgyDesc, cul1.BaseValue, cul2.BaseValue, cul3.BaseValue).Replace("43596b", "ffffff");
        }

        // The before-skill condition always gets the same color tag, unlike the after-skill tip,
        // whose tag depends on the player's progress.
        string condition = "[b8d7ffff]" + StrDictionary.GetClientDictionaryString_WithNameSex(98104);
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(m_OldSkill.transform.position);

        TipsManager.Instance.ShowChangeJobSkillTips(SkillTipType.ChangeJob, pos, skillex.Name, skillex.Icon, desc, condition);
    }

    public void OnAfterSkillClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        FB_SkillEx skillex = FB_SkillExProvider.Instance.GetDataById(m_ChangeJobBase.GetParamList(1));
        if (skillex == null)
            return;

        FB_SkillCalculate cul1 = FB_SkillCalculateProvider.Instance.GetDataById(skillex.GetTheurgyReplaceIDList(0));
        FB_SkillCalculate cul2 = FB_SkillCalculateProvider.Instance.GetDataById(skillex.GetTheurgyReplaceIDList(1));
        FB_SkillCalculate cul3 = FB_SkillCalculateProvider.Instance.GetDataById(skillex.GetTheurgyReplaceIDList(2));

        string desc = "";
        if (cul1 == null)
        {
            desc = skillex.TheurgyDesc;
        }
        else if (cul2 == null)
        {
            desc = string.Format(skillex.TheurgyDesc, cul1.BaseValue).Replace("43596b", "ffffff");
        }
        else if (cul3 == null)
        {
            desc = string.Format(skillex.TheurgyDesc, cul1.BaseValue, cul2.BaseValue).Replace("43596b", "ffffff");
        }
        else
        {
            desc = string.Format(skillex.TheurgyDesc, cul1.BaseValue, cul2.BaseValue, cul3.BaseValue).Replace("43596b", "ffffff");
        }

        string condition = StrDictionary.GetClientDictionaryString_WithNameSex(98105, m_ChangeJobBase.ID % 10);
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(m_NewSkill.transform.position);

        // Chooses the color tag by comparing last digits. A player ChangeJobId of 23 against this
        // entry's ID of 12 gives 3 >= 2 and the first tag; against an ID of 15, 3 < 5 gives the
        // second.
        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= m_ChangeJobBase.ID % 10)
        {
            condition = "[b8d7ffff]" + condition;
        }
        else
        {
            condition = "[FF5D6BFF]" + condition;
        }

        TipsManager.Instance.ShowChangeJobSkillTips(SkillTipType.ChangeJob, pos, skillex.Name, skillex.Icon, desc, condition);
    }

    private void UpdateSkillPanel(bool bSuccess, object[] param)
    {
        // Unpacks name, description, condition and icon as strings, and falls back to a zero
        // vector when element 4 is not a Vector3. It then fires Event_ChangeJobSkillTip in the
        // argument order that ChangeJobSkillTip.Init takes.
        string name = param[0] as string;
        string desc = param[1] as string;
        string condition = param[2] as string;
        string icon = param[3] as string;
        Vector3 pos = param[4] is Vector3 ? (Vector3)param[4] : new Vector3();

        CEventManager.Instance.FireEvent(EEventType.Event_ChangeJobSkillTip, name, desc, condition, icon, pos);
    }
}
