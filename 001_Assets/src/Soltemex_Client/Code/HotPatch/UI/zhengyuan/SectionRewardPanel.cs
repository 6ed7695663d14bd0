/*
 * Shows the reward popup for the mission section whose reward is unclaimed. Awake binds the
 * widgets by index, hides the get button, records that section id and calls OnEnable and Start
 * itself. Start fills the title, number sprites and one hidden SectionRewardItem per grid child
 * from the reward table. When the panel's TweenScale finishes, the items appear with a fade-in
 * effect and the get button appears with its own effect. Clicking the button closes the UI and
 * sends a claim request unless that section's reward bit is already set.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.Item;
using Shark;

public class SectionRewardPanel : ComponentBase
{
    public UILabel m_sectionNameLabel;
    public GameObject m_lessTitle;
    public GameObject m_moreTitle;
    public UISprite m_lessNumber;
    public UISprite m_moreNumber;
    public UIGrid m_grid;
    public GameObject m_complete;
    public GameObject m_getBtn;
    public GameObject m_ItemShowEffect;

    private List<SectionRewardItem> m_lstRewardItem;

    private int m_showIndex;
    private int m_nMissionSectionIdOfUnGetReward;

    public override void Awake()
    {
        SetAttributes();
        m_getBtn.SetActive(false);
        // Read once here; Start and GetBtnOnClick both use this stored id.
        m_nMissionSectionIdOfUnGetReward = GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionIdOfUnGetReward;
        OnEnable();
        Start();
    }

    private void Start()
    {
        FB_MissionSectionReward MissionSectionRewardData = FB_MissionSectionRewardProvider.Instance.GetDataById(
                                        m_nMissionSectionIdOfUnGetReward);
        // With no table row, nothing is filled and no tween callback is set, so the items and the
        // get button stay hidden.
        if (MissionSectionRewardData != null)
        {
            // A single digit uses the less title; 10 and above use the more title with ID % 10.
            // For example, 12 sets "number2" on m_moreNumber.
            m_lessTitle.SetActive(MissionSectionRewardData.ID < 10);
            m_moreTitle.SetActive(MissionSectionRewardData.ID >= 10);
            UIManager.SetSprite(m_lessNumber, "number" + MissionSectionRewardData.ID);
            UIManager.SetSprite(m_moreNumber, "number" + MissionSectionRewardData.ID % 10);
            m_sectionNameLabel.text = MissionSectionRewardData.Name;
            m_lstRewardItem = new List<SectionRewardItem>();

            
            int childCnt = m_grid.transform.childCount;
            // Grid child i takes reward slot i from the table, so the child count decides how many
            // rewards are read.
            for (int i = 0; i < childCnt; ++i)
            {
                GameObject go = m_grid.transform.GetChild(i).gameObject;

                go.SetActive(false);
                SectionRewardItem sectionRewardItem = CheckAndAddComp<SectionRewardItem>(go);

                CItem item = new CItem();
                item.ItemId = MissionSectionRewardData.GetRewardItemIDList(i);
                item.ItemCount = MissionSectionRewardData.GetRewardItemNumList(i);
                sectionRewardItem.Init(item, true);
                // Every child except the last gets its count reformatted with GetBigValueString;
                // the last keeps the count that Init wrote.
                if (i < (childCnt - 1))
                {
                    sectionRewardItem.m_itemCtrl.m_ItemCount.text = Utils.GetBigValueString(item.ItemCount);
                }
                sectionRewardItem.m_itemCtrl.SetShowGetWay(false);
                m_lstRewardItem.Add(sectionRewardItem);
            }

            m_showIndex = 0;

            // Items are shown only after the panel's scale tween ends, in OnPanelScaleOver.
            gameObject.GetComponent<TweenScale>().SetOnFinished(OnPanelScaleOver);
        }
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_sectionNameLabel = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_lessTitle = attrList.m_lstGameObj[2];
        m_moreTitle = attrList.m_lstGameObj[3];
        m_lessNumber = attrList.m_lstGameObj[4].GetComponent<UISprite>();
        m_moreNumber = attrList.m_lstGameObj[5].GetComponent<UISprite>();
        m_complete = attrList.m_lstGameObj[6];
        m_getBtn = attrList.m_lstGameObj[7];
        // Index 8 is skipped. Index 9 is the prefab that OnPanelScaleOver spawns under each item.
        m_ItemShowEffect = attrList.m_lstGameObj[9];

        attrList.m_lstGameObj[10].GetComponent<UIButton>().onClick.Add(new EventDelegate(GetBtnOnClick));
        // Spawns the prefab at index 11 as a child of this panel when the attributes are bound.
        NGUITools.AddChild(this.gameObject, attrList.m_lstGameObj[11], true);
    }

    private void OnPanelScaleOver()
    {
        for (int i = 0; i < m_lstRewardItem.Count; ++i)
        {
            m_lstRewardItem[i].gameObject.SetActive(true);
            NGUITools.AddChild(m_lstRewardItem[i].m_fadeInEffectPoint, m_ItemShowEffect, false);
        }

        m_getBtn.SetActive(true);
        // Uses the group name "BG_ui_zhangjiedacheng" so OnDisable can remove this effect by
        // group.
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_pop",
                                        m_getBtn.gameObject, 0, "BG_ui_zhangjiedacheng", -1, null, false);
    }

    public void GetBtnOnClick()
    {
        // The UI closes first, whether or not the claim goes ahead.
        UIManager.CloseUI(254);
        // Bit index is the section id minus one, e.g. section 3 checks bit 2; a set bit shows an
        // already-claimed tip.
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionReward,
                                                                    m_nMissionSectionIdOfUnGetReward - 1))
        {
            MessageTipManager.ShowTips((int)T_Dictionary.EDT_YI_LING_QU_GUO);
            return;
        }

        CG_ReceiveMissionSectionReward_Ask CG_Object = new CG_ReceiveMissionSectionReward_Ask();
        // No fields are set on the request here.
        NetworkSystem.Instance.SendMessage(CG_Object);
    }

    public override void OnDisable()
    {
        // Removes the get-button effect created in OnPanelScaleOver, by its group name.
        EffectManager.Instance.RemoveByGroupName("BG_ui_zhangjiedacheng");
    }

    public override void OnDestroy()
    {
        OnDisable();
    }
}
