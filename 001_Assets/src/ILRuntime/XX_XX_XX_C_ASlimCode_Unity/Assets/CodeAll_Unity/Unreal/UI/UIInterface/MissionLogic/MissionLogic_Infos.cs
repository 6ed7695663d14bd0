/*
 * Fills the right-hand detail pane for one mission: its name, its progress line, its reward icons
 * and which action button appears. Init is the entry point. With a mission unit it builds the
 * selected view. With no unit it may keep the current round display, or else it shows an
 * unselected message and, when a round can be started, the accept button. The button handlers then
 * act on m_MissionUnit. They submit, skip or accept through the mission manager, show a link
 * popup, or close the mission UI and start path search once no popup remains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Common;
using Games.Item;
using Shark;
using UnityEngine;

public class MissionLogic_Infos : ComponentBase {
    [HideInInspector]
    public MissionUnit m_MissionUnit;
    
    private GameObject m_Select;
    private GameObject m_UnSelect;
    private UILabel m_UnSelectLabel;
	private UILabel m_MissionName;
    private UILabel m_MissionFlowText;
	private GameObject m_Bonus;
    private GameObject m_SkipBtn;
    private GameObject m_GoToBtn;
    private GameObject m_SubmitBtn;
    private GameObject m_LevelBtn;
    private GameObject m_AcceptBtn;
    private GameObject m_EffectPrefab;
    private MissionType m_eMissionTabState;
    /// <summary>
    /// Holds the item display flags passed to every reward UIItemCtrl. The value 0 means it has not
    /// been computed yet, and InitBonus checks for that.
    /// </summary>
    private int m_ItemCtrlBitNum = 0;

    /// <summary>
    /// When set, the next round-info refresh hides the skip and go-to buttons. That refresh then
    /// clears the flag, so it lasts for one refresh only.
    /// </summary>
    public bool m_isGetRoundReward = false;
    public override void Awake()
    {
        InitAttr();
        SetBonusItemCtrlBitNum();

        // Each of the submit and go-to buttons gets its own child instance of the effect prefab.
        NGUITools.AddChild(m_SubmitBtn, m_EffectPrefab);
        NGUITools.AddChild(m_GoToBtn, m_EffectPrefab);
        // Starting from an empty name matters, because Init's null-unit checks for the round tabs
        // compare the current name text against "".
        m_MissionName.text = "";
    }
	
	/// <summary>
	/// The list slots have a fixed order. Labels are unselected, name and flow. Buttons are skip,
	/// go-to, submit, level and accept, and their click handlers are wired in the same order.
	/// </summary>
	private void InitAttr() {
        AttributeList vAttrList = this.gameObject.GetComponent<AttributeList>();
        this.m_Select = vAttrList.m_lstGameObj[0];
        this.m_UnSelect = vAttrList.m_lstGameObj[1];
        this.m_Bonus = vAttrList.m_lstGameObj[2];
        this.m_EffectPrefab = vAttrList.m_lstGameObj[3];
        
        m_UnSelectLabel = vAttrList.m_lstLabel[0];
        this.m_MissionName = vAttrList.m_lstLabel[1];
        this.m_MissionFlowText = vAttrList.m_lstLabel[2];

        this.m_SkipBtn = vAttrList.m_lstUIButton[0].gameObject;
        this.m_GoToBtn = vAttrList.m_lstUIButton[1].gameObject;
        this.m_SubmitBtn = vAttrList.m_lstUIButton[2].gameObject;
        this.m_LevelBtn = vAttrList.m_lstUIButton[3].gameObject;
        this.m_AcceptBtn = vAttrList.m_lstUIButton[4].gameObject;

        vAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSkipClick));
        vAttrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnGotoClick));
        vAttrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnSumbitClick));
        vAttrList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnLevelBtnClick));
        vAttrList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnAcceptClick));
    }

    private void SetBonusItemCtrlBitNum()
    {
        m_ItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList((int)EItem_BitNum.T_Hide_CountZone);
    }

    public void Init(MissionType eMissionTabState, MissionUnit vMissionUnit) {
        m_MissionUnit = vMissionUnit;
        m_eMissionTabState = eMissionTabState;

        // Any non-null unit goes straight to the selected view, whatever the tab.
        if(m_MissionUnit!=null)
        {
			SetMissionSelect(eMissionTabState);
			return;
			
		}else
		{
			if(eMissionTabState == MissionType.Daily)
			{
				// With no unit on the daily tab, the current display is kept when a round is in
				// progress (1 to 19 from GetRoundInSection(19)). It is also kept when the round is
				// 0 but the name already shows text other than a particular dictionary string.
				// Only otherwise does the code fall through to the unselected view.
				int nRound = MissionRoundManager.Instance.GetRoundInSection(19);
				if(nRound == 0 && !m_MissionName.text.Equals("")  && !m_MissionName.text.Equals(StrDictionary.GetClientDictionaryString(2003152, 20, 20)))
				{
					return;
				}
				if (nRound > 0 && nRound <= 19)
				{
					return;
				}
			}
			if(eMissionTabState == MissionType.Group)
			{
				// The group tab keeps its display only under stricter conditions. For round 0 it
				// also needs a started section, a cooldown that matches the current period, and an
				// unfinished round set. It also keeps the display for rounds 1 to 9.
				int nRound = MissionRoundManager.Instance.GetRoundInSection(11);
				var tmpConfig = FB_MissionRoundConfigProvider.Instance.GetDataById(11);
				int beginSection = MissionRoundManager.Instance.GetSection(tmpConfig.Id);
				if (nRound == 0 && !m_MissionName.text.Equals("") && !m_MissionName.text.Equals(StrDictionary.GetClientDictionaryString(2003152,10,10)) && beginSection > 0 && MissionRoundManager.Instance.GetCoolDownTime(11) == MissionRoundManager.Instance.NowCoolDown(tmpConfig.CooldownType) && !IsRoundMissionfinish(11) )
				{
					return;
				}
				if (nRound > 0 && nRound <= 9)
				{
					return;
				}
			}
			// Shows the unselected view with the accept button hidden. InitUnSelectLabel may turn
			// that button back on.
			m_Select.SetActive(false);
	        m_UnSelect.SetActive(true);
	        m_AcceptBtn.SetActive(false);
	        if(eMissionTabState == MissionType.Daily)
	        {
		        InitUnSelectLabel(19);
	        }else if(eMissionTabState == MissionType.Group)
	        {
		        InitUnSelectLabel(11);
	        }
	        else{
		        
		        m_UnSelectLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex((int)ESystem_Language.E_UI_YXZSXRW);
	        }
        }
    }

    /// <summary>
    /// Picks one message in priority order: level too low, then rounds finished, then available.
    /// Only the available case shows the accept button. For example, with LevelLimit 30 and player
    /// level 25, only the level message is shown. If the config is missing, the label is left
    /// unchanged.
    /// </summary>
    private void InitUnSelectLabel(int nRoundId)
    {
	    var tmpConfig = FB_MissionRoundConfigProvider.Instance.GetDataById(nRoundId);
	    int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
	    if (tmpConfig != null)
	    {
		    if (tmpConfig.LevelLimit > level)
		    {
			    m_UnSelectLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex((int)ESystem_Language.E_UI_DJDWHJRW, tmpConfig.LevelLimit);
		    }else if (IsRoundMissionfinish(nRoundId))
		    {
			    m_UnSelectLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex((int)ESystem_Language.RW_FWC,tmpConfig.Name);
		    }
		    else
		    {
			    m_UnSelectLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex((int)ESystem_Language.E_UI_KSJRJRW,tmpConfig.Name);
			    m_AcceptBtn.SetActive(true);
		    }
	    }
    }

    /// <summary>
    /// A missing config counts as finished. Otherwise the rounds count as finished only when the
    /// stored cooldown equals the current cooldown period and the section count is above Sessions.
    /// For example, with Sessions 3, a section of 4 gives true and a section of 3 gives false.
    /// </summary>
    private bool IsRoundMissionfinish(int nRoundId)
    {
	    var tmpConfig = FB_MissionRoundConfigProvider.Instance.GetDataById(nRoundId);
	    if (tmpConfig == null)
	    {
		    return true;
	    }

	    if (MissionRoundManager.Instance.GetCoolDownTime(nRoundId) ==
	        MissionRoundManager.Instance.NowCoolDown(tmpConfig.CooldownType)&&
	        MissionRoundManager.Instance.GetSection(nRoundId) > tmpConfig.Sessions)
	    {
		    return true;
	    }

	    return false;
    }

    /// <summary>
    /// The skip, submit and level buttons are reset here. The go-to button is left to InitGotoBtn
    /// or InitRoundMissionInfos.
    /// </summary>
    private void SetMissionSelect( MissionType eMissionTabState) {
        this.m_Select.SetActive(true);
        this.m_UnSelect.SetActive(false);

        this.m_SkipBtn .SetActive(false);
        this.m_SubmitBtn.SetActive(false);
        this.m_LevelBtn.SetActive(false);

        switch (eMissionTabState) {
            case MissionType.Main: {
                this.m_MissionName.text = GetMissionNameFormatTxt(m_MissionUnit);
                InitGotoBtn();
                break;
            }
            case MissionType.Other: {
                this.m_MissionName.text = GetMissionNameFormatTxt(m_MissionUnit);
                InitGotoBtn();
                break;
            }
            case MissionType.Daily:
            case MissionType.Group: {
                InitRoundMissionInfos();
                break;
            }
        }
        // Colour markup is stripped from the mission's parameter string before GetColorFlowStr
        // re-colours it.
        m_MissionFlowText.text = this.GetColorFlowStr( MissionManager.RegexStringWithoutColor( GameManager.gameManager.MissionManager.GetParamString(this.m_MissionUnit.MissionId )));
        
        InitBonus(this.m_MissionUnit.MissionId);
    }

    /// <summary>
    /// Returns true only for a FINISH unit. A non-trigger mission needs CompleteDataID to be -1. A
    /// trigger mission reads its condition slot parameter as a logic type, skips the NPC choice box
    /// and reward-item kinds, and needs its logic parameter to be 0.
    /// </summary>
    private bool IsSumbitMission()
    {
        if (m_MissionUnit.State == EMission_State.FINISH)
        {
            FB_MissionBase missionData = FB_MissionBaseProvider.Instance.GetDataById(m_MissionUnit.MissionId);
            if (missionData.LogicType != (int)EScript_Logic_Type.T_Trigger) {
                if (missionData.CompleteDataID == -1)
                {
                    return true;
                }
            }else
            {
                var triggerType = (EScript_Logic_Type)m_MissionUnit.Param[(int)EParam_Type.T_Condition_Slot_Parameter];
                if (triggerType != EScript_Logic_Type.ST_CGNPCChoiceBox &&
                    triggerType != EScript_Logic_Type.ST_Reward_Item)
                {
                    if (m_MissionUnit.Param[(int)EScript_Task_Param_Index.T_Logic_Parameter] == 0)
                    {
                    
                        return true;
                    }
                }
            }

        }

        return false;
    }
    
    /// <summary>
    /// Shows at most one button, in this priority order: level limit, then submit. Missions whose
    /// SubId is DollPuppetGraduation get no button at all, and all other missions get the go-to
    /// button.
    /// </summary>
    private void InitGotoBtn()
    {
        if (GameManager.gameManager.MissionManager.IsLevelLimitMission(m_MissionUnit))
        {
            this.m_LevelBtn.SetActive(true);
            this.m_GoToBtn.SetActive(false);
            this.m_SubmitBtn.SetActive(false);
        }
        else if (IsSumbitMission())
        {
            this.m_LevelBtn.SetActive(false);
            this.m_GoToBtn.SetActive(false);
            this.m_SubmitBtn.SetActive(true);
            
        }else
        {
	        FB_MissionBase vMissionConfig = FB_MissionBaseProvider.Instance.GetDataById(m_MissionUnit.MissionId);
	        if (vMissionConfig != null && vMissionConfig.SubId == (int)MissionSectionType.DollPuppetGraduation)
	        {
				this.m_LevelBtn.SetActive(false);
				this.m_GoToBtn.SetActive(false);
				this.m_SubmitBtn.SetActive(false);
		        return;
	        }
	        this.m_LevelBtn.SetActive(false);
	        this.m_GoToBtn.SetActive(true);
	        this.m_SubmitBtn.SetActive(false);
        }
    }

    private void InitRoundMissionInfos()
    {
        FB_MissionBase vMissionConfig = FB_MissionBaseProvider.Instance.GetDataById(m_MissionUnit.MissionId);
        if (vMissionConfig == null)
        {
            return;
        }

        var tmpConfig = FB_MissionRoundConfigProvider.Instance.GetDataById(vMissionConfig.SubId);
        if (tmpConfig == null)
        {
            return;
        }

        bool bLastRoundMission = GameManager.gameManager.MissionManager.IsLastRoundMission(m_MissionUnit.MissionId);
        // The skip button needs three things: the mission is not the last round, its pass cost at
        // index 0 is positive, and the one-shot reward flag is not set. The go-to button ignores
        // the cost.
        m_SkipBtn.SetActive(!bLastRoundMission && 
                            vMissionConfig.GetPassMissionCostList(0) > 0 && !m_isGetRoundReward);
		
		
        m_GoToBtn.SetActive(!bLastRoundMission && !m_isGetRoundReward);
        // The flag is cleared once it has been read, so a single reward hides the buttons for this
        // refresh only.
        m_isGetRoundReward = false;
        int rounds = MissionRoundManager.Instance.GetRoundInSection(vMissionConfig.SubId);
        // The displayed round is the next one. If GetRoundInSection returns 3 and Rounds is 10,
        // the text is built from 4 and 10.
        int curNum = rounds + 1;
        this.m_MissionName.text = StrDictionary.GetClientDictionaryString_WithNameSex((int)ESystem_Language.RW_QJD,curNum,tmpConfig.Rounds);
    }

    private void InitBonus(int nMissionId) {
        if (m_ItemCtrlBitNum == 0) {
            // The bit number is recomputed here if it is still 0 when InitBonus runs.
            SetBonusItemCtrlBitNum();
        }

        FB_MissionBase vMissionConfig = FB_MissionBaseProvider.Instance.GetDataById(nMissionId);
        if (vMissionConfig != null) {
            var rewards = GameManager.gameManager.MissionManager.GetMissionBonus(vMissionConfig);
            if (rewards != null && rewards.Count > 0) {
                this.m_Bonus.SetActive(true);
                Transform bonusTransform = m_Bonus.transform;
                // Child slot i shows reward i. Slots beyond the reward count are hidden. A reward
                // that fails CheckShowHuaShenExp hides its slot but still uses up that index.
                for (int i = 0; i < bonusTransform.childCount; ++i) {
                    GameObject bonus = bonusTransform.GetChild(i).gameObject;
                    if (i < rewards.Count) {
                        if (!GameManager.gameManager.PlayerDataPool.YuanShenData.CheckShowHuaShenExp(rewards[i].m_Id)) {
                            bonus.gameObject.SetActive(false);
                            continue;
                        }
                        bonus.gameObject.SetActive(true);
                        
                        int id = rewards[i].m_Id;
                        long count= rewards[i].m_Count;
                        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
                        UIItemCtrl vItemCtrl = CheckAndAddComp<UIItemCtrl>(bonus, true);
                        if (vItemCtrl != null) {
                            CItem vItem = new CItem();
                            vItem.ItemId = id;
                            // The count is narrowed to int for the item itself. For the two listed
                            // item ids, the label is then overwritten with GetBigValueString,
                            // which uses the full long count.
                            vItem.ItemCount = (int)count;

                            vItemCtrl.ChangeItem(vItem, m_ItemCtrlBitNum);
                            vItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                            if(vItem.ItemId == 150000010 || vItem.ItemId == 150000003 )
                            {
	                           string vString =  vItemCtrl.GetBigValueString(count, id);
                               vItemCtrl.SetCountLabel(vString);
                       
                            }
                        }
                    }
                    else {
                        bonus.gameObject.SetActive(false);
                    }
                }
                // Re-lays out the grid after the slots' visibility has changed.
                m_Bonus.GetComponent<UIGrid>().Reposition();
            }
            else {
                this.m_Bonus.SetActive(false);
            }
            // The reward list is handed back to the pool, so it must not be used after this line.
            MyListPool<IdAndCount>.Recycle(rewards);
        }
    }

    /// <summary>
    /// Wraps every "digits/digits" match in a highlight colour tag and puts a base colour in front
    /// of the whole string. For example, "Kill 3/10" becomes "[FBFFFF]Kill [5FFFB9]3/10[-]".
    /// </summary>
    private string GetColorFlowStr(string str)
    {
        if (Regex.IsMatch(str, "[0-9]+/[0-9]+"))
        {
            IEnumerator reg = Regex.Matches(str, "[0-9]+/[0-9]+").GetEnumerator();
            while (reg.MoveNext())
            {
                Match match = reg.Current as Match;
                if (match != null && match.Groups.Count > 0)
                {
                    string colorStr = "[5FFFB9]" + match.Groups[0] + "[-]";
                    str = str.Replace(match.Groups[0].ToString(), colorStr);
                }
            }   
        }
        return "[FBFFFF]" + str;
    }

    /// <summary>
    /// Appends a state suffix for ACCEPT, FAILED, FINISH or ALREADY, and no suffix for any other
    /// state. A missing dictionary entry returns an empty string with no colour prefix.
    /// </summary>
    public string GetMissionNameFormatTxt(MissionUnit unit) {
        FB_MissionDictionary vConfig = FB_MissionDictionaryProvider.Instance.GetDataById(unit.MissionId);
        if (vConfig == null) {
            return string.Empty;
        }

        string txt = vConfig.MissionName;
        switch (unit.State) {
            case EMission_State.ACCEPT: {
                txt += StrDictionary.GetClientDictionaryString((int)ESystem_Language.W_W_J_);
                break;
            }
            case EMission_State.FAILED: {
                txt += StrDictionary.GetClientDictionaryString(2003154);
                break;
            }
            case EMission_State.FINISH: {
                txt += StrDictionary.GetClientDictionaryString((int)ESystem_Language.YYWCJ);
                break;
            }
            case EMission_State.ALREADY: {
                txt += StrDictionary.GetClientDictionaryString( (int)ESystem_Language.YTJJ);
                break;
            }
        }
        return "[FBFFFF]" + txt;
    }
    
	public void OnGotoClick()
	{
		if (m_MissionUnit != null)
		{
            FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(m_MissionUnit.MissionId);
			if (missionBase != null)
			{
                // An unfinished trigger mission whose condition is the NPC choice box opens the
                // link popup next to the go-to button, offset by half the button's width. Every
                // other mission closes the mission UI and searches for a path.
                if (missionBase.LogicType == (int)EScript_Logic_Type.T_Trigger &&
                    m_MissionUnit.Param[(int)EParam_Type.T_Condition_Slot_Parameter] == (int)EScript_Logic_Type.ST_CGNPCChoiceBox &&
                    m_MissionUnit.State != EMission_State.FINISH)
                {
                    GameManager.gameManager.PlayerDataPool.ChatUrlPosition = UIRoot.list[0].transform.InverseTransformPoint(this.m_GoToBtn.transform.position)+(this.m_GoToBtn.GetComponent<UISprite>().width/2)*Vector3.right;
                    GameManager.gameManager.UpAndRedPointManager.SelectType = UpAndRedPointManager.ESelectType.ItemMission;
                    UIManager.ShowUI(UIInfo.LinkUrlMessageBox);
                }
                else
                {
				    UIManager.CloseUI(UIInfo.MissionUI);
				    // The coroutine runs on StartCoroutineManager rather than on this component,
				    // so it is not tied to the UI being closed.
				    StartCoroutineManager.inst.StartCoroutine(SearchPathAfterCloseUI(m_MissionUnit));
                }
			}
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.MISSION_OPEN, 1f);
	}

    private static IEnumerator SearchPathAfterCloseUI(MissionUnit missionUnit)
    {
	    // Waits until no popup UI is open. It then clears IsStopAutoOnAccept before starting the
	    // path search.
	    yield return new WaitUntil(()=>{ return !UIManager.IsHavePopUI();});
	    GameManager.gameManager.MissionManager.IsStopAutoOnAccept = false;
	    GameManager.gameManager.MissionManager.OnMissionPathSearch(missionUnit, false, true);
	}

	/// <summary>
	/// Sends a network request that carries the mission id. The sound plays even when there is no
	/// unit.
	/// </summary>
	public void OnSkipClick() {
        if (m_MissionUnit != null) {
            CG_Level2PwdShow vNetData = new CG_Level2PwdShow();
            vNetData.type = 15;
            vNetData.param = m_MissionUnit.MissionId;
            NetworkSystem.Instance.SendMessage(vNetData);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.MISSION_OPEN, 1f);
    }

    public void OnSumbitClick() {
        // The event carrying the mission id is fired before the submit request is sent.
        CEventManager.Instance.FireEvent(EEventType.Event_SetOtherMissionParam, m_MissionUnit.MissionId);
        GameManager.gameManager.MissionManager.Mission_Submit(m_MissionUnit.MissionId);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.MISSION_OPEN, 1f);
    }

    public void OnLevelBtnClick() {
        // Places the link popup 1.5 button widths to the right of the level button, then shows it
        // with the level-mission selection type.
        GameManager.gameManager.PlayerDataPool.ChatUrlPosition = UIRoot.list[0].transform.InverseTransformPoint(this.m_LevelBtn.transform.position)+(this.m_LevelBtn.GetComponent<UISprite>().width)*Vector3.right*1.5f;
        GameManager.gameManager.UpAndRedPointManager.SelectType = UpAndRedPointManager.ESelectType.LevelMission;
        UIManager.ShowUI(UIInfo.LinkUrlMessageBox);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.MISSION_OPEN, 1f);
    }

    public void OnAcceptClick()
    {
        
		// Daily accepts its round directly. Group first requires a GuildId of 0 or more and
		// otherwise shows a tip. Any other tab does nothing.
		if(m_eMissionTabState == MissionType.Daily)
		{
            GameManager.gameManager.MissionManager.Mission_Accept(-1, null, (int)ERound_Id.R19_DAILYMISSION);
            return;
		}
		
		if(m_eMissionTabState == MissionType.Group)
		{
            if (GameManager.gameManager.PlayerDataPool.GuildId < 0)
            {
                MessageTipManager.ShowTips((int)ESystem_Language.RW_CYWYGHBNJRDWRW);
                return;
            }

            GameManager.gameManager.MissionManager.Mission_Accept(-1, null, (int)ERound_Id.R11_DUILYMISSION);
		}
    }
}
