/*
 * Runs a gacha-style draw panel: a countdown to a server-configured end time, a progress slider,
 * big and normal prize grids read from the FB_SYHNiuDanJi row chosen by mission data, and a list
 * of draw records sent by the server. Awake wires the UI, then OnEnable asks the server for state
 * and subscribes to two events, and Start/OnShow loads the data row and fills the view. Each draw
 * goes out as a CG_NiuDanJi_Ask, and its result comes back through Event_NiuDanJi into
 * UpdateNiuDanInfo. In auto mode that handler schedules the next request through the Wait
 * coroutine, so the m_IsAuto flag is the shared state every button and handler checks.
 */
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine;
using Shark;
using static MessageBoxLogic;
using Games.Item;
using Games.FakeObject;
using Games.GlobeDefine;

public class NiuDanJiPanel : ComponentBase
{
    /// <summary>
    /// Values index btnLst directly, so their order must match the button order in the attribute
    /// list.
    /// </summary>
    private enum Btn
    {
        Close = 0,
        Niu = 1,
        Auto = 2,
        CancelAuto = 3,
        Skip = 4,
        Close1 = 5,
    }

    /// <summary>
    /// Number of leading entries in the data row treated as big prizes; 5 unless the client config
    /// row overrides it in InitVariables.
    /// </summary>
    private int m_BigAwardCount = 5;
    private UILabel m_Time;
    private Animator m_BallAnim;
    private GameObject m_BallShow;
    private UISprite m_BallSp;
    private TweenAlpha m_Alpha;
    private TweenScale m_Scale;
    private UISlider m_Slider;
    private UILabel m_Num;
    private UILabel m_Tip;
    private GameObject m_Skip;
    private UILabel m_Count;
    private GameObject m_Item;
    private UIScrollView m_BigSV;
    private UIGrid m_BigGrid;
    private UIScrollView m_NormalSV;
    private UIGrid m_NormalGrid;
    private UIScrollView m_RecordSV;
    private UITable m_RecordTable;
    private GameObject m_Record;
    private UIButton m_AutoBtn;
    private UIButton m_CancelAutoBtn;

    /// <summary>
    /// Re-read from GameManager on every access rather than cached.
    /// </summary>
    private MissionContainer m_Missions => GameManager.gameManager.MissionManager.Missions;
    private FB_SYHNiuDanJi m_Data;
    /// <summary>
    /// Seconds component last written to the time label; -1 differs from any non-negative value, so
    /// the first Update writes the label.
    /// </summary>
    private int m_LastSecond;
    private FakeObject m_FakeObj;
    private int m_BitNum;
    private GameObject m_ItemRoot01;
    //是否是自动扭蛋
    bool m_IsAuto;

