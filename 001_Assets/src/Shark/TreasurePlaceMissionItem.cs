/*
 * Shows one row of the task list: its icon, name, progress as "current/limit" for the current
 * layer, descriptions with the point value, and either a go button or a done mark. Rows are filled
 * by InitItem, which can run before Awake, so both call the once-only InitAttr. The go button
 * sends the player to the matching screen: an activity board jump when the row has an activity id,
 * otherwise a screen chosen by the row ID, each gated by an optional function-open bit.
 */
using Common.DataStruct.UserCache;
using Games.Item;
using Shark;
using System;
using System.Text;
using UnityEngine;

public class TreasurePlaceMissionItem : ComponentBase
{
    /// <summary>
    /// Last data passed to InitItem, exposed through MissionData so the parent can re-sort rows. It
    /// is null until the first InitItem call.
    /// </summary>
    private FB_SYHCangBaoMission m_Data;

    private UIItemCtrl m_MissionCtrl;
    private UILabel m_MissionName;
    private UILabel m_MissionLimit;
    private UILabel m_MissionDesc;
    private UILabel m_MissionDesc2;
    private UIButton m_GoBtn;
    private GameObject m_DoneBtn;

    private AttributeList list;

    private ServerConfig m_ServerConfig
    {
        get { return GameManager.gameManager.ServerCfg; }
    }

    public FB_SYHCangBaoMission MissionData
    {
        get
        {
            return m_Data;
        }
    }

    private void InitAttr()
    {
        // The null check on list makes setup run only once, so the click handler is not added a
        // second time when both Awake and InitItem call this.
        if (list != null)
        {
            return;
        }

        list = this.GetAttrList();

        m_MissionCtrl = this.CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[0]);
        m_DoneBtn = list.m_lstGameObj[1];

        m_MissionName = list.m_lstLabel[0];
        m_MissionLimit = list.m_lstLabel[1];
        m_MissionDesc = list.m_lstLabel[2];
        m_MissionDesc2 = list.m_lstLabel[3];

        m_GoBtn = list.m_lstUIButton[0];
        m_GoBtn.onClick.Add(new EventDelegate(GoBtnOnClick));
    }

    public override void Awake()
    {
        InitAttr();
    }


    public void InitItem(FB_SYHCangBaoMission vData)
    {
        InitAttr();

        m_Data = vData;

        int currentLayer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)88);

        CItem item1 = new CItem();
        item1.ItemId = vData.ShowItemId;
        m_MissionCtrl.ChangeItem(item1);

        m_MissionName.text = m_Data.ActivityName;

        int currentValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_Data.MDId);
        // The limit is taken for the current layer. A value of 3 with a limit of 5 on that layer
        // displays "3/5".
        int TotalValue = m_Data.GetCountLimitList(currentLayer);

        StringBuilder s = MyStrBuilder.Get();
        s.Append(currentValue);
        s.Append("/");
        s.Append(TotalValue);
        String tempStr = s.ToString();
        // The pooled builder is returned only after ToString, so the text is copied out before the
        // builder can be reused.
        MyStrBuilder.Recycle(s);
        m_MissionLimit.text = tempStr;

        String tempStr0 = StrDictionary.GetClientDictionaryString(m_Data.DicId, m_Data.Score);
        m_MissionDesc.text = tempStr0;
        m_MissionDesc2.text = m_Data.Score + StrDictionary.GetClientDictionaryString(1662061);

        // The done mark can appear only on layer 3, measured against the limit at index 3. On
        // layers 0 to 2 the go button is always shown.
        if (currentLayer == 3)
        {
            if (currentValue * m_Data.Score >= m_Data.GetCountLimitList(3) * m_Data.Score)
            {
                m_GoBtn.gameObject.SetActive(false);
                m_DoneBtn.SetActive(true);
            }
            else
            {
                m_GoBtn.gameObject.SetActive(true);
                m_DoneBtn.SetActive(false);
            }
        }
        else
        {
            m_GoBtn.gameObject.SetActive(true);
            m_DoneBtn.SetActive(false);
        }
    }

    public void UpdateItem()
    {
        if (m_Data != null)
        {
            // Re-reads the current progress by filling the row again with its stored data. It does
            // nothing if InitItem was never called.
            InitItem(m_Data);
        }
    }

    //去完成
    public void GoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_Data != null)
        {
            if (m_Data.ActivityId > 0)
            {
                if (!CheckFunctionOpen()) return;
                if (FB_ActivityBaseProvider.Instance.GetDataById(m_Data.ActivityId) != null)
                {
                    // The activity board opens first, and the callback then fires a jump event.
                    // Welfare-hall activities jump to the hall entry instead of their own id.
                    UIManager.ShowUI(UIInfo.ActivityBoardUI, (bSync, vParam) =>
                    {
                        //根据当前活动Id从福利大厅活动界面进入福利大厅界面
                        if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.IsFuLiDaTingActivity(m_Data.ActivityId))
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, (int)Common.AllEnum.ACTIVITY.WELFARE_HALL);
                        }
                        else
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, m_Data.ActivityId);
                        }

                    });
                }
            }
            else
            {
                // Without an activity id the row ID picks the action. IDs 2 and 4 open the row's
                // UI, 3 needs group-buy phase 101 or higher, 5 and 9 open the world boss screen
                // with types 1 and 4, and 7 opens UI 49 after caching. Other IDs do nothing.
                switch (m_Data.ID)
                {
                    case 1:
                        break;
                    case 2:
                        OpenUIOnClick(); break;
                    case 3:
                        int TuanGouLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.E_MD_BIGGROUPBUYPHASE);
                        if (TuanGouLevel >= 101)
                        {
                            UIManager.ShowUI(UIInfo.ActivityGroupBuyFightingUI, (bSync, vParam) =>
                            {
                                UIManager.AddCacheUIInfo(4);
                            });
                        }
                        else
                        {
                            MessageTipManager.ShowTips(1662062);
                        }
                        break;
                    case 4:
                        OpenUIOnClick(); break;
                    case 5:
                        WorldBossBtnClick(1); break;
                    case 6:
                        break;
                    case 7:
                        if (!CheckFunctionOpen()) return;
                        UIManager.AddCacheUIInfoToUI(49, -1);
                        UIManager.ShowUI(49);
                        break;
                    case 8:
                        break;
                    case 9:
                        WorldBossBtnClick(4); break;
                    case 10:
                        break;
                    case 11:
                        break;
                }
            }
        }
    }
    private void WorldBossBtnClick(int Type)
    {
        if (!CheckFunctionOpen()) return;
        // Opens the row's UI with the world boss item callback and Type as its parameter, after
        // the function-open check.
        UIManager.ShowUI(m_Data.UIID, WorldBossUILogic.OnItemBtnClick, Type);
    }

    private void OpenUIOnClick()
    {
        if (!CheckFunctionOpen()) return;
        UIManager.ShowUI(m_Data.UIID);
    }

    private bool CheckFunctionOpen()
    {
        // A FuntionOpenID of -1 means the row has no gate. Otherwise the player's function-open
        // bit decides, and a locked function shows its tip when the function row exists.
        if (m_Data.FuntionOpenID != -1)
        {
            bool isIsOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, m_Data.FuntionOpenID);
            if (!isIsOpen)
            {
                FB_FunctionBase tmpFB = FB_FunctionBaseProvider.Instance.GetDataById(m_Data.FuntionOpenID);
                if (tmpFB != null)
                {
                    MessageTipManager.ShowTips(tmpFB.LockedTipsID);
                }
            }
            return isIsOpen;
        }
        return true;
    }
}
