/*
 * Drives one skill entry in the auto-skill grid. Awake binds widgets and a click listener, and
 * Init fills the entry from the skill and cooldown tables and decides the lock state from the
 * player's function-open bit flags. A static reference holds the one highlighted entry across all
 * instances. A click restyles the old and new entries and passes the skill id and lock state to
 * the owner's callback.
 */
using System;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

class AutoSkillTag : ComponentBase
{
    /// <summary>
    /// 左侧选中项的背景
    /// </summary>
    private UISprite bg1;

    /// <summary>
    /// 右侧选中的背景
    /// </summary>
    private GameObject bg3;

    /// <summary>
    /// 下方标记
    /// </summary>
    private UILabel downLabel;

    /// <summary>
    /// 技能名称
    /// </summary>
    private UILabel skillName;

    /// <summary>
    /// 技能冷却时间
    /// </summary>
    private UILabel cooldownTime;

    /// <summary>
    /// 技能图标
    /// </summary>
    private UISprite skillIcon;

    /// <summary>
    /// 技能锁定
    /// </summary>
    private GameObject skillLock;

    private UILabel cooldownTimeDes1;

    private UILabel cooldownTimeDes2;

    private UILabel skillOpenCondition;

    private UIButton btn;

    /// <summary>
    /// 技能ID
    /// </summary>
    private int skillId;

    /// <summary>
    /// 技能点击触发
    /// </summary>
    private Action<int, bool> clickAction;

    /// <summary>
    /// 技能开启条件提示ID
    /// </summary>
    private int nStrId = 0;

    /// <summary>
    /// 标记当前技能 static
    /// </summary>
    private static AutoSkillTag selectSkill = null;

    /// <summary>
    /// 技能图标解锁
    /// </summary>
    private bool lockState;

    private AttributeList m_AttriList = null;

    public override void Awake()
    {
        InitAttr();
        // User clicks go through the sound wrapper; the panel's automatic first selection calls
        // OnClickTag directly and plays no sound.
        UIEventListener.Get(this.gameObject).onClick = OnClickTagSound;
    }

    private void InitAttr()
    {
        // Indices into each typed list must match the prefab's attribute order.
        m_AttriList = GetAttrList();
        bg1 = m_AttriList.m_lstSprite[0];
        bg3 = m_AttriList.m_lstGameObj[0];
        downLabel = m_AttriList.m_lstLabel[0];
        skillName = m_AttriList.m_lstLabel[1];
        cooldownTime = m_AttriList.m_lstLabel[2];

        skillIcon = m_AttriList.m_lstSprite[1];
        skillLock = m_AttriList.m_lstGameObj[1];

        cooldownTimeDes1 = m_AttriList.m_lstLabel[3];
        cooldownTimeDes2 = m_AttriList.m_lstLabel[4];

        skillOpenCondition = m_AttriList.m_lstLabel[5];
        btn = m_AttriList.m_lstUIButton[0];
    }

    // 设置数据
    public void Init(int skillId, Action<int, bool> clickAction, int index)
    {
        // The id and callback are stored before the table check, so a tag whose row is missing
        // still reports this id when clicked.
        this.skillId = skillId;
        this.clickAction = clickAction;
        //技能表
        FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(skillId);
        if (skillEx == null)
        {
            return;
        }
        // Ids ending in 1 use the icon name with "_00" appended. For example, 2001 uses Icon +
        // "_00".
        string iconStr = (skillId % 10 == 1) ? skillEx.Icon + "_00" : skillEx.Icon;

        UIManager.SetSkillIcon(skillIcon, iconStr, 0);
        // HasOpenSkill also sets nStrId, so it must run before the condition text below is set.
        lockState = HasOpenSkill(index);
        skillLock.SetActive(!lockState);
        skillName.text = skillEx.Name;

        //技能冷却时间表
        FB_CoolDownTime coolDownTime = FB_CoolDownTimeProvider.Instance.GetDataById(skillEx.CDTimeId);
        // Table times are divided by 1000 for display. For example, a CDTime of 3000 shows 3.
        cooldownTime.text = (coolDownTime.CDTime / 1000).ToString();

        skillOpenCondition.gameObject.SetActive(!lockState);

        if (!lockState)
        {
            skillOpenCondition.text =StrDictionary.GetClientDictionaryString(nStrId);
        }

        // Index 5 and index 6 or more each get their own dictionary string; lower indices clear
        // the label.
        if (index == 5)
        {
            downLabel.text = StrDictionary.GetClientDictionaryString(3433);
        }
        else if (index > 5)
        {
            downLabel.text =StrDictionary.GetClientDictionaryString(3432);
        }
        else
        {
            downLabel.text = "";
        }
    }

