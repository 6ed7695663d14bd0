/*
 * Drives a tabbed Unity UI window. ShenQiShenWangPanel switches between tab buttons and content
 * panels, where each tab has Active, UnActive and RedPoint children, and it chooses the starting
 * panel from function-open bits and a cached UI value. ShenWangLiLian fills one panel with a
 * scrolled list of ShenWangLiLianTag rows, one per FB_ShenWangLiLianProvider entry, ordered
 * claimable, then unmet, then claimed, and shows a bottom bar with the claimed/total count. Each
 * row shows its stage, reward items and description, and either sends CG_OpenShenWangShiLian with
 * SendType 1 for its entry or navigates elsewhere; the bottom bar sends SendType 2. Event handlers
 * are registered in OnEnable and removed in OnDisable, and they rebuild the list or refresh the
 * red dots.
 */
using System;
using UnityEngine;
using Games.Item;
using Shark;
using PelbeTro;


/// <summary>
/// The Switch methods other than SwitchOppo first reset every tab to its UnActive look and hide
/// every content panel, then light one tab and show one panel, so only one content panel is visible
/// after such a switch.
/// </summary>
public class ShenQiShenWangPanel :ComponentBase
{
    /// <summary>
    /// Root whose first child holds the tab buttons that CloseAllTab walks; every such child needs
    /// both an Active and an UnActive child.
    /// </summary>
    GameObject m_TabList;
    GameObject m_SignObj;
    GameObject m_LevelObj;
    GameObject m_ShenQiRenZhuObj;
    GameObject m_KaiFuJiZiObj;
    GameObject m_OnLineObj;
    GameObject m_CDKObj;
    GameObject m_ShenWangLiLianObj;


    /// <summary>
    /// Tab button for the ShenWangLiLian panel; its UnActive child receives the click, and its
    /// RedPoint child is written by two red-dot setters.
    /// </summary>
    GameObject m_shenWangLiLianButton;
    GameObject m_LevelTag;
    GameObject m_ShenQiRenZhuTag;
    GameObject m_ShenWangLiLianTag;
    GameObject m_OppoTag;
    GameObject m_KaiFuJiZiTag;
    GameObject m_OnLineTag;
    GameObject m_CDKTag;


    /// <summary>
    /// Four buttons whose UnActive children open the ShenQiRenZhu panel on sub-tags 0 to 3.
    /// </summary>
    GameObject m_RenZhuButton_1;
    GameObject m_RenZhuButton_2;
    GameObject m_RenZhuButton_3;
    GameObject m_RenZhuButton_4;


    ShenQiRenZhuPanel m_ShenQiRenZhuPanelScript;

    UIButton m_closeButton;


    /// <summary>
    /// Read through GameManager on each access, so CheckAllKaiQi sees the current ServerCfg.
    /// </summary>
    private ServerConfig vConfig { get { return GameManager.gameManager.ServerCfg; } }


    /// <summary>
    /// Binds fields by position: indices 0 to 12 of m_lstGameObj must come in exactly this order in
    /// the prefab, and m_lstUIButton needs at least one entry, or indexing throws. Clicks are
    /// attached to each button's UnActive child, and Transform.Find returns null for a missing
    /// child, so a button without one throws here.
    /// </summary>
    void InitInspector()
    {
        AttributeList lstAttr = GetAttrList();
        var tmp = lstAttr.m_lstGameObj;
        this.m_TabList = tmp[0];
        this.m_SignObj = tmp[1];
        this.m_LevelObj = tmp[2];
        this.m_ShenQiRenZhuObj = tmp[3];
        this.m_KaiFuJiZiObj = tmp[4];
        this.m_OnLineObj = tmp[5];
        this.m_CDKObj = tmp[6];
        this.m_ShenWangLiLianObj = tmp[7];
        // The panel script comes from the object at index 3 and is set here, before any FB button
        // click can call SwitchTag on it.
        this.m_ShenQiRenZhuPanelScript = CheckAndAddComp<ShenQiRenZhuPanel>(this.m_ShenQiRenZhuObj);
        this.m_shenWangLiLianButton = tmp[8];
        this.m_RenZhuButton_1 = tmp[9];
        this.m_RenZhuButton_2 = tmp[10];
        this.m_RenZhuButton_3 = tmp[11];
        this.m_RenZhuButton_4 = tmp[12];

        this.m_closeButton = lstAttr.m_lstUIButton[0];
        UIEventListener.Get(m_shenWangLiLianButton.transform.Find("UnActive").gameObject).onClick = SwitchShenWangLiLian;
        UIEventListener.Get(this.m_closeButton.gameObject).onClick = this.OnClickClose;
        UIEventListener.Get(m_RenZhuButton_1.transform.Find("UnActive").gameObject).onClick = SwitchToFB_1;
        UIEventListener.Get(m_RenZhuButton_2.transform.Find("UnActive").gameObject).onClick = SwitchToFB_2;
        UIEventListener.Get(m_RenZhuButton_3.transform.Find("UnActive").gameObject).onClick = SwitchToFB_3;
        UIEventListener.Get(m_RenZhuButton_4.transform.Find("UnActive").gameObject).onClick = SwitchToFB_4;
    }

