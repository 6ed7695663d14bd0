/*
 * Shows one daily monthly card row: name, amount and currency icon, an optional description, a
 * fixed reward item and one of four state nodes. Init(vTab) stores the table entry that the
 * parameterless Init, GetStage and both click handlers rely on later. Clicking a claimable node
 * sends a claim for this row's ID. The not-yet-open node shows either the days left or a missed
 * tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

public class YueKaTag : ComponentBase
{
    /// <summary>
    /// Same numbering as YueKaPanel.EStageType, compared here against this class's own GetStage.
    /// </summary>
    private enum EStageType
    {
        Type_Opened = 1,
        Type_CanOpen = 2,
        Type_NoOpen = 3,
        Type_Miss = 4,
    }
    public GameObject m_Opened;
    public GameObject m_CanOpen;
    public GameObject m_NoOpen;
    public GameObject m_Miss;
    public UIItemCtrl m_ItemCtrl;
    public UISprite m_MoneyIcon;
    public UILabel m_MoneyNum;
    public UILabel m_Label;
    public FB_YueKa vCurTab;

    public UILabel m_Des;

    private string effectName = "WSUIeffect/WS_UI_anniutishi_02_pop";

    /// <summary>
    /// Item ID shown in the reward slot of every row, independent of the row's own data.
    /// </summary>
    const int BindYuanBaoItemId = 150000009;

    private int m_BitNum;

    public override void Awake()
    {
        // Binds widgets by fixed attribute list positions 0 to 8. Only the CanOpen and NoOpen
        // nodes get click handlers, so Opened and Miss nodes do nothing through this component.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.YueKa);
        List<GameObject> vList = GetAttrList().m_lstGameObj;
        m_Opened = vList[0];
        m_CanOpen = vList[1];
        m_NoOpen = vList[2];
        m_Miss = vList[3];
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(vList[4], true);
        m_MoneyNum = vList[5].GetComponent<UILabel>();
        m_Label = vList[6].GetComponent<UILabel>();
        m_Des = vList[7].GetComponent<UILabel>();
        m_MoneyIcon = vList[8].GetComponent<UISprite>();
        UIEventListener.Get(m_CanOpen).onClick = OnClickOpen;
        UIEventListener.Get(m_NoOpen).onClick = OnClickNoOpen;

        EffectManager.Instance.CreateEffect(effectName, m_CanOpen);

        OnEnable();
    }


    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Refresh path for YueKaPanel.UpdatePanel, and it needs vCurTab from an earlier
        // Init(vTab). Unlike that overload, a NoOpen row with ID 0 shows the NoOpen node here, and
        // the reward item is not set again.
        m_Label.text = vCurTab.Name;
        m_MoneyNum.text = vCurTab.MoneyNum.ToString();
        UIManager.SetSprite(m_MoneyIcon, Utils.GetMoneyIcon((MONEYTYPE)vCurTab.MoneyType));

        int nStage = GetStage();

        // StrId -1 means no description, and the label is hidden.
        if (vCurTab.StrId == -1)
        {
            m_Des.gameObject.SetActive(false);
        }
        else
        {
            m_Des.text = StrDictionary.GetClientDictionaryString(vCurTab.StrId);
        }

        switch (nStage)
        {
            case (int)EStageType.Type_CanOpen:
                {
                    m_CanOpen.SetActive(true);
                    m_Opened.SetActive(false);
                    m_NoOpen.SetActive(false);
                    m_Miss.SetActive(false);
                    break;
                }

            case (int)EStageType.Type_Miss:
                {
                    m_CanOpen.SetActive(false);
                    m_Opened.SetActive(false);
                    m_NoOpen.SetActive(false);
                    m_Miss.SetActive(true);
                    break;
                }

            case (int)EStageType.Type_NoOpen:
                {
                    m_CanOpen.SetActive(false);
                    m_Opened.SetActive(false);
                    m_NoOpen.SetActive(true);
                    m_Miss.SetActive(false);
                    break;
                }

            case (int)EStageType.Type_Opened:
                {
                    m_CanOpen.SetActive(false);
                    m_Opened.SetActive(true);
                    m_NoOpen.SetActive(false);
                    m_Miss.SetActive(false);
                    break;
                }

            default: break;
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="vTab"></param>
    public void Init(FB_YueKa vTab)
    {
        // The stored row is what later refreshes, stage checks and clicks read.
        vCurTab = vTab;
        m_Label.text = vCurTab.Name;
        m_MoneyNum.text = vCurTab.MoneyNum.ToString();
        UIManager.SetSprite(m_MoneyIcon, Utils.GetMoneyIcon((MONEYTYPE)vCurTab.MoneyType));

        int nStage = GetStage();

        if(vCurTab.StrId == -1)
        {
            m_Des.gameObject.SetActive(false);
        }
        else
        {
            m_Des.text = StrDictionary.GetClientDictionaryString(vCurTab.StrId);
        }
        

        switch (nStage)
        {
            case (int)EStageType.Type_CanOpen:
                {
                    m_CanOpen.SetActive(true);
                    m_Opened.SetActive(false);
                    m_NoOpen.SetActive(false);
                    m_Miss.SetActive(false);
                    break;
                }

            case (int)EStageType.Type_Miss:
                {
                    m_CanOpen.SetActive(false);
                    m_Opened.SetActive(false);
                    m_NoOpen.SetActive(false);
                    m_Miss.SetActive(true);
                    break;
                }

            case (int)EStageType.Type_NoOpen:
                {
                    // A NoOpen row with ID 0 shows the claim node instead. This happens only when
                    // d is 30 or more, including a missing start date. Clicking it then fails the
                    // CanOpen check in OnClickOpen and leads to the confirm box.
                    if (vTab.ID == 0)
                    {
                        m_CanOpen.SetActive(true);
                        m_NoOpen.SetActive(false);
                    }
                    else
                    {
                        m_CanOpen.SetActive(false);
                        m_NoOpen.SetActive(true);
                    }
                    
                    m_Opened.SetActive(false);
                    m_Miss.SetActive(false);
                    break;
                }

            case (int)EStageType.Type_Opened:
                {
                    m_CanOpen.SetActive(false);
                    m_Opened.SetActive(true);
                    m_NoOpen.SetActive(false);
                    m_Miss.SetActive(false);
                    break;
                }

            default: break;
        }
        // Every row shows the same bound currency item, using the display flags computed in Awake.
        CItem vItem = new CItem();
        vItem.ItemId = BindYuanBaoItemId;
        m_ItemCtrl.ChangeItem(vItem, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

    }

    /// <summary>
    /// 阶段
    /// </summary>
    /// <returns></returns>
    public int GetStage()
    {

        // Same rules and date decoding as YueKaPanel.GetStage, but the outer window is d below 30,
        // so the inner d <= 30 test always holds and day 30 returns NoOpen. Example: start 15
        // March, now 18 March, so d = 3. Unclaimed ID 4 is CanOpen, ID 1 is Miss, ID 6 is NoOpen,
        // and any ID with its YueKaStage bit set is Opened.
        int startTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMissionDataId_YueKaStartTime);
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);

        DateTime initTime = new DateTime(1, 1, 1);
        if (startTime != 0)
        {
            initTime = new DateTime(startTime / 10000 + 2000, startTime / 100 % 100, startTime % 100);
        }

        if ((int)(now - initTime).TotalDays < 30)
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.YueKaStage, vCurTab.ID))
            {
                int day = (int)(now - initTime).TotalDays;
                if (day >= (vCurTab.ID - 1))
                {
                    if ((int)(now - initTime).TotalDays <= 30)
                    {
                        if (vCurTab.ID == 0 && !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.YueKaStage, vCurTab.ID))
                        {
                            return (int)EStageType.Type_CanOpen;
                        }
                        else if (vCurTab.ID != 0 && !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.YueKaStage, vCurTab.ID))
                        {
                            if ((int)(now - initTime).TotalDays == (vCurTab.ID - 1))
                            {
                                return (int)EStageType.Type_CanOpen;
                            }
                        }
                        return (int)EStageType.Type_Miss;
                    }
                }

                return (int)EStageType.Type_NoOpen;
            }
            return (int)EStageType.Type_Opened;
        }
        else
        {
            return (int)EStageType.Type_NoOpen;
        }

    }


    /// <summary>
    /// 点击打开
    /// </summary>
    /// <param name="vObj"></param>
    public void OnClickOpen(GameObject vObj)
    {
        // The stage is rechecked at click time, so a row drawn earlier as CanOpen sends AskType 2
        // with nTimes set to the row ID only if it still qualifies. Any other state, such as the
        // ID 0 case above, asks for confirmation and then sends AskType 1 through OnClickOk.
        if (GetStage() == (int)EStageType.Type_CanOpen)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.TABBTN);
            CG_YueKa_Ask vMsg = new CG_YueKa_Ask();
            vMsg.AskType = 2;
            vMsg.nTimes = vCurTab.ID;
            NetworkSystem.Instance.SendMessage(vMsg);
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.BUTTON_UI);
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString((int)ETipStrID.PlayerShopBuy_str), null, new MessageBoxLogic.OnOKClickParam(OnClickOk), null);
        }

    }

    private void OnClickOk(System.Object param)
    {
        CG_YueKa_Ask vMsg = new CG_YueKa_Ask();
        vMsg.AskType = 1;
        NetworkSystem.Instance.SendMessage(vMsg);
    }

    /// <summary>
    /// 未开启
    /// </summary>
    /// <param name="vObj"></param>
    public void OnClickNoOpen(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.TABBTN);
        int startTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMissionDataId_YueKaStartTime);
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);

        DateTime initTime = new DateTime(1, 1, 1);
        if (startTime != 0)
        {
            initTime = new DateTime(startTime / 10000 + 2000, startTime / 100 % 100, startTime % 100);
        }

        // If d is above 30, the missed tip is shown. Otherwise the tip gets ID - d - 1, the days
        // until the row opens. With ID 5 and d = 2 that is 2, which matches GetStage opening ID 5
        // at d = 4.
        if ((int)(now - initTime).TotalDays > 30)
        {
            MessageTipManager.ShowTips((int)ETipStrID.YUEKA_MISS);
        }
        else
        {
            MessageTipManager.ShowTips((int)ETipStrID.YUEKA_HAS_LEFT, vCurTab.ID - (int)(now - initTime).TotalDays - 1);
        }

    }

}
