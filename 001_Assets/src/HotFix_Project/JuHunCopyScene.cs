/*
 * Drives one dungeon's entry panel, with a sweep button (Btn2), a single-challenge button (Btn3)
 * and a buy-attempts button. Each daily counter in mission data packs a day stamp (value / 100)
 * and a count (value % 100). Attempts are only counted when their stamp matches the day returned
 * by the refresh check, and bought attempts are only added when their stamp also matches. The
 * count label is redrawn whenever the buy-attempts event fires, from registration in
 * Awake/OnEnable until OnDestroy calls OnDisable to unregister.
 */
using Shark;
using System;
using System.Text;
using UnityEngine;

public class JuHunCopyScene : EnterModelPanelLogic
{
    private int m_CDTime;
    private bool m_bIsCD;
    private bool m_bIsEnougth;
    private bool m_bCanJoin;
    private bool m_IsCD;

	public int LevelLimit { get; set; }

    public override void Awake()
    {
        // The base attributes must be set up before OnEnable registers the refresh handler.
        base.InitAttr();
        // Awake calls OnEnable itself, so the event handler is registered from creation on.
        OnEnable();
    }

    public override void OnEnable()
    {
        //注册刷新界面事件
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, (System.Action)this.UpdateCopyScene);
    }

    public override void OnDisable()
    {
        //注销界面刷新事件
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, (System.Action)this.UpdateCopyScene);
    }

    public override void OnDestroy()
    {
        // Unregistering here ensures the event no longer calls back into a destroyed panel.
        OnDisable();
    }

    /// <summary>
    /// Keeps the base setup, then shows only the second and third buttons and gives them dictionary
    /// captions; the ticket control is hidden whatever bIsNeedMenPiao says.
    /// </summary>
    public override void InitEnterPanel(FB_ActivityBase vData, bool bIsCanBuyCount, bool bIsNeedMenPiao)
    {
        base.InitEnterPanel(vData, bIsCanBuyCount, bIsNeedMenPiao);
        m_MenPiaoCtrl.gameObject.SetActive(false);
        m_Btn1.SetActive(false);
        m_Btn2.SetActive(true);
        m_Btn3.SetActive(true);

        UILabel curLabel = m_Btn2.transform.GetChild(0).GetComponent<UILabel>();
        curLabel.text = StrDictionary.GetClientDictionaryString(185010);

        curLabel = m_Btn3.transform.GetChild(0).GetComponent<UILabel>();
        curLabel.text = StrDictionary.GetClientDictionaryString(185011);
    }

    /// <summary>
    /// Writes "used/allowed" into the count label. For example, with curcounts 12303, buycounts
    /// 12302 and Rounds 5, when the refresh check returns day 123 the label reads "3/7".
    /// </summary>
    private void UpdateCopyScene()
    {
        int curcounts = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buycounts = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int curDay = TimeCheckHelp.CheckRefreshTime(curcounts / 100, ERefreshType.Day);
        // A stale day stamp on the attempt counter means no attempts have been used today, so the
        // used part is shown as 0.
        if (curcounts / 100 != curDay)
        {
            StringBuilder res = MyStrBuilder.Get();
            res.Append("0/");
            // curDay comes from the attempt counter's stamp, so bought attempts are counted only
            // when their stamp matches that same day.
            if (buycounts / 100 != curDay)
            {
                res.Append(m_Data.Rounds);
            }
            else
            {
                res.Append(m_Data.Rounds + (buycounts % 100));
            }
            string str = res.ToString();
            MyStrBuilder.Recycle(res);
            m_CountLimit.text = str;
        }
        else
        {
            if (buycounts / 100 != curDay)
            {
                StringBuilder res = MyStrBuilder.Get();
                res.Append(curcounts % 100);
                res.Append("/");
                res.Append(m_Data.Rounds);
                string str = res.ToString();
                MyStrBuilder.Recycle(res);
                m_CountLimit.text = str;
            }
            else
            {
                StringBuilder res = MyStrBuilder.Get();
                res.Append(curcounts % 100);
                res.Append("/");
                res.Append(m_Data.Rounds + (buycounts % 100));//通关次数+购买增加的次数
                string str = res.ToString();
                MyStrBuilder.Recycle(res);
                m_CountLimit.text = str;
            }
        }
    }

	/// <summary>
	/// Checks run in this order, and the first failure stops the click: current scene, activity and
	/// sweep config, player level, function-open bit, then remaining attempts. If every check
	/// passes, the sweep requirement UI opens and UI 314 closes.
	/// </summary>
	public override void Btn2OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefineManager.EType.SubFunctionbtn);
        base.Btn2OnClick();
        FB_SceneClass SceneClassData = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (SceneClassData == null)
        {
            return;
        }
        // Sweeping is refused inside any COPY_FUBEN-type scene and in scenes 101 and 352.
        if (SceneClassData.Type == (int)Shark.EDungeonType.COPY_FUBEN || SceneClassData.SceneID == 101 || SceneClassData.SceneID == 352)
        {
            MessageTipManager.ShowTips(24018);
            return;
        }
        FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById((int)(Shark.EActivityBaseId.JuHun));
        if (activityBase == null)
        {
            return;
        }
        FB_MopUpBase MopUp = FB_MopUpBaseProvider.Instance.GetDataById(activityBase.MopUpID);
        if (MopUp == null)
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < MopUp.LimitLvl)
        {
            MessageTipManager.ShowTips(24042, new object[] { StrDictionary.GetClientDictionaryString(1671008) });
            return;
        }
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EFuncOpenType.JUHUN_DUNGEON))
        {
            MessageTipManager.ShowTips(24043);
            return;
        }
        int counts = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buycounts = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int curDay = TimeCheckHelp.CheckRefreshTime(counts / 100, ERefreshType.Day);

        // Remaining attempts are only checked when the attempt counter is stamped with the current
        // day. With a stale stamp, no attempts count as used, so the sweep UI opens directly.
        if (counts / 100 == curDay)
        {
            if (buycounts / 100 != curDay)
            {
                // Without bought attempts today, zero remaining means Rounds equals the used
                // count. In that case the buy UI opens instead of the sweep.
                if (m_Data.Rounds - (counts % 100) == 0)
                {
                    UIManager.ShowUI(228, (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
            else
            {
                // With bought attempts today, the allowance becomes Rounds plus the bought count.
                // For example, Rounds 5, 2 bought and 7 used leaves 0 remaining.
                if (m_Data.Rounds + (buycounts % 100) - (counts % 100) == 0)
                {
                    UIManager.ShowUI(228, (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
        }

        // The buy UI and the sweep UI get their data by event once they have loaded, in the
        // callback passed to ShowUI.
        UIManager.ShowUI(326, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent<FB_CopySceneLimit, FB_ActivityBase>(EEventType.Event_InitJuHunMopUpNeedUI, m_CopySceneData, m_Data);
        });
        UIManager.CloseUI(314);
    }

	/// <summary>
	/// Starts a single challenge if JugleGotoCopyScene allows it and attempts remain. When no
	/// attempts remain, it opens the buy UI instead and returns before UI 314 is closed.
	/// </summary>
	public override void Btn3OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefineManager.EType.SubFunctionbtn);
        base.Btn3OnClick();

        if (!JugleGotoCopyScene())
        {
            return;
        }
        // bIs marks that a challenge may start. It is set when the stamp is stale (a new day) or
        // when the remaining count is non-zero.
        bool bIs = false;
        int counts = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buycounts = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int curDay = TimeCheckHelp.CheckRefreshTime(counts / 100, ERefreshType.Day);
        if (counts / 100 != curDay)
        {
            bIs = true;
        }
        else
        {
            if (buycounts / 100 != curDay)
            {
                if (m_Data.Rounds - (counts % 100) != 0)
                {
                    bIs = true;
                }
                else
                {
                    UIManager.ShowUI(228, (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
            else
            {
                if (m_Data.Rounds + (buycounts % 100) - (counts % 100) != 0)
                {
                    bIs = true;
                }
                else
                {
                    UIManager.ShowUI(228, (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
        }
        //一波挑战
        if (bIs)
        {
            // A player in a team is first asked to confirm, and the request then goes through
            // LeaveTeamAndGoCopyScene with the copy scene id. In that case UI 314 stays open.
            if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24033), string.Empty, LeaveTeamAndGoCopyScene, null, m_CopySceneData.Id);
                return;
            }
            else
            {
                Shark.CG_MopUpCopyScene_Ask msg = new Shark.CG_MopUpCopyScene_Ask();
                // Type 1 asks the server for a single challenge rather than a sweep.
                msg.Type = 1;//挑战一次
                msg.CopySceneId = m_CopySceneData.Id;
                Shark.NetworkSystem.Instance.SendMessage(msg);
            }
        }
        UIManager.CloseUI(314);
    }

    /// <summary>
    /// Opens the buy-attempts UI and passes it this panel's copy scene limit data once it has
    /// loaded.
    /// </summary>
    public override void BuyAddCountBtnOnClick()
    {
        base.BuyAddCountBtnOnClick();
		GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefineManager.EType.SubFunctionbtn);
        UIManager.ShowUI(228, (bSync, vParams) =>
        {
            CEventManager.Instance.FireEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
        });
    }
}