    /// <summary>
    /// Tab looks and panel visibility are separate objects, so both resets are needed for a clean
    /// switch.
    /// </summary>
    void CloseAllTabAndPanel()
    {
        CloseAllTab();
        CloseAllPanel();
    }

    /// <summary>
    /// Only activates. The SwitchToFB callers run CloseAllPanel first, which has just hidden this
    /// object, so on those paths the check always passes.
    /// </summary>
    void OpenRenZhuPanel()
    {
        if (!m_ShenQiRenZhuObj.gameObject.activeSelf)
        {
            m_ShenQiRenZhuObj.SetActive(true);
        }
    }

    /// <summary>
    /// The obj argument is ignored. The panel is shown first, then SwitchTag selects sub-tag 0;
    /// SwitchToFB_2 to _4 do the same with 1 to 3.
    /// </summary>
    public void SwitchToFB_1(GameObject obj)
    {
        CloseAllTabAndPanel();
        OpenRenZhuPanel();
        this.m_ShenQiRenZhuPanelScript.SwitchTag(0);

    }

    public void SwitchToFB_2(GameObject obj)
    {
        CloseAllTabAndPanel();
        OpenRenZhuPanel();
        this.m_ShenQiRenZhuPanelScript.SwitchTag(1);

    }
    public void SwitchToFB_3(GameObject obj)
    {
        CloseAllTabAndPanel();
        OpenRenZhuPanel();
        this.m_ShenQiRenZhuPanelScript.SwitchTag(2);

    }
    public void SwitchToFB_4(GameObject obj)
    {
        CloseAllTabAndPanel();
        OpenRenZhuPanel();
        this.m_ShenQiRenZhuPanelScript.SwitchTag(3);
    }

    /// <summary>
    /// InitInspector runs first because every later step reads the bound fields. If the last
    /// decimal digit of GetCacheUIInfo() is 2, which is the value SwitchShenWangLiLian stores with
    /// AddCacheUIInfo(2), it goes straight to that tab; for example, a cached 12 gives 12 % 10 = 2.
    /// Otherwise Init chooses the tab from function-open bits.
    /// </summary>
    public override void Awake()
    {
        this.InitInspector();

        if (UIManager.GetCacheUIInfo() % 10 == 2)
        {
            SwitchShenWangLiLian(null);
        }
        else
        {
            Init();
        }

        // OnEnable is called directly, so events are registered and tab visibility and red dots
        // are checked right after setup.
        OnEnable();
    }

