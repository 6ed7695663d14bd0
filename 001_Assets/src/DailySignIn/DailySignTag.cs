/*
 * Shows one cumulative sign-in reward marker. Init fills an item icon, a quality-coloured name and
 * a day label from an FB_SignTotalReward row, and decides whether the opened mark is visible.
 * SetOpen turns that mark on when DailySignPanel handles an update event.
 */
using Games.Item;
using Shark; 
using UnityEngine;

public class DailySignTag : ComponentBase
{
    private UILabel m_DayLabel;
    private UILabel m_ItemLabel;
    private GameObject m_Opened;
    private UIItemCtrl m_ItemCtrl;
    private FB_SignTotalReward  vCurTab;
    private int m_BitNum;
    /// <summary>
    /// Resolves the show-type bit number and the label, mark and item references, then calls
    /// OnEnable itself.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6201);
        AttributeList tAttr = GetAttrList();
        m_DayLabel = tAttr.m_lstLabel[0];
        m_ItemLabel = tAttr.m_lstLabel[1];
        m_Opened = tAttr.m_lstGameObj[0];
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(tAttr.m_lstGameObj[1]);
        OnEnable();
    }

    public void Init(FB_SignTotalReward vTab)
    {
        vCurTab = vTab;
        CItem xNewItem = new CItem();
        xNewItem.ItemId = vTab.ItemID;
        xNewItem.ItemCount = vTab.ItemNum;
        m_ItemCtrl.ChangeItem(xNewItem, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        // The name and colour are set only when the item exists in the common item table;
        // otherwise the label keeps its previous text.
        FB_CommonItem xNewCommonItem = FB_CommonItemProvider.Instance.GetDataById(vTab.ItemID);
        if (xNewCommonItem != null)
        {
            string color = Utils.GetItemNameColor(xNewItem.GetCommonItemTab.Quality);
            m_ItemLabel.color = Utils.GetColorByString(color,false, 1);
            m_ItemLabel.text = xNewCommonItem.Name;
        }
        // The day label is ID % 100 followed by a dictionary suffix, so ID 115 shows 15.
        m_DayLabel.text = (vCurTab.ID%100).ToString() + StrDictionary.GetClientDictionaryString(2003260);

        int nYearMonth = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_GetInDaySignTime);

        int date = TimeCheckHelp.CheckRefreshTime(nYearMonth / 100, ERefreshType.eRT_GetInSignIn);

        int nCurDays = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DaySignTotalDay);

        // Uses the same finished-set test as DailySignPanel. When it passes, every tag shows as
        // opened. Otherwise only tags whose Index bit is set in the TotalRewardSignTime flags do.
        if (nCurDays % 30 == 0 && nYearMonth / 100 == date)
        {
            m_Opened.SetActive(true);
        }
        else
        {
            if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_TotalRewardSignTime), vCurTab.Index))
            {
                m_Opened.SetActive(true);
            }
            else
            {
                m_Opened.SetActive(false);
            }
        }
        

    }

    public void SetOpen()
    {
        m_Opened.SetActive(true);
    }

    /// <summary>
    /// Plays the click sound and builds an item for this reward. It converts the clicked widget's
    /// position into the first UIRoot's space, shifted by half the widget's width and height.
    /// </summary>
    public void OnClickItem(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        CItem xNewItem = new CItem();
        xNewItem.ItemId = vCurTab.ItemID;
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        pos.x += go.GetComponent<UIWidget>().width / 2;
        pos.y += go.GetComponent<UIWidget>().height / 2;
    }
}
