/*
 * Shows the end-of-match ranking for a round of this mode, using the match result stored in
 * PlayerDataPool. Awake binds the UI, subscribes InitPanel to the end-UI update event and draws
 * once. InitPanel finds the main player's camp, ranks only that camp's players with SortOrderList
 * and fills one grid row per player. On a win or defeat it starts a per-second countdown that ends
 * in ExitCopyScene. On a retreat it shows the watch button instead. ExitCopyScene points the
 * camera back at the main player and asks the server to end the scene.
 */
using Games.GlobeDefine;
using UnityEngine;
using System.Collections.Generic;
using Shark;
using System.Text;

public class ChickenLittleEndRankPanel : ComponentBase
{
    // UIObjs
    GameObject m_win;
    GameObject m_lose;
    GameObject m_out;
    GameObject m_killNumTitle;
    GameObject m_DamageTitle;
    UIGrid m_grid;
    GameObject m_endRankItem;
    UIButton m_guardBtn;
    UIButton m_exitBtn;
    GameObject m_lastClcikGo;
    UIScrollView m_scrollView;

    private int curPlayerIdentity = -1;
    private List<int> m_curPlayerCampOrder = new List<int>();

    private int endCountTimerId;
    private int endCountTime = 10;

    private GameObject itemRoot01;

    /// <summary>
    /// Reads and writes the shared result in PlayerDataPool, so every refresh sees the latest
    /// server data. Its PlayerGuid, PlayerIdentity, PlayerName and stat lists are parallel and
    /// indexed by the same player index.
    /// </summary>
    private GC_ChickenLittlePlayerList EndUIData
    {
        get { return GameManager.gameManager.PlayerDataPool.ChickenLittleEndUIData; }
        set { GameManager.gameManager.PlayerDataPool.ChickenLittleEndUIData = value; }
    }