    /// <summary>
    /// Registers three events and refreshes tab visibility and red dots on every enable; each
    /// registration has a matching UnRegisterEvent in OnDisable.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.EventCheckFuLiRedPoint, CheckAllRedPoint);
        CheckAllKaiQi();
        this.CheckAllRedPoint();
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowKaiFuJizi, ShowKaiFuJizi);
        
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowShenQiRenZhu, ShowShenQiRenZhu);
        
        
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.EventCheckFuLiRedPoint, CheckAllRedPoint);

        // Clears the shared IsOpenLevelPanel flag on PlayerDataPool whenever this panel is
        // disabled.
        GameManager.gameManager.PlayerDataPool.IsOpenLevelPanel = false;
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowKaiFuJizi, ShowKaiFuJizi);
        
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowShenQiRenZhu, ShowShenQiRenZhu);
        
    }
    /// <summary>
    /// Prefers ShenQiRenZhu (function bit 145) over ShenWangLiLian (bit 187). If neither bit is
    /// set, nothing is switched and tabs and panels keep their current state.
    /// </summary>
    public void Init()
    {

        if (IsOpenShenQiRenZhu())
        {
            SwitchShenQiRenZhu(null);
        }
        else if (IsOpenShenWangLiLian())
        {
            SwitchShenWangLiLian(null);
        }
        
    }
    public void OnClickClose(GameObject vObj)
    {
    }
    /// <summary>
    /// Handler for Event_ShowKaiFuJizi; passes null because the Switch methods ignore their
    /// argument.
    /// </summary>
    void ShowKaiFuJizi()
    {
            SwitchKaiFuJiZi(null);

    }

    /// <summary>
    /// Precondition: m_LevelTag must hold a tab object with Active and UnActive children. Its look
    /// is set after CloseAllTab, so the reset does not undo it.
    /// </summary>
    public void SwitchLevel(GameObject vObj)
    {
        this.CloseAllTab();

        m_LevelTag.transform.Find("Active").gameObject.SetActive(true);
        m_LevelTag.transform.Find("UnActive").gameObject.SetActive(false);
        this.CloseAllPanel();

        m_LevelObj.SetActive(true);
    }

    /// <summary>
    /// The tag is null-checked, so this switch still shows the panel when m_ShenQiRenZhuTag holds
    /// null. It is Init's first choice and the target of Event_ShowShenQiRenZhu.
    /// </summary>
    public void SwitchShenQiRenZhu(GameObject vObj)
    {
        this.CloseAllTab();
        if (m_ShenQiRenZhuTag != null)
        {
            m_ShenQiRenZhuTag.transform.Find("Active").gameObject.SetActive(true);
            m_ShenQiRenZhuTag.transform.Find("UnActive").gameObject.SetActive(false);
        }
        this.CloseAllPanel();

        m_ShenQiRenZhuObj.SetActive(true);
    }
    public void SwitchOnLine(GameObject vObj)
    {
        this.CloseAllTab();
        
        m_OnLineTag.transform.Find("Active").gameObject.SetActive(true);
        m_OnLineTag.transform.Find("UnActive").gameObject.SetActive(false);
        this.CloseAllPanel();

        m_OnLineObj.SetActive(true);
    }

    /// <summary>
    /// Reached from Event_ShowKaiFuJizi through ShowKaiFuJizi, as well as by direct calls.
    /// </summary>
    public void SwitchKaiFuJiZi(GameObject vObj)
    {
        this.CloseAllTab();

        m_KaiFuJiZiTag.transform.Find("Active").gameObject.SetActive(true);
        m_KaiFuJiZiTag.transform.Find("UnActive").gameObject.SetActive(false);

        CloseAllPanel();

        m_KaiFuJiZiObj.SetActive(true);
    }
    public void SwitchCDK(GameObject vObj)
    {
        this.CloseAllTab();
        m_CDKTag.transform.Find("Active").gameObject.SetActive(true);
        m_CDKTag.transform.Find("UnActive").gameObject.SetActive(false);
        CloseAllPanel();

        m_CDKObj.SetActive(true);
    }

    /// <summary>
    /// Lights the ShenWangLiLian button rather than a tag field, shows its panel, and stores 2 in
    /// the UI cache so that a later Awake of this panel reopens this tab.
    /// </summary>
    public void SwitchShenWangLiLian(GameObject vObj)
    {
        CloseAllTabAndPanel();

        m_shenWangLiLianButton.transform.Find("Active").gameObject.SetActive(true);
        m_shenWangLiLianButton.transform.Find("UnActive").gameObject.SetActive(false);
        
        m_ShenWangLiLianObj.SetActive(true);
        m_ShenQiRenZhuObj.SetActive(false);
        UIManager.AddCacheUIInfo(2);
    }

    /// <summary>
    /// Does not reset tabs or panels. It lights the Oppo tag, then closes UI 286 and shows UI 361
    /// through UIManager.
    /// </summary>
    public void SwitchOppo(GameObject vObj)
    {
        


        m_OppoTag.transform.Find("Active").gameObject.SetActive(true);
        m_OppoTag.transform.Find("UnActive").gameObject.SetActive(false);

        UIManager.CloseUI(286,true);
        UIManager.ShowUI(361);
    }

    /// <summary>
    /// Hides all seven content panels. Each field is dereferenced directly, so all of them must
    /// have been bound by InitInspector.
    /// </summary>
    void CloseAllPanel()
    {
        m_CDKObj.SetActive(false);
        m_KaiFuJiZiObj.SetActive(false);
        m_ShenQiRenZhuObj.SetActive(false);
        m_OnLineObj.SetActive(false);
        m_LevelObj.SetActive(false);
        m_SignObj.SetActive(false);
        m_ShenWangLiLianObj.SetActive(false);
    }

    /// <summary>
    /// Walks only the direct children of m_TabList's first child, turning Active off and UnActive
    /// on. A tab missing either child makes Find return null and .gameObject throw.
    /// </summary>
    public void CloseAllTab()
    {
        
        var tmp = m_TabList.transform;
        var count = tmp.GetChild(0).childCount;
        for (int i = 0; i < count; i++)
        {
            tmp.GetChild(0).GetChild(i).Find("Active").gameObject.SetActive(false);
            tmp.GetChild(0).GetChild(i).Find("UnActive").gameObject.SetActive(true);
        }
        
    }

    void ShowShenQiRenZhu()
    {
        SwitchShenQiRenZhu(null);
    }

    #region 功能开启 
    /// <summary>
    /// Only hides tabs and never re-shows them: each tab is deactivated when its feature check
    /// fails and its field is not null.
    /// </summary>
    public void CheckAllKaiQi()
    {
        if (!IsOpenKaiFuJiZi() && m_KaiFuJiZiTag != null)
        {
            m_KaiFuJiZiTag.SetActive(false);
        }

        if (!IsOpenOnLine() && m_OnLineTag != null)
        {
            m_OnLineTag.SetActive(false);
        }
        if (!IsOpenLevel() && m_LevelTag != null)
        {
            m_LevelTag.SetActive(false);
        }


        if (!IsOppoChannel() && m_OppoTag != null)
        {
            m_OppoTag.SetActive(false);
        }

        // On the iOS PingShen path the CDK tab is hidden and the method returns before the
        // ServerCfg check. Otherwise the tab is hidden when ISCanShowCDk is 0.
        if (Utils.IsIosPingShen())
        {
            if (m_CDKTag != null)
                m_CDKTag.SetActive(false);
            return;
        }
        if (vConfig.ISCanShowCDk == 0 && m_CDKTag != null)
        {
            m_CDKTag.SetActive(false);
        }

    }

    /// <summary>
    /// Returns false, so CheckAllKaiQi hides the Oppo tab whenever that field is set.
    /// </summary>
    bool IsOppoChannel()
    {
        return false;
    }
    /// <summary>
    /// Open only while CollectActivityEnd is positive and the server time is not past it.
    /// CollectActivityEnd is used directly as DateTime ticks. CurServerTime is multiplied by 10000,
    /// the ticks per millisecond, so it is treated as milliseconds; for example, 1000 becomes
    /// 10,000,000 ticks and counts as open if that is at most CollectActivityEnd. Zero or negative
    /// end values return false before any DateTime is built.
    /// </summary>
    bool IsOpenKaiFuJiZi()
    {

        long vTime = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
	    if(vTime > 0)
	    {
		    DateTime endTime = new DateTime(vTime);
		    DateTime startTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		    if(startTime <= endTime)
		    {
                return true;
            }
	    }
        return false;
    }


    /// <summary>
    /// Open at level 30 or above; level 29 returns false and CheckAllKaiQi hides the tab.
    /// </summary>
    bool IsOpenLevel()
    {
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 30)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Closed only when the eMDI_IsGetOnLineAward mission value equals exactly 1023; any other
    /// value keeps the tab open.
    /// </summary>
    bool IsOpenOnLine()
    {

        var gotAwardBits = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_IsGetOnLineAward);
        if (gotAwardBits == 1023)
        {
            return false;
        }

        return true;
    }

    bool IsOpenSign()
    {

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 60)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Tests bit 145 of PlayerDataPool.FunctionOpen through BitOperator.GetBitFlag;
    /// IsOpenShenWangLiLian does the same with bit 187.
    /// </summary>
    bool IsOpenShenQiRenZhu()
    {

        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 145))
        {
            return true;
        }
        return false;
    }


    bool IsOpenShenWangLiLian()
    {
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 187))
        {
            return true;
        }
        return false;
    }
    #endregion
    #region 红点相关设置
    /// <summary>
    /// Pulls each state from UpAndRedPointManager and writes it to the matching RedPoint child; the
    /// CDK dot is always turned off. SetFirstTabRedPoint and SetShenWangLiLianRedPoint write the
    /// same object, so the ShenWangLiLian result, which is set later, is the one that shows.
    /// </summary>
    public void CheckAllRedPoint()
    {
        this.SetFirstTabRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckSignRedPoint());
        this.SetLevelRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckLevelGift());
        this.SetShenQiRenZhuRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckShenQiRenZhu());
        this.SetKaiFuJiZiRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckKaiFuJiZiRedPoint());
        this.SetOppoRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckOppoRedPoint());
        this.SetShenWangLiLianRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckShenWangLiLian());
        this.SetCDKRedPoint(false);
    }

    /// <summary>
    /// Writes the RedPoint child of m_shenWangLiLianButton, the same object
    /// SetShenWangLiLianRedPoint writes.
    /// </summary>
    public void SetFirstTabRedPoint(bool IsRedPoint)
    {
        if(m_shenWangLiLianButton!= null)
           m_shenWangLiLianButton.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
    }
    public void SetShenWangLiLianRedPoint(bool IsRedPoint)
    {
        if (m_shenWangLiLianButton != null)
            m_shenWangLiLianButton.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
    }

    public void SetShenQiRenZhuRedPoint(bool IsRedPoint)
    {
        if (m_ShenQiRenZhuTag != null)
            m_ShenQiRenZhuTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
    }

    public void SetLevelRedPoint(bool IsRedPoint)
    {
        if(m_LevelTag != null)
           m_LevelTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
    }
    public void SetKaiFuJiZiRedPoint(bool IsRedPoint)
    {
        if (m_KaiFuJiZiTag != null)
            m_KaiFuJiZiTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
    }

    public void SetOppoRedPoint(bool IsRedPoint)
    {
        if (m_OppoTag != null)
            m_OppoTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
    }
    /// <summary>
    /// Not called by CheckAllRedPoint, so the online tab's dot changes only through a direct call.
    /// </summary>
    public void SetOnLineRedPoint(bool IsRedPoint)
    {
        if (m_OnLineTag != null)
            m_OnLineTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
    }
    public void SetCDKRedPoint(bool IsRedPoint)
    {
        if (m_CDKTag != null)
            m_CDKTag.transform.Find("RedPoint").gameObject.SetActive(IsRedPoint);
    }

    #endregion
    #region 暂时处理神器


    /// <summary>
    /// Swaps panels without changing tab looks or the UI cache, unlike SwitchShenWangLiLian.
    /// </summary>
    public void OnShenWangLiLianClick(GameObject obj)
    {

        m_ShenQiRenZhuObj.SetActive(false);
        m_ShenWangLiLianObj.SetActive(true);
    }



    #endregion


}