    void InitVariables()
    {
        m_Data = null;
        m_LastSecond = -1;
        m_FakeObj = new FakeObject();
        // Passed to every UIItemCtrl.ChangeItem call when the prize grids are filled.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemTypeIndex.Index_Lucky);
        m_ItemRoot01 = UIManager.CreateEmptyNode(gameObject);
        m_IsAuto = false;

        FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById((int)EFB_ClientConfig.CLIENT_CONFIG_NIUDAN_BIGAWARD_COUNT);
        if (config != null)
        {
            m_BigAwardCount = config.Param;
        }
        // Frame-based timer, so Update (and therefore SetTimeInfo) runs every frame.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Binds fixed indices of the prefab's attribute lists to fields; goLst[3] carries the ball
    /// sprite plus both tweens, and templates m_Item and m_Record start hidden.
    /// </summary>
    private void InitInspector()
    {
        var attr = GetAttrList();
        List<GameObject> goLst = attr.m_lstGameObj;
        List<UILabel> labelLst = attr.m_lstLabel;
        List<UIButton> btnLst = attr.m_lstUIButton;

        m_Time = goLst[0].GetComponent<UILabel>();
        m_BallAnim = goLst[1].GetComponent<Animator>();
        m_BallAnim.Play("EasterEggsShow2", 0, 0);
        m_BallShow = goLst[2];
        m_BallSp = goLst[3].GetComponent<UISprite>();
        m_Alpha = goLst[3].GetComponent<TweenAlpha>();
        m_Scale = goLst[3].GetComponent<TweenScale>();
        // When the scale tween ends, TweenOver hides the ball, so the scale duration sets how long
        // each ball stays visible.
        m_Scale.SetOnFinished(TweenOver);
        m_BallShow.SetActive(false);
        m_Slider = goLst[4].GetComponent<UISlider>();
        m_Num = goLst[5].GetComponent<UILabel>();
        m_Tip = goLst[6].GetComponent<UILabel>();
        UIManager.SetLabel(m_Tip, StrDictionary.GetClientDictionaryString(42000002));
        m_Skip = goLst[7];
        m_Count = goLst[8].GetComponent<UILabel>();
        m_Item = goLst[9];
        m_Item.SetActive(false);
        m_BigSV = goLst[10].GetComponent<UIScrollView>();
        m_BigGrid = goLst[11].GetComponent<UIGrid>();
        m_NormalSV = goLst[12].GetComponent<UIScrollView>();
        m_NormalGrid = goLst[13].GetComponent<UIGrid>();
        m_RecordSV = goLst[14].GetComponent<UIScrollView>();
        m_RecordTable = goLst[15].GetComponent<UITable>();
        m_Record = goLst[16];
        m_Record.SetActive(false);
        btnLst[(int)Btn.Close].onClick.Add(new EventDelegate(OnCloseBtnClick));
        btnLst[(int)Btn.Niu].onClick.Add(new EventDelegate(OnNiuBtnClick));
        m_AutoBtn = btnLst[(int)Btn.Auto];
        m_AutoBtn.onClick.Add(new EventDelegate(OnAutoBtnClick));
        m_CancelAutoBtn = btnLst[(int)Btn.CancelAuto];
        m_CancelAutoBtn.onClick.Add(new EventDelegate(OnCancelAutoBtnClick));
        btnLst[(int)Btn.Skip].onClick.Add(new EventDelegate(OnSkipBtnClick));
        // Close1 runs the cancel-auto handler but starts hidden.
        btnLst[(int)Btn.Close1].onClick.Add(new EventDelegate(OnCancelAutoBtnClick));
        btnLst[(int)Btn.Close1].gameObject.SetActive(false);
    }

    /// <summary>
    /// The lifecycle methods are called by hand in this order; InitInspector must run before
    /// OnEnable and Start because the handlers they trigger use the bound fields and m_Data.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        OnEnable();
        Start();
    }

    private void Start()
    {
        OnShow();
    }

    public override void OnEnable()
    {
        GetMsg();
        // Results of draws arrive as a List<int> on this event, and record lists arrive on the
        // next one; both are removed again in OnDisable.
        CEventManager.Instance.RegisterEvent<List<int>>(EEventType.Event_NiuDanJi, UpdateNiuDanInfo);
        CEventManager.Instance.RegisterEvent<List<SMDRewardDrop>>(EEventType.Event_OpenNiuDanJi, UpdateRecordInfo);
    }

    public override void Update()
    {
        SetTimeInfo();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<int>>(EEventType.Event_NiuDanJi, UpdateNiuDanInfo);
        CEventManager.Instance.UnRegisterEvent<List<SMDRewardDrop>>(EEventType.Event_OpenNiuDanJi, UpdateRecordInfo);

    }

