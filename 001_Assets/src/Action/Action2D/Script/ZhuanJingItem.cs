/*
 * Drives one node of the specialization tree. InitItem binds the widgets once, stores the table
 * row, wires the click handler, and picks background and selection sprites by SkillType. It then
 * refreshes the level label and grey state, the connecting lines and the add marker from
 * XingHunData. A click plays a sound, broadcasts Event_SetSelectAllFalse, selects this node and
 * fires Event_SetSelectZhuanJingItem with its row.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ZhuanJingItem : ComponentBase
{
    UISprite m_BgIcon;
    GrayUISprite m_Icon;
    UISprite m_Select;
    UILabel m_Limit;

    GameObject m_LineRoot;

    FB_XingHunZhuanJingBase m_Data = null;
	
    /// <summary>
    /// Returns -1 until InitItem has bound a row.
    /// </summary>
    public int ID
    {
        get
        {
            if (m_Data == null)
                return -1;

            return m_Data.ID;
        }
    }

    GameObject m_Add = null;
    void InitInspector()
    {
        // m_BgIcon serves as the done flag, so the AttributeList lookup runs once.
        if (m_BgIcon != null)
            return;

        var attrList = transform.GetComponent<AttributeList>();
        m_BgIcon = attrList.m_lstSprite[0];
        m_Icon = attrList.m_lstGameObj[0].GetComponent<GrayUISprite>();
        m_Select = attrList.m_lstSprite[1];
        m_Limit = attrList.m_lstLabel[0];
        m_LineRoot = attrList.m_lstGameObj[1];
    }

    public override void Awake()
    {

    }

    public void InitItem(FB_XingHunZhuanJingBase vData)
    {
        InitInspector();
        
        m_Data = vData;

        UIButton btn = m_BgIcon.transform.GetComponent<UIButton>();
        EventDelegate ed = new EventDelegate(this.ItemBtnOnClick);
        // The list is cleared before adding, so repeated InitItem calls leave a single click
        // handler.
        btn.onClick.Clear();
        btn.onClick.Add(ed);

        // The add marker is a child named "Add" under the background.
        m_Add = m_BgIcon.transform.Find("Add").gameObject;

        m_Icon.spriteName = m_Data.Icon;

        m_Select.gameObject.SetActive(false);

        // SkillType 0 uses one background and selection sprite pair, and any other value uses the
        // other pair.
        if(m_Data.SkillType == 0)
        {
            m_BgIcon.spriteName = "StarSoul_21";
            m_Select.spriteName = "StarSoul_32";
        }
        else
        {
            m_BgIcon.spriteName = "StarSoul_22";
            m_Select.spriteName = "StarSoul_33";
        }

        UpdateZhuanJing();
        UpdateAdd();
    }

    public void UpdateZhuanJing()
    {
        if(m_Data != null)
        {
            int zhuanJingLvl = 0;
            SMDZhuanJingUnitData zhuanJingData = GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingUnit(m_Data.ID);
            // A node with no unit data counts as level 0 and is greyed; otherwise the stored level
            // is shown and the grey is cleared. The label reads level/max, e.g. "2/5".
            if (zhuanJingData == null)
            {
                zhuanJingLvl = 0;
                m_Icon.SetGray();
            }
            else
            {
                zhuanJingLvl = zhuanJingData.Level;
                m_Icon.ClearGray();
            }

            System.Text.StringBuilder sb = MyStrBuilder.Get();
            sb.Append(zhuanJingLvl);
            sb.Append("/");
            sb.Append(m_Data.MaxLevel);
            string strLvl = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_Limit.text = strLvl;
            // Lines are refreshed together with the level so that their unlock state stays in
            // step.
            UpdateLine();
        }
    }
	


    public void UpdateAdd()
    {
        if (m_Data != null && m_Add != null)
        {
            int zhuanJingLvl = GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingLvl(m_Data.ID);
            // The add marker shows only when CheckLastSkillLimit passes for this row and the level
            // is below MaxLevel.
            if (XingHunData.CheckLastSkillLimit(m_Data) && zhuanJingLvl < m_Data.MaxLevel)
            {
                m_Add.SetActive(true);
            }
            else
            {
                m_Add.SetActive(false);
            }
        }
        // The red-point event fires on every call, even when no row or marker is bound.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateZhuanJingDownRedPoint);
    }

    /// <summary>
    /// 播放解锁连成线功能特效
    /// </summary>
    public void PlayerEffect()
    {
        if (m_Data.SkillType == 1 || m_Data.Position == 1) // 主动技能 或者  中心点
        {
            EffectManager.Instance.CreateEffect("UIEffect/BG_UI_yaoshoujinengshengji_01", m_Icon.gameObject, 0, "BG_UI_yaoshoujinengshengji_01", 1000);
        }
        else
        {
            EffectManager.Instance.CreateEffect("UIEffect/BG_UI_yaoshoujinengshengji_02", m_Icon.gameObject, 0, "BG_UI_yaoshoujinengshengji_02", 1000);
        }
    }


    /// <summary>
    /// Walks the whole table for rows of the player's MenPai, or rows with MenPai 0 or below. For
    /// each unlock entry equal to this node's Position, it takes the next child of m_LineRoot in
    /// order and shows that child's first child when CheckNextSkillLimit passes for the row. Line
    /// children must be ordered as these matches appear in the table, and matches beyond the child
    /// count are skipped.
    /// </summary>
    private void UpdateLine()
    {
        if (m_LineRoot == null)
            return;

        Transform root = m_LineRoot.transform;
        if(root.childCount > 0)
        {
            int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;

            int childIndex = 0;            
            List<FB_XingHunZhuanJingBase> list = FB_XingHunZhuanJingBaseProvider.Instance.ListData;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].MenPai <= 0 || list[i].MenPai == menpai)
                {
                    for (int y = 0; y < list[i].UnLockIdListLength; y++)
                    {
                        int id = list[i].GetUnLockIdList(y);
                        if (id >= 0 && childIndex < root.childCount && id == m_Data.Position)
                        {
                            Transform line = root.GetChild(childIndex);
                            bool bIsUnLock = XingHunData.CheckNextSkillLimit(m_Data.Position, list[i].ID);
                            line.GetChild(0).gameObject.SetActive(bIsUnLock);
                            ++childIndex;
                        }
                    }
                }
            }
        }
    }
    
    public void SetSelect(bool bIsSelect)
    {
        m_Select.gameObject.SetActive(bIsSelect);
    }

    public void ItemBtnOnClick()
    {
        // The sound plays even when no row is bound.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        if (m_Data == null)
        {
            return;
        }

        // Deselect-all is fired before this node selects itself, so any listener that clears marks
        // runs before this node's mark is set.
        CEventManager.Instance.FireEvent(EEventType.Event_SetSelectAllFalse);

        SetSelect(true);

        CEventManager.Instance.FireEvent<FB_XingHunZhuanJingBase>(EEventType.Event_SetSelectZhuanJingItem, m_Data);
    }
}
