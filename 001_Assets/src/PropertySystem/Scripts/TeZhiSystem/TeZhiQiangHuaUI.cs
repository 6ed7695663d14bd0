/*
 * Runs the strengthening panel for one trait. Awake caches the views, hooks the close and level-up
 * buttons, and registers handlers for two events. Event_InitTeZhiQiangHua fills the panel from a
 * player item. Event_OnTeZhiLevelUp refreshes it and plays an effect on each attribute row.
 * Strengthening levels are kept per Component, and each level's config row has the id Component *
 * 1000 + level. UpdateAttr sets m_CurData, which UpdateCost reads, so the two must run in that
 * order.
 */
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

public class TeZhiQiangHuaUI : ComponentBase
{
    private UILabel m_TeZhiName;
    private TeZhiItemCtrl m_TeZhiItemCtrl;
    
    private List<UILabel> m_AttrNameList = new List<UILabel>();
    private List<UILabel> m_AttrValueList = new List<UILabel>();
    private List<GameObject> m_ArrowList = new List<GameObject>();
    private List<UILabel> m_NextValueList = new List<UILabel>();
    private List<GameObject> m_EffectRootList = new List<GameObject>();

    private GameObject m_LevelUpBtn;
    private GameObject m_FullLevelObj;
    private UILabel m_CostLabel;
    private GameObject m_CostObj;
    
    private SMDTeZhiItem m_TeZhiItem;
    private FB_XingHunItemBase m_Data;

    private FB_XingHunTeZhiLevelUp m_CurData;
    private int m_QiangHuaLvl;
    private bool m_bIsEnough;

    private AttributeList m_AttriList;

    public override void Awake()
    {
        InitAttr();
        OnEnable();
    }

