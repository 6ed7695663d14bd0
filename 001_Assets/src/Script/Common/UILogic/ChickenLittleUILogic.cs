/*
 * Drives the main panel of an activity: it shows the remaining join count, the level requirement,
 * the open time window and the description, and keeps two red-point markers current. Awake binds
 * the widgets, registers the red-point refresh events, fills the panel from config and asks the
 * server for data. The daily-mission and mysterious-gift buttons act as mutually exclusive tabs by
 * closing one sub-UI before opening the other, and the match button runs a level check before
 * sending a cross-server match request. On destruction the panel unregisters its events and fires
 * a global red-point check.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.LogicObj;
using Networking;
using Shark;
using Shark.Libs;
using UnityEngine;
using System.Text;

public class ChickenLittleUILogic : ComponentBase
{
    private UILabel m_joinCount;
    private UILabel m_levelLimit;
    private UILabel m_openTime;
    private UILabel m_activityDesc;
    private GameObject m_dailyMissionRedPoint;
    private GameObject m_mysteriousGiftRedPoint;
    
    /// <summary>
    /// Widgets and buttons are bound by fixed list index, so the prefab must provide 2 game
    /// objects, 4 labels and 5 buttons in this order.
    /// </summary>
    private void GetAttr()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGameObjs = attrList.m_lstGameObj;
        m_dailyMissionRedPoint = lstGameObjs[0];
        m_mysteriousGiftRedPoint = lstGameObjs[1];
        
        List<UILabel> lstLabels = attrList.m_lstLabel;
        m_joinCount = lstLabels[0];
        m_levelLimit = lstLabels[1];
        m_openTime = lstLabels[2];
        m_activityDesc = lstLabels[3];
        
        List<UIButton> lstBtns = attrList.m_lstUIButton;
        lstBtns[0].onClick.Add(new EventDelegate(OnDailyMissionTabClick));
        lstBtns[1].onClick.Add(new EventDelegate(OnMysteriousGiftTabClick));
        lstBtns[2].onClick.Add(new EventDelegate(OnHowToPlayTabClcik));
        lstBtns[3].onClick.Add(new EventDelegate(OnPvpBtnClick));
        lstBtns[4].onClick.Add(new EventDelegate(OnClickCloseBtn));
    }
    
    public override void Awake()
    {
        GetAttr();
        HandlerOnEnable();
        InitPanel();
        //请求数据
        CG_OpenChickenLittleUI csMsg = new CG_OpenChickenLittleUI();
        NetworkSystem.Instance.SendMessage(csMsg);
    }

    private void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshChickenLittleDailyMissionRedPoint, RefreshDailyMissionRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshChickenLittleMysteriousGiftRedPoint, RefreshMysteriousGiftRedPoint);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshChickenLittleDailyMissionRedPoint, RefreshDailyMissionRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshChickenLittleMysteriousGiftRedPoint, RefreshMysteriousGiftRedPoint);
        // Fires the global check after unregistering, so other red points re-evaluate without
        // calling back into this destroyed panel.
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint, null);
    }

    private void InitPanel()
    {
        // Every config-driven label is set only when row 1 exists; otherwise only the red points
        // are refreshed.
        FB_ActivityChickenBase activityChickenBase = FB_ActivityChickenBaseProvider.Instance.GetDataById(1);
        if(activityChickenBase != null)
        {
            FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(1350);
            // Modulo binds tighter than subtraction, so the used count is the mission value mod
            // 10: JoinCount 3 with a stored value of 12 gives 3 - 2 = 1 left.
            int toJoinCount = activityChickenBase.JoinCount - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)copySceneLimit.MDId) % 10;
            StringBuilder sb = MyStrBuilder.Get();
            // The color tag depends only on whether any joins remain; a zero or negative remainder
            // uses the second tag.
            if(toJoinCount > 0)
                sb.Append("[5FFFB9]");
            else
                sb.Append("[FF5D6B]");
            sb.Append(toJoinCount);
            sb.Append("/");
            sb.Append(activityChickenBase.JoinCount);
            string joinCountStr = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_joinCount.text = joinCountStr;
            FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById(537);
            // The level text is shown only when function row 537 exists; OnPvpBtnClick reads the
            // same row for its level gate.
            if(functionBase != null)
            {
                sb = MyStrBuilder.Get();
                sb.Append("[5FFFB9]");
                sb.Append(StrDictionary.GetClientDictionaryString(1672035, functionBase.UnlockParam));
                string limitStr = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_levelLimit.text = limitStr;
            }
            
            sb = MyStrBuilder.Get();
            // OpenTime and EndTime are read as value/100 and value%100, the latter padded to two
            // digits: 905 gives 9 and "05", 1930 gives 19 and "30".
            if(activityChickenBase.OpenTime % 100 < 10)
                sb.Append("0");
            sb.Append(activityChickenBase.OpenTime % 100);
            string openMinute = sb.ToString();
            MyStrBuilder.Recycle(sb);
                
            sb = MyStrBuilder.Get();
            if(activityChickenBase.EndTime % 100 < 10)
                sb.Append("0");
            sb.Append(activityChickenBase.EndTime % 100);
            string endMinute = sb.ToString();
            MyStrBuilder.Recycle(sb);
                
            m_openTime.text = StrDictionary.GetClientDictionaryString(152000, activityChickenBase.OpenTime / 100, openMinute, activityChickenBase.EndTime / 100, endMinute);
            m_activityDesc.text = StrDictionary.GetClientDictionaryString(activityChickenBase.ActivityDesc);
        }
        
        RefreshDailyMissionRedPoint();
        RefreshMysteriousGiftRedPoint();
    }

    private void OnDailyMissionTabClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.UITouch, 1f);
        
        // Closes the other tab's UI if it is open, then opens this one only if it is not already
        // open, so repeated clicks do not open duplicates.
        if (UIManager.GetUIByUIInfo(UIInfo.ChickenLittleMysteriousGift))
            UIManager.CloseUI(UIInfo.ChickenLittleMysteriousGift);
        if (!UIManager.GetUIByUIInfo(UIInfo.ChickenLittleDailyMission))
            UIManager.ShowUI(UIInfo.ChickenLittleDailyMission);
    }
    private void OnMysteriousGiftTabClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.UITouch, 1f);
        
        if (UIManager.GetUIByUIInfo(UIInfo.ChickenLittleDailyMission))
            UIManager.CloseUI(UIInfo.ChickenLittleDailyMission);
        if (!UIManager.GetUIByUIInfo(UIInfo.ChickenLittleMysteriousGift))
            UIManager.ShowUI(UIInfo.ChickenLittleMysteriousGift);
    }

    private void OnHowToPlayTabClcik()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.UITouch, 1f);
        
        if (!UIManager.GetUIByUIInfo(UIInfo.ChickenLittleHelpTips))
            UIManager.ShowUI(UIInfo.ChickenLittleHelpTips);
    }
    
    private void OnPvpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.UITouch, 1f);

        // No match request is sent at all while Utils.IsInOtherWorld reports true.
        if (Utils.IsInOtherWorld())
            return;
        
        FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById(537);
        // The level gate applies only when row 537 exists; without it the request is sent with no
        // level check.
        if (functionBase != null && GameManager.gameManager.PlayerDataPool.AttrData.Level < functionBase.UnlockParam)
        {
            MessageTipManager.ShowTips(1135);
            return;
        }

        CG_RequestKuaFuActivityMach msg = new CG_RequestKuaFuActivityMach();
        // Requests matching for cross-server activity 1.
        msg.KuaFuActivityId = 1;
        NetworkSystem.Instance.SendMessage(msg);
    }
    
    private void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.UIClose, 1f);
        UIManager.CloseUI(UIInfo.ChickenLittleUI);
    }

    private void RefreshDailyMissionRedPoint()
    {
        m_dailyMissionRedPoint.SetActive(GameManager.gameManager.UpAndRedPointManager.CheckChickenLittleDailyMissionRedPoint());
    }

    private void RefreshMysteriousGiftRedPoint()
    {
        m_mysteriousGiftRedPoint.SetActive(GameManager.gameManager.UpAndRedPointManager.CheckChickenLittleMysteriousGiftRedPoint());
    }
}