    /// <summary>
    /// Must run before InitPanel, which uses every field bound here. The list slots are positional,
    /// so the prefab's AttributeList order must match these indices.
    /// </summary>
    private void GetAttr()
    {
        AttributeList attrList = GetAttrList();

        m_win = attrList.m_lstGameObj[0];
        m_lose = attrList.m_lstGameObj[1];
        m_out = attrList.m_lstGameObj[2];
        m_grid = attrList.m_lstGameObj[3].GetComponent<UIGrid>();
        m_endRankItem = attrList.m_lstGameObj[4];
        m_killNumTitle = attrList.m_lstGameObj[5];
        m_DamageTitle = attrList.m_lstGameObj[6];
        m_scrollView = attrList.m_lstGameObj[7].GetComponent<UIScrollView>();

        m_guardBtn = attrList.m_lstUIButton[0];
        m_guardBtn.onClick.Add(new EventDelegate(OnClickGuardBtn));
        m_exitBtn = attrList.m_lstUIButton[1];
        m_exitBtn.onClick.Add(new EventDelegate(OnClickExitBtn));

        // The empty node is created only once, so a second GetAttr call would not add another
        // root.
        if (null == itemRoot01)
        {
            this.itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
    }

    /// <summary>
    /// The order matters: fields are bound, then the event is hooked, then the first draw runs with
    /// the data already in the pool.
    /// </summary>
    public override void Awake()
    {
        GetAttr();
        HandlerOnEnable();
        InitPanel();
    }

    private void HandlerOnEnable()
    {
        // Each server update of the end data redraws the whole panel; the handler is removed again
        // in OnDestroy.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChickenLittleEndUi, InitPanel);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChickenLittleEndUi, InitPanel);
        // Stops a countdown that is still running, so it cannot call ExitCopyScene after the panel
        // is gone.
        CheckAndRemoveTimer(endCountTimerId);
    }

    /// <summary>
    /// If the main player's GUID is not in the list, curPlayerIdentity keeps its previous value,
    /// which is -1 on the first call, and then no player matches.
    /// </summary>
    private void InitPanel()
    {
        for (int i = 0; i < EndUIData.PlayerGuid.Count; ++i)
        {
            if (Singleton<ObjManager>.Instance.MainPlayer.GUID == EndUIData.PlayerGuid[i])
            {
                curPlayerIdentity = EndUIData.PlayerIdentity[i];
                break;
            }
        }
        // Holds player indices, not ranks; it is rebuilt on each call so a refresh never keeps
        // stale entries.
        m_curPlayerCampOrder.Clear();
        for (int i = 0; i < EndUIData.PlayerIdentity.Count; ++i)
        {
            if (EndUIData.PlayerIdentity[i] == curPlayerIdentity)
            {
                m_curPlayerCampOrder.Add(i);
            }
        }
        // The stat column header follows the camp: kills for PokemonTrainer, damage for
        // YouWhoHateMe, and neither for any other value.
        m_killNumTitle.SetActive(curPlayerIdentity == (int)EChickenLittleCampType.PokemonTrainer);
        m_DamageTitle.SetActive(curPlayerIdentity == (int)EChickenLittleCampType.YouWhoHateMe);
        //游戏结束玩家状态
        switch (EndUIData.ChickenMatchStatus)
        {
            // A win or defeat hides the watch button and centres the exit button at x 0; only a
            // retreat keeps the watch button, with exit moved to x 239 beside it.
            case (int)EChickenLittleEndStatus.CurrentIdentityWin:
                m_win.SetActive(true);
                m_lose.SetActive(false);
                m_out.SetActive(false);
                SetTitleIdentity(m_win);

                m_guardBtn.gameObject.SetActive(false);
                m_exitBtn.transform.localPosition = new Vector3(0, -235);
                break;
            case (int)EChickenLittleEndStatus.CurrentIdentityDefeated:
                m_win.SetActive(false);
                m_lose.SetActive(true);
                m_out.SetActive(false);
                SetTitleIdentity(m_lose);

                m_guardBtn.gameObject.SetActive(false);
                m_exitBtn.transform.localPosition = new Vector3(0, -235);
                break;
            case (int)EChickenLittleEndStatus.CurrentIdentityRetreat:
                m_win.SetActive(false);
                m_lose.SetActive(false);
                m_out.SetActive(true);
                SetTitleIdentity(m_out);

                m_guardBtn.gameObject.SetActive(true);
                m_exitBtn.transform.localPosition = new Vector3(239, -235);
                break;
        }
        // After sorting, list position i becomes display rank i+1.
        m_curPlayerCampOrder.Sort((x, y) => SortOrderList(x, y));

        // Rows from an earlier draw are hidden first, and then one row is fetched per camp member
        // using the m_endRankItem template.
        NGUITools.HideChildren(m_grid, itemRoot01);
        for(int i = 0; i < m_curPlayerCampOrder.Count; ++i)
        {
            int index = m_curPlayerCampOrder[i];
            Transform itemTrans = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_endRankItem).transform;
            // 清空选中状态
            Transform t = itemTrans.Find("Select");
            if (null != t) t.gameObject.SetActive(false);
            t = itemTrans.Find("Normal");
            if (null != t) t.gameObject.SetActive(true);
            // 设置数据
            t = itemTrans.Find("Rank");  // 设置排名
            if (null != t)
            {
                UILabel label = t.GetComponent<UILabel>();
                label.text = (i+1).ToString();
            }
            t = itemTrans.Find("Name");  // 设置玩家名字
            if (null != t)
            {
                UILabel label = t.GetComponent<UILabel>();
                label.text = EndUIData.PlayerName[index];
            }
            t = itemTrans.Find("KillNum");  // 设置杀敌数量，伤害数量
            if (null != t)
            {
                // For any other camp value the label keeps whatever text it had before.
                if (curPlayerIdentity == (int)EChickenLittleCampType.PokemonTrainer)
                {
                    UILabel label = t.GetComponent<UILabel>();
                    label.text = EndUIData.PlayerKillNum[index].ToString();
                }
                else if(curPlayerIdentity == (int)EChickenLittleCampType.YouWhoHateMe)
                {
                    t.GetComponent<UILabel>().text = EndUIData.Playerhurt[index].ToString();
                }
            }
            t = itemTrans.Find("LiveTime");  // 设置存活时间
            if (null != t)
            {
                // Formatted as zero-padded minutes and seconds with a full-width colon. For
                // example, 125 gives 2 and 5, shown as 02：05. Minutes are not capped, so 6000
                // shows as 100：00.
                long time = EndUIData.PlayerLiveTime[index];
                long minute = time / 60;
                long second = time % 60;

                StringBuilder str = MyStrBuilder.Get();
                if (minute < 10)
                {
                    str.Append(0);
                }
                str.Append(minute);
                str.Append("：");
                if (second < 10)
                {
                    str.Append(0);
                }
                str.Append(second);
                string strTime = str.ToString();
                MyStrBuilder.Recycle(str);
                t.GetComponent<UILabel>().text = strTime;
            }
            t = itemTrans.Find("Score");  // 设置积分数量
            if (null != t)
            {
                UILabel label = t.GetComponent<UILabel>();
                label.text = EndUIData.PlayerIntegral[index].ToString();
            }
            t = itemTrans.Find("State");
            if (null != t)
            {
                bool isDie = EndUIData.PlayerIsDie[index];
                Transform temp = t.Find("Gaming");
                if (null != t) temp.gameObject.SetActive(!isDie);
                temp = t.Find("Die");
                if (null != t) temp.gameObject.SetActive(isDie);
            }

            if (EndUIData.PlayerGuid[index] == Singleton<ObjManager>.Instance.MainPlayer.GUID)
            {
                SetPlayerInfoSlectState(itemTrans.gameObject, true);
            }
            else
            {
                SetPlayerInfoSlectState(itemTrans.gameObject, false);
            }
        }

        // Runs after all rows are filled, so the scroll view and grid lay out the final set of
        // rows.
        m_scrollView.ResetPosition();
        m_grid.Reposition();
        // A retreated player stays to watch, so only a finished match starts the auto-exit
        // countdown and fires the game-over event.
        if (EndUIData.ChickenMatchStatus != (int)EChickenLittleEndStatus.CurrentIdentityRetreat)
        {
            if (CheckCanCountDown())
            {
                // Any running countdown is removed before a new one is created, so repeated
                // refreshes keep a single timer.
                CheckAndRemoveTimer(endCountTimerId);
                endCountTimerId = CreateAndAddTimer(0, 1, -1, false, EndTimeCountDown);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_ChickenLittleGameOver);
        }
    }