    /// <summary>
    /// Positions 1 to 5 each check one function flag and take that function's locked-tip id. Any
    /// other position, including 0 and 6 or more, counts as open and leaves nStrId as it was.
    /// </summary>
    private bool HasOpenSkill(int i)
    {
        byte[] bitFlag = GameManager.gameManager.PlayerDataPool.FunctionOpen;
        bool res = true;
        switch (i)
        {
            case 1:
                // A set bit for the function id means the skill is open.
                res = bitFlag.GetBitFlag((int) enFunctionId.SPRINT);
                {
                    FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)enFunctionId.SPRINT);
                    if (functionBase != null)
                    {
                        nStrId = functionBase.LockedTipsID;
                    }
                }
                break;

            case 2:
                res = bitFlag.GetBitFlag((int)enFunctionId.FIRST_USE_SKILL);
                {
                    FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)enFunctionId.FIRST_USE_SKILL);
                    if(functionBase != null)
                    {
                        nStrId = functionBase.LockedTipsID;
                    }
                }
                break;

            case 3:
                res = bitFlag.GetBitFlag((int)enFunctionId.SECOND_USE_SKILL);
                {
                    FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)enFunctionId.SECOND_USE_SKILL);
                    if (functionBase != null)
                    {
                        nStrId = functionBase.LockedTipsID;
                    }
                }
                break;

            case 4:
                res = bitFlag.GetBitFlag((int)enFunctionId.DODGE);
                {
                    FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)enFunctionId.DODGE);
                    if (functionBase != null)
                    {
                        nStrId = functionBase.LockedTipsID;
                    }
                }
                break;

            case 5:
                res = bitFlag.GetBitFlag((int)enFunctionId.BE_HIT);
                {
                    FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)enFunctionId.BE_HIT);
                    if (functionBase != null)
                    {
                        nStrId = functionBase.LockedTipsID;
                    }
                }
                break;
        }
        return res;
    }

    /// <summary>
    /// 技能选择
    /// </summary>
    /// <param name="vObj"></param>
    public void OnClickTag(GameObject vObj)
    {
        // Restores the previous selection's unselected colours before this entry takes the
        // highlight.
        if ((selectSkill != null) && (selectSkill.bg3 != null))
        {
            selectSkill.bg3.SetActive(false);
            selectSkill.skillName.color = Utils.GetColorByString("B8D7FF", false);
            selectSkill.cooldownTimeDes1.color = Utils.GetColorByString("B8D7FF", false);
            selectSkill.cooldownTimeDes2.color = Utils.GetColorByString("B8D7FF", false);
            selectSkill.downLabel.color = Utils.GetColorByString("FBFFFF", false);
        }
        bg3.SetActive(true);
        skillName.color = Utils.GetColorByString("2D303C", false);
        cooldownTimeDes1.color = Utils.GetColorByString("2D303C", false);
        cooldownTimeDes2.color = Utils.GetColorByString("2D303C", false);
        downLabel.color = Utils.GetColorByString("2D303C", false);
        // This entry becomes the shared selection, then the owner gets its id and lock state to
        // refresh the detail view.
        selectSkill = this;
        clickAction.Invoke(skillId, lockState);
    }

    public void OnClickTagSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.SoundId.EFFECT_SYS_CLICK_X1);
        OnClickTag(go);
    }
}