/// <summary>
/// Each rebuild counts all entries into ALLTypeNum and marked entries into nMark, lays out the
/// rows, and then InitDownInfo reads those two counts for the bottom bar.
/// </summary>
class ShenWangLiLian : ComponentBase
{

    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;

    /// <summary>
    /// Row template found at the ShenWangLiLian child path; InitPanel fetches every list row
    /// through it.
    /// </summary>
    public GameObject m_Tag;
    public UILabel m_DownLabel_1;
    public UILabel m_DownLabel_2;
    public UILabel m_DownLabel_3;
    public UILabel m_MiaoShuLabel;
    public GameObject m_DownCanOpen;
    public GameObject m_DownOpened;
    public GameObject m_DownNoOpen;


    /// <summary>
    /// Parent created once in Awake and passed with the grid to HideChildren and GetChild whenever
    /// rows are rebuilt.
    /// </summary>
    GameObject itemRoot01;
    private UIItemCtrl m_EquipCtrl;

    private int nIndex;

    /// <summary>
    /// nMark counts entries whose ID bit is set in the eMDI_ShenWangLiLian mission data, and
    /// ALLTypeNum counts non-null entries; InitPanel resets and refills both each time it runs.
    /// </summary>
    int nOpenNum;
    int nAllNum;
    int nMark;
    int ALLTypeNum;