    /// <summary>
    /// Returns true while at least one whole second remains before the activity's EndTime, which is
    /// in milliseconds. The gap is truncated and clamped at 0, so 900 ms left gives 0 and false,
    /// and an EndTime already past also gives false.
    /// </summary>
    private bool CheckCanCountDown()
    {
        int totalSecondsResult = Mathf.Max(0, (int)((GameManager.gameManager.PlayerDataPool.KuaFuActivityData.EndTime-ServerTimeHelper.CurServerTime)/1000));
        int min = (int)(totalSecondsResult / 60);
        int sec = (int)(totalSecondsResult % 60);
        if (min > 0) return true;
        if (sec > 0) return true;
        return false;
    }

    /// <summary>
    /// Each tick counts endCountTime down from 10. The tip is shown at 10 and at 5, 4, 3, 2 and 1.
    /// The tick that finds 0 removes the timer and exits. The counter is not reset by InitPanel, so
    /// a restarted timer carries on from its current value.
    /// </summary>
    private void EndTimeCountDown(object o)
    {
        if (endCountTime > 0)
        {
            if (endCountTime % 5 == 0 || endCountTime < 5) 
            {
                MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8503, endCountTime));
            }
            --endCountTime;
            return;
        }
        RemoveTimer(endCountTimerId);
        ExitCopyScene();
    }

    /// <summary>
    /// Ranks longer live time first, which is why 1 is returned when y lived longer. Ties are
    /// broken by more kills for PokemonTrainer and by more damage for every other camp. For
    /// example, 120 s ranks above 90 s, and at an equal 100 s a player with 5 kills ranks above one
    /// with 3.
    /// </summary>
    public int SortOrderList(int x, int y)
    {
        if (curPlayerIdentity == (int)EChickenLittleCampType.PokemonTrainer)
        {
            if (EndUIData.PlayerLiveTime[x] == EndUIData.PlayerLiveTime[y])
            {
                return EndUIData.PlayerKillNum[y].CompareTo(EndUIData.PlayerKillNum[x]);
            }
            if (EndUIData.PlayerLiveTime[y] > EndUIData.PlayerLiveTime[x]) return 1;
            return -1;
        }
        if (EndUIData.PlayerLiveTime[x] == EndUIData.PlayerLiveTime[y])
        {
            return EndUIData.Playerhurt[y].CompareTo(EndUIData.Playerhurt[x]);
        }
        if (EndUIData.PlayerLiveTime[y] > EndUIData.PlayerLiveTime[x]) return 1;
        return -1;
    }

    /// <summary>
    /// The Chicken and Eagle badges under the result title follow the camp; for any other camp
    /// value both are hidden.
    /// </summary>
    private void SetTitleIdentity(GameObject go)
    {
        Transform t = go.transform.Find("Chicken");
        if (null != t) t.gameObject.SetActive(curPlayerIdentity == (int)EChickenLittleCampType.YouWhoHateMe);
        t = go.transform.Find("Eagle");
        if (null != t) t.gameObject.SetActive(curPlayerIdentity == (int)EChickenLittleCampType.PokemonTrainer);
    }

    private void OnClickGuardBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectsEnum.Sound_Button2);
        // Only sends the request; the panel stays open and does not change itself here.
        CG_ChickenLittleWatchWar req = new CG_ChickenLittleWatchWar();
        NetworkSystem.Instance.SendMessage(req);
    }

    private void OnClickExitBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectsEnum.Sound_Button2);
        ExitCopyScene();
    }

    /// <summary>
    /// Shared by the exit button and the end of the countdown, so it stops the timer itself.
    /// </summary>
    private void ExitCopyScene()
    {
        RemoveTimer(endCountTimerId);
        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            Singleton<ObjManager>.Instance.MainPlayer.CancelAllMoveOpt();
        }
        var target = Singleton<ObjManager>.Instance.MainPlayer;
        if (target != null)
        {
            // The camera goes back to the main player if the guarded target is no longer in the
            // scene, or if the camera is following anything other than the main player.
            if (Singleton<ObjManager>.Instance.FindOtherPlayerInScene(GameManager.gameManager.PlayerDataPool.ChickenLittleCurGuardTargetGuid) == null)
            {
                if (CameraLogic.Instance.IsSetOtherTarget)
                {
                    CameraLogic.Instance.IsSetOtherTarget = false;
                }
                CameraLogic.Instance.SetTarget(target.ObjTransform);
                CameraLogic.Instance.ResetCameraPosition(target.ObjTransform.position, true, 7f);
            }
            else if (CameraLogic.Instance.GetTarget().transform != target.ObjTransform)
            {
                if (CameraLogic.Instance.IsSetOtherTarget)
                {
                    CameraLogic.Instance.IsSetOtherTarget = false;
                }
                CameraLogic.Instance.SetTarget(target.ObjTransform);
                CameraLogic.Instance.ResetCameraPosition(target.ObjTransform.position, true, 7f);
            }
        }
        // Clears the guarded target with -1 before asking the server to end the scene with
        // OptRequest 0.
        GameManager.gameManager.PlayerDataPool.ChickenLittleCurGuardTargetGuid = -1;
        CG_OptOnCSEnd csEndReq = new CG_OptOnCSEnd();
        csEndReq.OptRequest = 0;
        NetworkSystem.Instance.SendMessage(csEndReq);
    }

    /// <summary>
    /// Clicking a different row first deselects the last clicked one. The clicked row's Select
    /// state is then toggled, so a second click on the same row deselects it.
    /// </summary>
    private void OnClickPlayerInfo(GameObject go)
    {
        if (m_lastClcikGo != go)
        {
            SetPlayerInfoSlectState(m_lastClcikGo, false);
            m_lastClcikGo = go;
        }
        Transform t = go.transform.Find("Select");
        if (null != t)
        {
            SetPlayerInfoSlectState(go, !t.gameObject.activeSelf);
        }
    }

    /// <summary>
    /// A null row is ignored, so the first click, when m_lastClcikGo is still null, is handled.
    /// Select and Normal are always set to opposite states.
    /// </summary>
    private void SetPlayerInfoSlectState(GameObject go, bool isSelect)
    {
        if (go == null) return;
        Transform t = go.transform.Find("Select");
        if (null != t) t.gameObject.SetActive(isSelect);
        t = go.transform.Find("Normal");
        if (null != t) t.gameObject.SetActive(!isSelect);
    }
}