    /// <summary>
    /// Removes the event handlers when the panel is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<SMDTeZhiItem>(EEventType.Event_InitTeZhiQiangHua, InitTeZhiQiangHua);
        CEventManager.Instance.RegisterEvent<SMDTeZhiStrengthenData>(EEventType.Event_OnTeZhiLevelUp,OnTeZhiLevelUp);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<SMDTeZhiItem>(EEventType.Event_InitTeZhiQiangHua, InitTeZhiQiangHua);
        CEventManager.Instance.UnRegisterEvent<SMDTeZhiStrengthenData>(EEventType.Event_OnTeZhiLevelUp,OnTeZhiLevelUp);
    }

    /// <summary>
    /// Finds the three attribute rows by path and keeps the name, value, arrow, next-value and
    /// effect-parent lists index-aligned, so entry i in each list belongs to the same row. The
    /// label, item and button indices must match the AttributeList order.
    /// </summary>
    private void InitAttr()
    {
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            
            m_ArrowList.Clear();
            m_ArrowList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp/Arrow").gameObject);
            m_ArrowList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp (1)/Arrow").gameObject);
            m_ArrowList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp (2)/Arrow").gameObject);

            m_AttrNameList.Clear();
            m_AttrNameList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp").GetComponent<UILabel>());
            m_AttrNameList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp (1)").GetComponent<UILabel>());
            m_AttrNameList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp (2)").GetComponent<UILabel>());

            m_AttrValueList.Clear();
            m_AttrValueList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp/Value").GetComponent<UILabel>());
            m_AttrValueList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp (1)/Value").GetComponent<UILabel>());
            m_AttrValueList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp (2)/Value").GetComponent<UILabel>());

            m_NextValueList.Clear();
            m_NextValueList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp/NextValue").GetComponent<UILabel>());
            m_NextValueList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp (1)/NextValue").GetComponent<UILabel>());
            m_NextValueList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp (2)/NextValue").GetComponent<UILabel>());

            m_EffectRootList.Clear();
            m_EffectRootList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp/EffectParent").gameObject);
            m_EffectRootList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp (1)/EffectParent").gameObject);
            m_EffectRootList.Add(transform.Find("MainPanel/Center/AttrValuePanel/Hp (2)/EffectParent").gameObject);

            m_LevelUpBtn = transform.Find("MainPanel/Bottom/LevelUpBtn").gameObject;
            m_FullLevelObj = transform.Find("MainPanel/Bottom/FullLevel").gameObject;
            m_CostObj = transform.Find("MainPanel/Bottom/Cost").gameObject;

            m_TeZhiName = m_AttriList.m_lstLabel[0];
            m_TeZhiItemCtrl = CheckAndAddComp<TeZhiItemCtrl>(m_AttriList.m_lstGameObj[0].gameObject);
            m_CostLabel = m_AttriList.m_lstLabel[1];
            
            m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
            m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(LevelUpBtnOnClick));
        }
    }

    /// <summary>
    /// Does nothing until InitAttr has set m_TeZhiName. The level comes from the strengthening data
    /// for the item's Component and defaults to 0 when there is none; level 3, for example, shows
    /// "Lv.3" on the icon.
    /// </summary>
    private void InitTeZhiQiangHua(SMDTeZhiItem vItem)
    {
        if (m_TeZhiName == null)
        {
            return;
        }

        InitAttr();

        m_TeZhiItem = vItem;

        m_Data = FB_XingHunItemBaseProvider.Instance.GetDataById(vItem.Id);
        if (m_Data == null)
        {
            return;
        }

        m_TeZhiName.text = m_Data.Name;
        // The icon is filled from the config id only, so it shows no player-item markers such as
        // bind.
        m_TeZhiItemCtrl.ChangeItem(m_Data.Id, false, false);
        m_QiangHuaLvl = 0;

        SMDTeZhiStrengthenData vLevelData = GameManager.gameManager.PlayerDataPool.XingHunData
            .GetTeZhiStrengthenDataByComponent(m_Data.Component);
        if (vLevelData != null)
        {
            m_QiangHuaLvl = vLevelData.Level;
        }

        StringBuilder vBuilder = MyStrBuilder.Get();
        vBuilder.Append("Lv.");
        vBuilder.Append(m_QiangHuaLvl);
        string strLvl = vBuilder.ToString();
        MyStrBuilder.Recycle(vBuilder);
        
        m_TeZhiItemCtrl.SetLevelLabel(strLvl);

        UpdateAttr();
        UpdateCost();
    }

    private void OnTeZhiLevelUp(SMDTeZhiStrengthenData vStrengthData)
    {
        if (m_TeZhiItemCtrl == null)
        {
            return;
        }

        // The new level is taken from the event data rather than looked up again, and the label
        // uses the same "Lv." format as InitTeZhiQiangHua.
        m_QiangHuaLvl = vStrengthData.Level;

        StringBuilder vBuilder = MyStrBuilder.Get();
        vBuilder.Append("Lv.");
        vBuilder.Append(m_QiangHuaLvl);
        string vStr = vBuilder.ToString();
        
        MyStrBuilder.Recycle(vBuilder);
        
        m_TeZhiItemCtrl.SetLevelLabel(vStr);
        UpdateAttr();
        UpdateCost();
        
        // One effect is created under each row's effect parent, including rows hidden for unused
        // attributes.
        for (int i = 0; i < m_EffectRootList.Count; i++)
        {
            GameObject vParent = m_EffectRootList[i];
            EffectManager.Instance.CreateEffect("UIEffect/BG_ui_huoyuedu_shuxingtisheng_01", vParent,0, "BG_ui_huoyuedu_shuxingtisheng_01",1000);
        }
    }

    /// <summary>
    /// For Component 3 at level 5, this reads row 3005 for the current values and row 3006 for the
    /// next level. If the current row is missing, it returns before changing any view and leaves
    /// m_CurData null, so UpdateCost also leaves the cost label alone.
    /// </summary>
    public void UpdateAttr()
    {
        m_CurData = FB_XingHunTeZhiLevelUpProvider.Instance.GetDataById(m_Data.Component * 1000 + m_QiangHuaLvl);
        if (m_CurData == null)
        {
            return;
        }

        FB_XingHunTeZhiLevelUp vNextData = FB_XingHunTeZhiLevelUpProvider.Instance.GetDataById(m_Data.Component * 1000 + m_QiangHuaLvl + 1);
        
        m_LevelUpBtn.SetActive(false);
        m_FullLevelObj.SetActive(false);

        // At or past MaxLevel, only the current values show and the cost and button are hidden.
        // Below it, the cost and button show and each row gets an arrow and the gain to the next
        // level.
        if (m_QiangHuaLvl >= m_Data.MaxLevel)
        {
            m_CostObj.SetActive(false);
            m_FullLevelObj.SetActive(true);

            // The config lists may hold at most three entries, one per row. An attribute id of -1
            // hides its row.
            for (int i = 0; i < m_CurData.AttrIdListLength; i++)
            {
                int nAttrId = m_CurData.GetAttrIdList(i);
                int nAttrValue = m_CurData.GetAttrValueList(i);

                if (nAttrId != -1)
                {
                    m_AttrNameList[i].gameObject.SetActive(true);
                    m_AttrNameList[i].text = UITool.GetFormatAttrName(nAttrId, true) + ":";
                    m_AttrValueList[i].text = UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId, 0);

                    m_ArrowList[i].SetActive(false);
                    m_NextValueList[i].text = string.Empty;
                }
                else
                {
                    m_AttrNameList[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            m_CostObj.SetActive(true);
            m_LevelUpBtn.SetActive(true);

            for (int i = 0; i < m_CurData.AttrIdListLength; i++)
            {
                int nAttrId = m_CurData.GetAttrIdList(i);
                int nAttrValue = m_CurData.GetAttrValueList(i);
                if (m_QiangHuaLvl == 0)
                {
                    nAttrValue = m_CurData.GetAttrValueList(i);
                }
                int nNextAttrValue = vNextData.GetAttrValueList(i);

                if (nAttrId != -1)
                {
                    m_AttrNameList[i].gameObject.SetActive(true);
                    m_AttrNameList[i].gameObject.SetActive(true);
                    m_AttrNameList[i].text = UITool.GetFormatAttrName(nAttrId, true) + ":";
                    m_AttrValueList[i].text = UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId, 0);

                    m_ArrowList[i].SetActive(true);
                    // Shows the gain, not the next total: a current value of 100 and a next value
                    // of 130 show "+30", formatted for the attribute type.
                    m_NextValueList[i].text = "+" + UIManager.GetAttrValueTxt(nNextAttrValue - nAttrValue, (EPropertyType)nAttrId, 0);
                }
                else
                {
                    m_AttrNameList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Compares the current level's MoneyCost with the player's TeZhiPoint and stores the result
    /// for the level-up button. With 120 points and a cost of 100, "120/100" shows in the [1851A6]
    /// color; with 80 points, the "80" shows in red. These are NGUI bracket color codes.
    /// </summary>
    private void UpdateCost()
    {
        if (m_CurData != null)
        {
            if (m_CurData.MoneyCost <= GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiPoint)
            {
                m_bIsEnough = true;
                m_CostLabel.text = "[1851A6]" + GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiPoint + "/" +
                                   m_CurData.MoneyCost;
            }
            else
            {
                m_bIsEnough = false;
                m_CostLabel.text = "[ff0000]" + GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiPoint + "[1851A6]/" +
                                   m_CurData.MoneyCost;
            }
        }
    }

    /// <summary>
    /// With too few points, a message tip shows and no request is sent. Otherwise the request is
    /// sent by the item's Guid; this method does not refresh the panel, which updates through
    /// OnTeZhiLevelUp.
    /// </summary>
    public void LevelUpBtnOnClick()
    {
        if (!m_bIsEnough)
        {
            MessageTipManager.ShowTips(1662483);
            return;
        }

        GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiStrengthen(m_TeZhiItem.Guid);
    }

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(430);
    }
}