    private ArtifactData ArtifactData { get { return GameManager.gameManager.PlayerDataPool.ArtifactData; } }
    /// <summary>
    /// Creates itemRoot01 only if it is missing, binds fields, attaches the bottom CanOpen click,
    /// then calls OnEnable so the list is built straight away.
    /// </summary>
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        InitAttr();

        UIEventListener.Get(this.m_DownCanOpen).onClick = OnClickBtn;

        OnEnable();
    }

    /// <summary>
    /// Fields are found by fixed child paths; a missing path makes Find return null and the
    /// following call throw. The template child gets a ShenWangLiLianTag here.
    /// </summary>
    void InitAttr()
    {
        m_ScrollView = transform.Find("TagList/ScrollView").GetComponent<UIScrollView>();
        m_Grid = transform.Find("TagList/ScrollView/Table").GetComponent<UIGrid>();
        this.m_DownLabel_1 = this.transform.Find("DownItem/Label1").GetComponent<UILabel>();
        this.m_DownLabel_2 = this.transform.Find("DownItem/Label2").GetComponent<UILabel>();
        this.m_DownLabel_3 = this.transform.Find("DownItem/Label3").GetComponent<UILabel>();
        this.m_MiaoShuLabel = this.transform.Find("DownItem/IconLabel").GetComponent<UILabel>();
        this.m_DownCanOpen = this.transform.Find("DownItem/CanOpen").gameObject;
        this.m_DownOpened = this.transform.Find("DownItem/Opened").gameObject;
        this.m_DownNoOpen = this.transform.Find("DownItem/NoOpen").gameObject;
        m_Tag = transform.Find("ShenWangLiLian").gameObject;
        m_EquipCtrl = CheckAndAddComp<UIItemCtrl>(transform.Find("ShenWangLiLian/Item").gameObject);
        CheckAndAddComp<ShenWangLiLianTag>(m_Tag);

    }
    /// <summary>
    /// Builds the list, then listens for Event_UpdateShenWangLiLian, which rebuilds it through the
    /// same InitPanel.
    /// </summary>
    public override void OnEnable()
    {
        InitPanel();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenWangLiLian, InitPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenWangLiLian, InitPanel);
    }

    /// <summary>
    /// Rebuilds only once IsInited is true.
    /// </summary>
    public void OnShow()
    {
        if (IsInited == true)
        {
            InitPanel();
        }
    }

    /// <summary>
    /// Precondition: InitPanel has just set nMark and ALLTypeNum. Hides all three states, then
    /// shows exactly one: Opened when artifact 205 is activated, NoOpen with a red count while
    /// nMark &lt; ALLTypeNum, and CanOpen otherwise. For example, 3 of 5 marked gives [3/5] in red
    /// with NoOpen, and 5 of 5 gives CanOpen. The bracketed hex prefixes are NGUI colour codes.
    /// </summary>
    void InitDownInfo()
    {
        this.m_DownLabel_1.text = StrDictionary.GetClientDictionaryString(38050);
        this.m_DownLabel_2.text = "[ffb966FF]"+StrDictionary.GetClientDictionaryString(38051);
        this.m_DownOpened.SetActive(false);
        this.m_DownNoOpen.SetActive(false);
        this.m_DownCanOpen.SetActive(false);

        if (GameManager.gameManager.PlayerDataPool.ArtifactData.IsArtifactActivated(205))
        {
            this.m_DownOpened.SetActive(true);
            this.m_DownLabel_3.text = "[FFB96F][" + nMark + "/" + ALLTypeNum.ToString() + "]";
        }
        else if (nMark < ALLTypeNum)
        {
            this.m_DownNoOpen.SetActive(true);
            this.m_DownLabel_3.text = "[FF0A0A][" + nMark + "/" + ALLTypeNum.ToString() + "]";
        }
        else
        {
            this.m_DownCanOpen.SetActive(true);
            this.m_DownLabel_3.text = "[FFB96F][" + nMark + "/" + ALLTypeNum.ToString() + "]";
        }
        this.m_MiaoShuLabel.text = StrDictionary.GetClientDictionaryString(38052);
    }

    //剑魂 暂时处理     
    bool GetShouHuStage()
    {
        // Returns true at once if the item equipped in component 10 has an ActiveTime at least
        // 7,200,000 beyond the current server time, compared in the same units.
        CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(10);
        if (item != null && item.ActiveTime - ServerTimeHelper.CurServerTime >= 7200 * 1000)
        {
            return true;
        }
        // Otherwise it scans the backpack list for component 10 with the same test and stops at
        // the first match. The list is handed back with MyListPool.Recycle, so it must not be used
        // after that line.
        var vList = GameManager.gameManager.PlayerDataPool.BackPack.GetEquipedListByComponent(10);
        bool Open = false;
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i] != null && vList[i].ActiveTime - ServerTimeHelper.CurServerTime >= 7200 * 1000)
            {
                Open = true;
                break;
            }
        }
        MyListPool<CItem>.Recycle(vList);
        return Open;
    }

    /// <summary>
    /// Sends CG_OpenShenWangShiLian with SendType 2 and no index. The button is shown only when
    /// nMark has reached ALLTypeNum and artifact 205 is not activated.
    /// </summary>
    public void OnClickBtn(GameObject vObj)
    {
        //神王试炼开启
        CG_OpenShenWangShiLian vNetData = new CG_OpenShenWangShiLian();
        vNetData.SendType = 2;
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    /// <summary>
    /// Each entry's stage is 1 when its ID bit is set in eMDI_ShenWangLiLian, otherwise 2 when
    /// ArtifactData.CheckArtifactConditionOK passes for its GoalType and GoalNum, otherwise 3.
    /// Three passes over the same list add rows in stage order 2, 3, 1, so claimable rows come
    /// first and finished rows last.
    /// </summary>
    public void InitPanel()
    {
        // The counters are zeroed because InitPanel runs on every enable and every update event;
        // without this, the counts would keep adding up.
        ALLTypeNum = 0;

        nMark = 0;
        var MissonItemShu = FB_ShenWangLiLianProvider.Instance.ListData;

        NGUITools.HideChildren(m_Grid, itemRoot01, 0);

        for (int i=0;i< MissonItemShu.Count; i++)
        {
            var iteninfo = MissonItemShu[i];
            if(iteninfo != null)
            {
                // Counting happens only in this first pass; the later passes recompute stages
                // without touching the counters.
                ALLTypeNum++;
                int nStage = 0;
                // The entry ID is the bit tested in the mission value, so an ID missing from the
                // bits leaves the entry unmarked.
                if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_ShenWangLiLian), iteninfo.ID))
                {
                    nMark++;
                    nStage = 1;
                }
                else
                {
                    nStage = ArtifactData.CheckArtifactConditionOK(iteninfo.GoalType, iteninfo.GoalNum, -1) ? 2 : 3;
                }
                if(nStage == 2)
                {
                    // Each row is fetched through NGUITools.GetChild from the m_Tag template,
                    // activated, and given its stage and entry ID through
                    // ShenWangLiLianTag.InitTag.
                    GameObject childObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Tag);
                    childObj.SetActive(true);
                    CheckAndAddComp<ShenWangLiLianTag>(childObj).InitTag(nStage, iteninfo.ID);
                }
            }
        }

        // The second pass recomputes each stage rather than storing it, and adds only stage-3
        // rows.
        MissonItemShu = FB_ShenWangLiLianProvider.Instance.ListData;
        for (int i = 0; i < MissonItemShu.Count; i++)
        {
            var iteninfo = MissonItemShu[i];
            if (iteninfo != null)
            {
                int nStage = 0;
                if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_ShenWangLiLian), iteninfo.ID))
                {
                    nStage = 1;
                }
                else
                {
                    nStage = ArtifactData.CheckArtifactConditionOK(iteninfo.GoalType, iteninfo.GoalNum, -1) ? 2 : 3;
                }
                if (nStage == 3)
                {
                    GameObject childObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Tag);
                    childObj.SetActive(true);
                    CheckAndAddComp<ShenWangLiLianTag>(childObj).InitTag(nStage, iteninfo.ID);
                }
            }
        }

        //最后是完成阶段
        MissonItemShu = FB_ShenWangLiLianProvider.Instance.ListData;
        // The last pass adds only entries whose bit is set, so they show as Opened.
        for (int i = 0; i < MissonItemShu.Count; i++)
        {
            var iteninfo = MissonItemShu[i];
            if (iteninfo != null)
            {
                int nStage = 0;
                if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_ShenWangLiLian), iteninfo.ID))
                {
                    nStage = 1;
                    GameObject childObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Tag);
                    childObj.SetActive(true);
                    CheckAndAddComp<ShenWangLiLianTag>(childObj).InitTag(nStage, iteninfo.ID);
                }
            }
        }
        

        // Once all rows exist, the scroll view is reset and the grid repositioned, and then the
        // bottom bar is refreshed from the new counts.
        m_ScrollView.ResetPosition();
        m_Grid.Reposition();


        InitDownInfo();


    }

}

