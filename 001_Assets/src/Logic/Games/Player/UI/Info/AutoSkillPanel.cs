/*
 * Builds the auto-skill panel for the main player. It reads the player's MenPai value and looks up
 * two skill lists: the occupation row for that value, and the model row for the value divided by
 * 10. Each valid skill gets an AutoSkillTag on a child of m_Grid. The first valid tag is clicked
 * automatically, and every tag reports clicks back through UpdateSkillInfo, which fills the shared
 * detail area.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class AutoSkillPanel : ComponentBase
{
    /// <summary>
    /// 技能List
    /// </summary>
    public GameObject m_Grid;

    // 详细信息
    public UILabel m_SkillName;

    public UILabel m_SkillDes;

    /// <summary>
    /// 技能图标
    /// </summary>
    public UISprite m_SkillIcon;

    /// <summary>
    /// 技能锁定
    /// </summary>
    public GameObject m_SkillLock;

    /// <summary>
    /// 冲刺技item
    /// </summary>
    public GameObject m_SkillItem;

    public override void Awake()
    {
        // Fields are bound by position in the attribute list, so the prefab order must stay lock,
        // grid, name, description, icon, item. Init runs only after this because it reads m_Grid.
        List<GameObject> attr = GetAttrList().m_lstGameObj;
        m_SkillLock = attr[0];
        m_Grid = attr[1];
        m_SkillName = attr[2].GetComponent<UILabel>();
        m_SkillDes = attr[3].GetComponent<UILabel>();
        m_SkillIcon = attr[4].GetComponent<UISprite>();
        m_SkillItem = attr[5];

        Init();
    }

    public void Init()
    {
        // The same value feeds both tables: as is for the occupation row, and divided by 10 for
        // the model row. For example, 23 gives model id 2 through integer division.
        int mp = Singleton<ObjManager>.GetInstance().MainPlayer.MenPai;

        //主角门派出师职业模型表
        FB_BloodPossessedModel model = FB_BloodPossessedModelProvider.Instance.GetDataById(mp / 10);

        //门派表
        FB_OccupationBase occBase = FB_OccupationBaseProvider.Instance.GetDataById(mp);

        bool select = false;

        if (occBase != null && model != null)
        {
            int i = 0;
            for (; i < occBase.SkillListLength; i++)
            {
                int skillId = occBase.GetSkillList(i);
                // The first skill switches to the id 4 higher when ChangeJobId ends in a digit of
                // 1 or more. For example, ChangeJobId 31 gives 31 % 10 = 1, so 1001 becomes 1005.
                if (i == 0 && GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= 1)
                {
                    skillId += 4;
                }
                if (FB_SkillExProvider.Instance.GetDataById(skillId) != null)
                {
                    // Child 0 of the grid is never filled. Slot i+1 is tied to the list position,
                    // so a skill missing from the table leaves its slot untouched rather than
                    // shifting later skills.
                    GameObject go = m_Grid.transform.GetChild(i + 1).gameObject;
                    AutoSkillTag tag = CheckAndAddComp<AutoSkillTag>(go);
                    tag.Init(skillId, UpdateSkillInfo, i);
                    // Only the first valid tag is clicked, which fires UpdateSkillInfo once to
                    // fill the details.
                    if (!select)
                    {
                        select = true;
                        tag.OnClickTag(go);
                    }
                }
            }

            // The model list starts at entry 1, and i carries on from the occupation list length.
            // With a length of 5, child 6 is skipped and valid model skills go to children 7, 8
            // and so on. They get indices 5, 6 and up, which select AutoSkillTag's lower-label
            // text.
            for (int j = 1; j < model.SkillIDListLength; j++)
            {
                if (FB_SkillExProvider.Instance.GetDataById(model.GetSkillIDList(j)) != null)
                {
                    GameObject go = m_Grid.transform.GetChild(i + 2).gameObject;
                    AutoSkillTag tag = CheckAndAddComp<AutoSkillTag>(go);
                    tag.Init(model.GetSkillIDList(j), UpdateSkillInfo, i++);
                    if (!select)
                    {
                        select = true;
                        tag.OnClickTag(go);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 技能选择触发回调
    /// </summary>
    /// <param name="skillId"></param>
    public void UpdateSkillInfo(int skillId, bool lockState)
    {
        //技能表
        FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(skillId);
        if (skillEx == null)
        {
            return;
        }

        m_SkillName.text = skillEx.Name;
        // lockState true means the skill is open, so the lock icon shows only when it is false.
        m_SkillLock.SetActive(!lockState);
        UIManager.SetSkillIcon(m_SkillIcon, skillEx.Icon, 0);
        m_SkillDes.text = skillEx.SkillDesc;
    }
}