    void Dispose()
    {

    }
    /// <summary>
    /// Calls OnDisable so the event subscriptions are dropped when the panel is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        Dispose();
        OnDisable();
    }

    public void OnShow()
    {
        // The mission data value is the row id; if no row exists, nothing is filled and m_Data
        // stays null.
        int missionId = m_Missions.GetMissionDataById(EMissionDataId.MDI_SYH_NIUDANJI_ID);
        m_Data = FB_SYHNiuDanJiProvider.Instance.GetDataById(missionId);
        if (m_Data == null)
        {
            LogModule.ErrorLog(("m_Data is  null   "+ missionId));
            return;
        }
        LogModule.DebugLog(missionId + "==========SYHNiuDanJi======ID=======" + m_Data.ID);
        // Asks for the record list, which comes back through Event_OpenNiuDanJi into
        // UpdateRecordInfo.
        SendRecordAskMsg();
        SetLeftInfo();
        SetRightInfo();
    }

    public void OnHide()
    {
    }

    private void SendRecordAskMsg()
    {
        CG_OpenNiuDanJi_Ask netMsg = new CG_OpenNiuDanJi_Ask();
        NetworkSystem.Instance.SendMessage(netMsg);
    }

    private void SetLeftInfo()
    {
        SetSliderInfo();
        SetButtonInfo();
    }

    private void SetTimeInfo()
    {
        // Builds the current server time from CurServerTime taken as milliseconds counted from
        // DateTime.MinValue, then subtracts it from the end time.
        TimeSpan timeEnd = GameManager.gameManager.ServerCfg.NiuDanJiEndTime - new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // Rebuilds the label only when the seconds component changes, about once a second, and
        // stops once the seconds component drops to -2 or lower after the end time passes.
        if (m_LastSecond != timeEnd.Seconds && timeEnd.Seconds > -2)
        {
            StringBuilder states = MyStrBuilder.Get();
            // Shows only the two largest non-zero units plus the next one; for example, 1 day 3 h
            // 5 min 20 s gives 1 day, 3 hours and 5 minutes, with no seconds.
            if (timeEnd.Days > 0)
            {
                states.Append(timeEnd.Days);
                states.Append(Utils.Day);
                states.Append(timeEnd.Hours);
                states.Append(Utils.Hour);
                states.Append(timeEnd.Minutes);
                states.Append(Utils.Minute);
            }
            else if (timeEnd.Hours > 0)
            {
                states.Append(timeEnd.Hours);
                states.Append(Utils.Hour);
                states.Append(timeEnd.Minutes);
                states.Append(Utils.Minute);
                states.Append(timeEnd.Seconds);
                states.Append(Utils.Second);
            }
            else if (timeEnd.Minutes > 0)
            {
                states.Append(timeEnd.Minutes);
                states.Append(Utils.Minute);
                states.Append(timeEnd.Seconds);
                states.Append(Utils.Second);
            }
            else if (timeEnd.Seconds >= 0)
            {
                states.Append(timeEnd.Seconds);
                states.Append(Utils.Second);
            }
            else if (timeEnd.Seconds == -1)
            {
                // At a seconds component of exactly -1, just past the end, a dictionary text
                // replaces the count.
                states.Append(StrDictionary.GetClientDictionaryString(34615));
            }
            string time = states.ToString();
            MyStrBuilder.Recycle(states);
            // The formatted duration is inserted into dictionary string 30212008.
            m_Time.text = StrDictionary.GetClientDictionaryString(30212008, time);
            m_LastSecond = timeEnd.Seconds;
        }
    }

    /// <summary>
    /// Restarts the ball animation and both tweens from the start; auto mode uses durations ten
    /// times shorter, so each ball clears before the next result.
    /// </summary>
    private void SetBallAnim(bool isAuto)
    {
        m_BallAnim.Play("EasterEggsShow2", 0, 0);
        m_BallShow.SetActive(true);
        int value = RandomHelper.Instance.Range(1, 5);
        // The sprite name comes from the random value; for example, 3 gives "Ball_03".
        UIManager.SetSprite(m_BallSp, "Ball_0" + value);
        if (isAuto)
        {
            m_Alpha.duration = 0.05f;
            m_Scale.duration = 0.1f;
        }
        else
        {
            m_Alpha.duration = 0.5f;
            m_Scale.duration = 1f;
        }
        m_Alpha.ResetToBeginning();
        m_Alpha.PlayForward();
        m_Scale.ResetToBeginning();
        m_Scale.PlayForward();
    }

    void TweenOver()
    {
        m_BallShow.SetActive(false);
    }

    /// <summary>
    /// For example, 3 draws of a MaxTime of 10 set the slider to 0.3 and the label to "3/10".
    /// </summary>
    private void SetSliderInfo()
    {
        int max = m_Data.MaxTime;
        int curNum = m_Missions.GetMissionDataById(EMissionDataId.MDI_SYH_NIUDANJI_NUM);
        float shijie = (float)curNum / (float)max;
        m_Slider.value = shijie;
        UIManager.SetLabel(m_Num, curNum + "/" + max);
    }

    /// <summary>
    /// Returns early without touching the buttons if the cost config row is missing.
    /// </summary>
    private void SetButtonInfo()
    {
        FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById((int)EFB_ClientConfig.CLIENT_CONFIG_ID_NIUDAN_COST);
        if (config == null)
        {
            return;
        }
        UIManager.SetLabel(m_Count, config.Param.ToString());
        m_AutoBtn.gameObject.SetActive(!m_IsAuto);
        m_CancelAutoBtn.gameObject.SetActive(m_IsAuto);
        // The skip marker mirrors the stored preference that OnSkipBtnClick toggles.
        m_Skip.SetActive(PlayerPreferenceData.SkipNiuDanAnim);
    }
    
    private void SetRightInfo()
    {
        SetBigAndNormalInfo();
    }

    /// <summary>
    /// Reuses existing grid children by position and instantiates m_Item only when the grid has too
    /// few; entries with a negative item id are skipped.
    /// </summary>
    private void SetBigAndNormalInfo()
    {
        for (int i = 0; i < m_BigAwardCount; i++)
        {
            if (m_Data.GetItemIdList(i) >= 0)
            {
                GameObject go = null;
                // Big-grid children are addressed by the data index i, so a skipped entry leaves
                // that child as it was, while the normal grid packs entries with normalIndex.
                if (i < m_BigGrid.transform.childCount)
                {
                    go = m_BigGrid.transform.GetChild(i).gameObject;
                }
                if(go == null)
                {
                    go = GameObject.Instantiate(m_Item, m_BigGrid.transform) as GameObject;
                }
                go.SetActive(true);
                CItem item = new CItem();
                item.ItemId = m_Data.GetItemIdList(i);
                item.ItemCount = m_Data.GetItemNumList(i);
                UIItemCtrl itemCtrlBig = CheckAndAddComp<UIItemCtrl>(go);
                itemCtrlBig.gameObject.SetActive(true);
                itemCtrlBig.ChangeItem(item, m_BitNum);
                itemCtrlBig.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        m_BigGrid.Reposition();
        int normalIndex = 0;
        // Normal prizes are read from index 5 onward, a fixed start independent of
        // m_BigAwardCount.
        for (int i = 5; i < m_Data.ItemIdListLength; i++)
        {
            if (m_Data.GetItemIdList(i) >= 0)
            {
                GameObject go = null;
                if (normalIndex < m_NormalGrid.transform.childCount)
                {
                    go = m_NormalGrid.transform.GetChild(normalIndex).gameObject;
                }
                if (go == null)
                {
                    go = GameObject.Instantiate(m_Item, m_NormalGrid.transform) as GameObject;
                }
                CItem item = new CItem();
                item.ItemId = m_Data.GetItemIdList(i);
                item.ItemCount = m_Data.GetItemNumList(i);
                UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(go);
                itemCtrl.gameObject.SetActive(true);
                itemCtrl.ChangeItem(item, m_BitNum);
                itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                normalIndex++;
            }
        }
        m_NormalGrid.Reposition();
    }


    /// <summary>检测是否有大奖，有，停止自动，否，继续自动</summary>
    private void CheckBigItem(List<int> vList)
    {
        // Only ids above zero count here (the grid accepts zero), and the first big prize found in
        // the result list ends auto mode and refreshes the records. The buttons are switched back
        // later by UpdateNiuDanInfo's non-auto branch.
        for (int i = 0; i < m_BigAwardCount; i++)
        {
            if (m_Data.GetItemIdList(i) > 0 && vList.Contains(m_Data.GetItemIdList(i)))
            {
                m_IsAuto = false;
                SendRecordAskMsg();
                return;
            }
        }
    }

    /// <summary>等待片刻后继续自动扭蛋</summary>
    System.Collections.IEnumerator Wait()
    {
        //如果跳过动画，立即继续，否则等待0.1秒后再继续
        if (PlayerPreferenceData.SkipNiuDanAnim)
        {
            // Even a zero-second wait suspends the coroutine, so the next request is still sent
            // from a later frame.
            yield return new WaitForSeconds(0f);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
        }

        // Rechecks the flag after the delay, so a cancel or a big prize during the wait stops the
        // chain; a failed money check also ends auto mode and restores the buttons.
        if (m_IsAuto)
        {
            if (!CheckMoneyEnough())
            {
                m_IsAuto = false;
                m_AutoBtn.gameObject.SetActive(!m_IsAuto);
                m_CancelAutoBtn.gameObject.SetActive(m_IsAuto);
                yield break;
            }
            SendNiuDanJiAskMsg();
        }
    }

    /// <summary>
    /// Handles each draw result. CheckBigItem runs before the branch, so a big prize in an auto
    /// chain falls into the else path, which plays the slow ball and shows the Auto button again.
    /// </summary>
    private void UpdateNiuDanInfo(List<int> vList)
    {
        SetSliderInfo();
        CheckBigItem(vList);
        if (m_IsAuto)
        {
            if (!PlayerPreferenceData.SkipNiuDanAnim)
            {
                SetBallAnim(true);
            }
            // Each result schedules at most one next request, so auto mode is a chain of request,
            // result, wait and request.
            AddAndProcessCoroutine(Wait());
        }
        else
        {
            if (!PlayerPreferenceData.SkipNiuDanAnim)
            {
                SetBallAnim(false);
            }
            m_AutoBtn.gameObject.SetActive(!m_IsAuto);
            m_CancelAutoBtn.gameObject.SetActive(m_IsAuto);
        }
    }

    private void UpdateRecordInfo(List<SMDRewardDrop> vData)
    {
        // Hides the old rows, then takes one row per record from the same table, node and m_Record
        // template.
        NGUITools.HideChildren(m_RecordTable.gameObject, m_ItemRoot01);
        for (int i = 0; i < vData.Count; i++)
        {
            StringBuilder awards = MyStrBuilder.Get();
            GameObject recordSP = NGUITools.GetChild(m_RecordTable.gameObject, m_ItemRoot01, m_Record);
            
            // Items without an FB_CommonItem entry are dropped, and entries are joined with no
            // separator; for example, items A×2 and B×1 give "A*2B*1".
            for (int j = 0; j < vData[i].ItemIdList.Count; j++)
            {
                FB_CommonItem fb = FB_CommonItemProvider.Instance.GetDataById(vData[i].ItemIdList[j]);
                if (fb != null)
                {
                    awards.Append(fb.Name);
                    awards.Append("*");
                    awards.Append(vData[i].ItemCountList[j]);
                }
            }
            string award = awards.ToString();
            MyStrBuilder.Recycle(awards);
            // The player name and the award text fill dictionary string 42000005.
            recordSP.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(42000005, vData[i].PlayerName, award);
        }
        m_RecordTable.Reposition();
        m_RecordSV.ResetPosition();
    }
    
    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI((int)EUIID.UI_NiuDanJi);
    }

    void OnNiuBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ECommonSoundID.ECommonSound_MessageBoxOk, 1f);
        if (!CheckMoneyEnough())
        {
            return ;
        }
        // While auto mode runs, a manual draw only shows tip 42000006, so no second request chain
        // starts.
        if (m_IsAuto)
        {
            MessageTipManager.ShowTips(42000006);
        }
        else
        {
            SendNiuDanJiAskMsg();
        }
    }
    /// <summary>
    /// 检测是否有足够的扭蛋机币
    /// 如果不够，打开充值优惠界面
    /// </summary>
    bool CheckMoneyEnough()
    {
        // A missing cost config also counts as not enough.
        FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById((int)EFB_ClientConfig.CLIENT_CONFIG_ID_NIUDAN_COST);
        if (config == null)
        {
            return false;
        }
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)EMoneyType.NiuDanJi) < config.Param)
        {
            // Opens the shop panel as a side effect whenever the balance is below the cost.
            UIManager.ShowUI((int)EUIID.UI_GamCoinShop);
            return false;
        }
        return true;
    }

    void GetMsg()
    { 
        CG_NiuDanJi_Ask netMsg = new CG_NiuDanJi_Ask();
        // RequestType -1 is sent on every enable, and SendNiuDanJiAskMsg sends 1 for each draw.
        netMsg.RequestType = -1;
        NetworkSystem.Instance.SendMessage(netMsg);
    }

    private void SendNiuDanJiAskMsg()
    {
        CG_NiuDanJi_Ask netMsg = new CG_NiuDanJi_Ask();
        netMsg.RequestType = 1;
        NetworkSystem.Instance.SendMessage(netMsg);
    }


    void OnAutoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ECommonSoundID.ECommonSound_MessageBoxOk, 1f);
        if (!CheckMoneyEnough())
        {
            return;
        }
        // Auto mode starts only after the player confirms this box; the money is checked before
        // the box, not again in OnClickOk.
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(42000004), null, OnClickOk);
    }

    void OnClickOk(object param)
    {
        m_IsAuto = true;
        m_AutoBtn.gameObject.SetActive(!m_IsAuto);
        m_CancelAutoBtn.gameObject.SetActive(m_IsAuto);
        // Sends the first request of the auto chain; the later ones come from Wait.
        SendNiuDanJiAskMsg();
    }
    
    void OnCancelAutoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ECommonSoundID.ECommonSound_MessageBoxOk, 1f);
        // When auto mode is off, this handler (also bound to Close1) just hides the ball.
        if (m_IsAuto)
        {
            m_IsAuto = false;
        }
        else
        {
            TweenOver();
        }
        m_AutoBtn.gameObject.SetActive(!m_IsAuto);
        m_CancelAutoBtn.gameObject.SetActive(m_IsAuto);
    }
    
    void OnSkipBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ECommonSoundID.ECommonSound_MessageBoxOk, 1f);
        // Flips the stored preference, which UpdateNiuDanInfo and Wait read on every result.
        PlayerPreferenceData.SkipNiuDanAnim= !PlayerPreferenceData.SkipNiuDanAnim;
        m_Skip.SetActive(PlayerPreferenceData.SkipNiuDanAnim);
    }
}