/// <summary>
/// One list row. InitTag stores the entry ID and stage, and InitReward and InitTopLabel then look
/// the entry up by that ID; both return early without changes when FB_ShenWangLiLianProvider has no
/// such ID.
/// </summary>
class ShenWangLiLianTag : ComponentBase
{
    private GameObject m_ItemCtrl;
    private UITable m_Grid;

    private GameObject m_Opened;
    private GameObject m_CanOpen;
    private GameObject m_NoOpen;
    private UILabel m_DicStrLabel;
    private UISprite m_IconSprite;
    private UILabel m_GoalLabel;
    private UILabel m_DicStrLabel_2;
    /// <summary>
    /// Entry ID from FB_ShenWangLiLianProvider, not a list position. It drives the data lookups,
    /// the claim message and OnClickGoTo.
    /// </summary>
    int m_Index;
    int m_Stage;
    public override void Awake()
    {

        InitAttr();

        OnEnable();
    }
    /// <summary>
    /// Button 0 of the attribute list claims and button 1 navigates, so the list needs at least two
    /// buttons.
    /// </summary>
    void InitAttr()
    {
        m_ItemCtrl = transform.Find("Item").gameObject;
        m_Grid = transform.Find("ItemList").GetComponent<UITable>();
        m_Opened = transform.Find("Right/Opened").gameObject;
        m_CanOpen = transform.Find("Right/CanOpen").gameObject;
        m_NoOpen = transform.Find("Right/NoOpen").gameObject;
        m_DicStrLabel = transform.Find("Top/DicStr").GetComponent<UILabel>();
        m_IconSprite = transform.Find("Top/Icon").GetComponent<UISprite>();
        m_GoalLabel = transform.Find("Top/Label").GetComponent<UILabel>();
        m_DicStrLabel_2 = transform.Find("Top/MoneyNum").GetComponent<UILabel>();
        var vList = GetAttrList();
        vList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickBtn));
        vList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickGoTo));
    }

    /// <summary>
    /// Only stages 1, 2 and 3 show a state object; any other value leaves all three hidden. m_Stage
    /// must be set before InitTopLabel, which reads it through GetStageNum.
    /// </summary>
    public void InitTag(int nStage , int nIndex)
    {
        m_Index = nIndex;
        m_Stage = nStage;
        m_Opened.SetActive(false);
        m_CanOpen.SetActive(false);
        m_NoOpen.SetActive(false);
        switch (m_Stage)
        {
            case 1:
                m_Opened.SetActive(true);
                break;
            case 2:
                m_CanOpen.SetActive(true);
                break;
            case 3:
                m_NoOpen.SetActive(true);
                break;
        }
        InitReward();
        InitTopLabel();
    }

    void InitReward()
    {
        FB_ShenWangLiLian vData = FB_ShenWangLiLianProvider.Instance.GetDataById(m_Index);
        if (null == vData)
        {
            return;
        }

        // Old reward icons are deactivated, then destroyed. Destroy takes effect at frame end, so
        // SetActive(false) hides them at once, and childCount stays fixed while the loop walks
        // down from the last child.
        for (int c = m_Grid.transform.childCount - 1; c >= 0; c--)
        {
            GameObject vChild = m_Grid.transform.GetChild(c).gameObject;
            vChild.SetActive(false);
            GameObject.Destroy(vChild);
        }
        for (int i = 0; i < vData.ItemIdListLength; i++)
        {
            // IDs of 0 or less, and IDs missing from FB_CommonItemProvider, are skipped, so a row
            // can show fewer icons than ItemIdListLength.
            if ( vData.GetItemIdList(i) > 0 && FB_CommonItemProvider.Instance.GetDataById(vData.GetItemIdList(i)) != null)
            {
                CItem pItem = new CItem();
                pItem.ItemId = vData.GetItemIdList(i);
                // Each icon is a copy of the Item child placed under the ItemList table, with the
                // get-path display turned off.
                var pObj = NGUITools.AddChild(m_Grid.gameObject, m_ItemCtrl, false);
                UIItemCtrl pCtrl = CheckAndAddComp<UIItemCtrl>(pObj);
                pCtrl.ChangeItem(pItem);
                pCtrl.m_ShowGetPath = false;
                pCtrl.gameObject.SetActive(true);
            }

        }
        // Repositions once, after all icons are added.
        m_Grid.Reposition();


    }

    void InitTopLabel()
    {

        FB_ShenWangLiLian vData = FB_ShenWangLiLianProvider.Instance.GetDataById(m_Index);
        if (null == vData)
        {
            return;
        }

        this.GetStageNum();
        string vStrDesc = "";
        // A GoalNum of -1 fetches the description string by DicStrId alone; any other value is
        // also passed to GetClientDictionaryString, for example GoalNum 10.
        if (vData.GoalNum == -1)
        {
            vStrDesc = StrDictionary.GetClientDictionaryString(vData.DicStrId);
        }
        else
        {
            vStrDesc = StrDictionary.GetClientDictionaryString(vData.DicStrId, vData.GoalNum);
        }


        this.m_DicStrLabel.text = vStrDesc;

        // The reward amount comes from RewaredNum and the currency icon from RewaredId through
        // GetIconSpriteName.
        this.m_DicStrLabel_2.text = vData.RewaredNum.ToString();
        this.m_IconSprite.spriteName = GetIconSpriteName(vData.RewaredId);
        this.m_GoalLabel.text = GetStageNum();
    }

    /// <summary>
    /// Stage 3 reads (0/1); stages 1 and 2, and any other value, read (1/1).
    /// </summary>
    string GetStageNum()
    {
        if(m_Stage == 3)
        {
            return "(0/1)";
        }
        else
        {
            return "(1/1)";
        }
    }

    /// <summary>
    /// Sends CG_OpenShenWangShiLian with SendType 1 and this row's entry ID; SendType 2 is the
    /// bottom-bar request in ShenWangLiLian.
    /// </summary>
    public void OnClickBtn()
    {
        //神王试炼开启
        CG_OpenShenWangShiLian vNetData = new CG_OpenShenWangShiLian();
        
        vNetData.SendType = 1;
        vNetData.Index = m_Index;

        NetworkSystem.Instance.SendMessage(vNetData);
    }

    /// <summary>
    /// Does nothing while Utils.IsInOtherWorld() is true. Otherwise it routes by entry ID: 1 and 2
    /// open UI 852, 3 opens the shop for item 110010043, and 4 to 6 open UI 309 and, once it opens,
    /// store 1, 6 or 2 in the UI cache. Other IDs do nothing. The stored 2 is the value
    /// ShenQiShenWangPanel.Awake checks with % 10.
    /// </summary>
    public void OnClickGoTo()
    {
        if (Utils.IsInOtherWorld())
        {

            return;
        }
        switch (m_Index)
        {
            case 1:
            case 2:
                UIManager.ShowUI(852, null);
                break;
            case 3:
                ShopHelper.OpenShopBuyItemById(110010043);
                break;
            case 4:
                UIManager.ShowUI(309, new UILoadTask.OnOpenUIDelegate((bool bSync, object[] vParam) =>
                {
                    UIManager.AddCacheUIInfo(1);
                }));
                break;
            case 5:
                UIManager.ShowUI(309, new UILoadTask.OnOpenUIDelegate((bool bSync, object[] vParam) =>
                {          
                    UIManager.AddCacheUIInfo(6);
                }));
                break;
            case 6:
                UIManager.ShowUI(309, new UILoadTask.OnOpenUIDelegate((bool bSync, object[] vParam) =>
                {
                    UIManager.AddCacheUIInfo(2);
                }));
             
                break;
        }
    }


    /// <summary>
    /// Maps a MONEYTYPE value to a sprite name, and unlisted values return an empty string. Two
    /// pairs share a sprite: MONEY_SOUL_STRIKE and MONEY_BIND_SOUL_STRIKE both use gold_008, and
    /// MONEY_XIANSHI_STUFF and MONEY_XSHI_STUFF_JGZJ both use gold_010.
    /// </summary>
    public string GetIconSpriteName(int nId)
    {
        string sName = "";
    
        switch ((MONEYTYPE)nId)
        {
            case MONEYTYPE.MONEY_BINDGOLD:
                sName = "gold_001";
                break;
            case MONEYTYPE.MONEY_GOLD:
                sName = "gold_003";
                break;
            case MONEYTYPE.MONEY_WING_STUFF:
                sName = "gold_005";
                break;
            case MONEYTYPE.MONEY_SOUL_STRIKE:
                sName = "gold_008";
                break;
            case MONEYTYPE.MONEY_XIANSHI_STUFF:
                sName = "gold_010";
                break;
            case MONEYTYPE.MONEY_BIND_SOUL_STRIKE:
                sName = "gold_008";
                break;
            case MONEYTYPE.MONEY_YUANBAO:
                sName = "gold_009";
                break;
            case MONEYTYPE.MONEY_PET_EXP_CARD:
                sName = "gold_012";
                break;
            case MONEYTYPE.MONEY_XSHI_STUFF_JGZJ:
                sName = "gold_010";
                break;
            case MONEYTYPE.MONEY_SELL_GOLD:
                sName = "gold_013";
                break;
            case MONEYTYPE.MONEY_V_GOLD:
                sName = "gold_007";
                break;
            case MONEYTYPE.MONEY_GODENCHAINT:
                sName = "gold_015";
                break;
            case MONEYTYPE.MONEY_HUIGUIDAMO:
                sName = "gold_017";
                break;
            case MONEYTYPE.MONEY_GODENCHAINV:
                sName = "gold_016";
                break;
        }

        return sName;
    }
}
