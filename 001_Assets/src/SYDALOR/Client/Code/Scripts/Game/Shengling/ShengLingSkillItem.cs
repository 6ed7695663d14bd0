/*
 * Shows one skill slot of a level-up row. InitShengLingSkill resolves the slot's skill through two
 * tables, sets the icon, level text and description, and toggles a lock marker from the row's
 * active flag. The lock flag and skill row it stores are what ItemBtnOnClick later sends to the
 * tip manager, so a click shows a tip only after a successful init. InitInspector runs in Awake
 * and again on each init, and it adds the click handler only once.
 */
using System;
using Shark;
using UnityEngine;

public class ShengLingSkillItem : ComponentBase // 圣灵关卡的选择界面
{
    UISprite m_SKillIcon; // 技能图标

    private GameObject m_LockObj;
    private GameObject m_SelectIcon;
    private UILabel m_LevelLabel;
    private UILabel m_JieLimit;

    private FB_ShengLingLevelUp m_Data;
    private FB_ShengLingSkill m_SkillData;
    private int m_Index;
    private bool m_IsLock;

    void InitInspector()
    {
        var listAttribute = this.gameObject.GetComponent<AttributeList>().m_lstGameObj;
        // The handler is added only when the button has none, so the repeated InitInspector calls
        // do not stack click handlers.
        if (transform.GetComponent<UIButton>().onClick.Count == 0)
        {
            transform.GetComponent<UIButton>().onClick.Add(new EventDelegate(ItemBtnOnClick));
        }
        m_SKillIcon = listAttribute[0].GetComponent<UISprite>();
        m_LockObj = listAttribute[1];
        m_SelectIcon = listAttribute[2];
        m_LevelLabel = listAttribute[3].GetComponent<UILabel>();
        m_JieLimit = listAttribute[4].GetComponent<UILabel>();
    }

    public override void Awake()
    {
        InitInspector();
    }

    public void InitShengLingSkill(FB_ShengLingLevelUp vData, int nIndex)
    {
        InitInspector();
        m_Data = vData;
        m_Index = nIndex;
        
        // nIndex indexes the row's passive skill list and, further down, its active list, so both
        // lists must be at least that long.
        FB_ShengLingSkill skillData = FB_ShengLingSkillProvider.Instance.GetDataById(vData.GetPassiveSkillList(nIndex));
        // Returning here leaves m_SkillData and the visuals as they were, so a reused slot keeps
        // its earlier skill.
        if (skillData == null)
        {
            return;
        }
        m_SkillData = skillData;
        
        FB_PassiveSkillBase passSkillData = FB_PassiveSkillBaseProvider.Instance.GetDataById(skillData.PassiveSkillId);
        if (passSkillData == null)
        {
            return;
        }
        
        UIManager.SetSkillIcon(m_SKillIcon, passSkillData.Icon);

        // Both empty text and the literal "Nil" mean no description. The locked description set
        // here is replaced below when the skill is active.
        if (string.IsNullOrEmpty(skillData.LockDesc) || skillData.LockDesc.Equals("Nil"))
        {
            m_JieLimit.text = string.Empty;
        }
        else
        {
            m_JieLimit.text = skillData.LockDesc;
        }
        
        // 判断技能是否可以解锁
        if (m_Data.GetIsActiveList(nIndex) > 0)
        {
            m_IsLock = false;
            m_LockObj.SetActive(false);
            m_LevelLabel.text = skillData.SkillLevel + Utils.Ji;
            if (string.IsNullOrEmpty(skillData.LevelUpDesc) || skillData.LevelUpDesc.Equals("Nil"))
            {
                m_JieLimit.text = string.Empty;
            }
            else
            {
                m_JieLimit.text = skillData.LevelUpDesc;

            }
        }
        else
        {
            m_IsLock = true;
            m_LockObj.SetActive(true);
            m_LevelLabel.text = StrDictionary.GetClientDictionaryString("#{3836}");
        }

        // The unlock effect plays only when the pet data allows it for this row and slot. The
        // check runs after the lock state has been set.
        if (!GameManager.gameManager.PlayerDataPool.PetData.CanPlaySkillEffect(m_Data, nIndex))
            return;
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jinengshengji_02_POP", m_SKillIcon.gameObject, 0, "BG_UI_SB_jinengjiesuo_01", 2000);
    }

    public void ItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_SkillData == null)
        {
            return;
        }
        // The slot's world position is converted into the first UIRoot's local space, so the tip
        // can be placed relative to the slot in UI root coordinates.
        var positionOne = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
        Singleton<TipsManager>.Instance.ShowShengLingSkillTips(SkillTipType.ShengLingSkill, positionOne, m_IsLock, m_SkillData);
    }
}
