/*
 * Dialog listing the phases of one job change. Init builds a row per phase ID of the job record,
 * then calls InitSelect, which highlights the row whose StageId equals m_SelectStageId and fills
 * in that phase's name, description and reward item. Selection starts at the player's processing
 * stage. OnStageClick moves it to the clicked row and re-runs InitSelect, changing only the
 * highlight and the detail panel.
 */
using UnityEngine;
using Shark;
using Games.Item;
using CMD.Game;

public class ChangeJobStageDialog : ComponentBase
{
    private GameObject m_StageContainer;
    private Transform m_StageContainerTr;
    private UILabel m_StageDesc;

    private UILabel m_StageNameLabel;

    private UIItemCtrl m_StageItem;

    private UILabel m_ItemNameLabel;


    private int m_SelectStageId;

    private int m_BitNum;

    public override void Awake()
    {
        AttributeList mAttrList = GetAttrList();
        m_StageContainer = mAttrList.m_lstGameObj[0];
        m_StageContainerTr = m_StageContainer.transform;
        m_StageDesc = mAttrList.m_lstLabel[0];
        m_StageNameLabel = mAttrList.m_lstLabel[1];
        m_StageItem = this.CheckAndAddComp<UIItemCtrl>(mAttrList.m_lstGameObj[1], true, null);
        m_ItemNameLabel = mAttrList.m_lstLabel[2];
        // Computed on each Awake for TipTagGroup_ChangeJob and passed to ChangeItem when the
        // reward item is shown.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)CSCommon.CSDefine.TipTagGroup.TipTagGroup_ChangeJob);
    }

    public void Init(int nChangeJobId)
    {
        // Awake is called explicitly so the widget fields are bound even if Init runs before Unity
        // calls Awake; each call rebinds the fields and recomputes m_BitNum.
        Awake();

        int iChangeJobId = nChangeJobId;

        m_SelectStageId = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage;

        FB_ChangeJobBase jobInfo = FB_ChangeJobBaseProvider.Instance.GetDataById(iChangeJobId);
        FB_ChangeJobPhase nowPhaseInfo = FB_ChangeJobPhaseProvider.Instance.GetDataById(m_SelectStageId);

        // If the job or the current phase has no record, the rows and the detail panel are left as
        // they were.
        if (jobInfo == null)
            return;

        if (nowPhaseInfo == null)
            return;

        for (int i = 0; i < m_StageContainerTr.childCount; i++)
        {
            Transform child = m_StageContainerTr.GetChild(i);
            if (!child)
                break;
            // Row i shows phase list entry i when it is not -1 and has a record; every other row
            // is hidden. A job with three phases and five rows shows rows 0 to 2 and hides rows 3
            // and 4.
            if (i < jobInfo.PhaseListLength && jobInfo.GetPhaseList(i) != -1)
            {
                int stageId = jobInfo.GetPhaseList(i);

                FB_ChangeJobPhase stageInfo = FB_ChangeJobPhaseProvider.Instance.GetDataById(stageId);

                if (stageInfo != null)
                {
                    child.gameObject.SetActive(true);
                    ChangeJobStageItem item = this.CheckAndAddComp<ChangeJobStageItem>(child.gameObject, true, null);
                    if (item != null)
                    {
                        item.Init(i, stageInfo);
                        UIEventListener.Get(child.gameObject).onClick = OnStageClick;
                    }
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }

        InitSelect();
    }

    private void InitSelect()
    {
        for (int i = 0; i < m_StageContainerTr.childCount; i++)
        {
            Transform child = m_StageContainerTr.GetChild(i);
            if (!child)
                continue;

            ChangeJobStageItem item = this.CheckAndAddComp<ChangeJobStageItem>(child.gameObject, true, null);
            if (item != null)
            {
                item.SetSelect(item.StageId == m_SelectStageId);
            }
        }

        FB_ChangeJobPhase info = FB_ChangeJobPhaseProvider.Instance.GetDataById(m_SelectStageId);

        if (info != null)
        {
            m_StageNameLabel.text = info.Name;

            string strDesc = string.Format("#{{{0}}}", info.DictID);
            // DictID is a string here and must parse as an int, or int.Parse throws before the
            // description is set.
            string strRealDesc = StrDictionary.GetClientDictionaryString_WithNameSex(int.Parse(info.DictID));
            m_StageDesc.text = strRealDesc;

            FB_CommonItem refeInfo = FB_CommonItemProvider.Instance.GetDataById(info.ItemID);
            if (refeInfo != null)
            {
                m_ItemNameLabel.gameObject.SetActive(true);
                m_StageItem.gameObject.SetActive(true);

                m_ItemNameLabel.text = refeInfo.Name;
                // A fresh CItem with only ItemId set is passed to the item widget, and
                // SetBtnOnClickNoneBtn is applied after each ChangeItem call.
                CItem refeItem = new CItem();
                refeItem.ItemId = info.ItemID;


                m_StageItem.ChangeItem(refeItem, m_BitNum);
                m_StageItem.SetBtnOnClickNoneBtn();
            }
            else
            {
                // Without an item record, both the item name and the item widget are hidden.
                m_ItemNameLabel.gameObject.SetActive(false);
                m_StageItem.gameObject.SetActive(false);
            }
        }
    }

    public void OnStageClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        ChangeJobStageItem item = this.CheckAndAddComp<ChangeJobStageItem>(go, true, null);
        if (item != null)
        {
            m_SelectStageId = item.StageId;
            InitSelect();
        }
    }
}
