/*
 * Shows a popup tooltip for the item the player data pool currently marks as the tip item. Init
 * reads that item and its common item table row, then fills in the name, bind state, level or
 * advance requirement, summary text, time limit and use-count limits. It can also build the "get
 * path" list and the action button, and then UpdateSize stacks those sections vertically and keeps
 * the popup inside the UI root. Update calls CheckToClose, which closes the popup when a click or
 * fresh touch lands outside the background sprite and the source item control. Awake must run
 * InitInSpector first, because every later method reads fields it assigns by index from the
 * attribute list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common;
using GameCmd;
using Games.Item;
using Shark;
using UnityEngine;

public class PopTipItem : ComponentBase
{
    /// <summary>
    /// These public references are overwritten by InitInSpector in Awake, so values set on the
    /// component beforehand do not survive.
    /// </summary>
    public UILabel _PopItemName;
    public UIItemCtrl _PopItemCtrl;
    public UILabel _PopItemBindStatic;
    public UILabel _PopItemUseLimit;
    public UILabel _PopItemSummary;
    public GameObject _PopGetPathObj;
    public UIScrollView _PathScrollView;
    public UIGrid _PathGrid;
    public GameObject _GetPathItemObj;
    public UILabel m_NoPathLabel;
    public GameObject m_GetPathBg;
    public GameObject _ButtonObj;
    public ItemButtonLogic _ButtonControl;
    public UIWidget m_AnchorWidget;
    public Transform m_AnchorWidgetTr;
    public UISprite m_BgIcon;
    public UISprite m_QualityBg;
    public UIScrollView m_ItemScrollView;
    public BoxCollider m_CenterBox;

    public GameObject m_DailyLimitObj;
    public UILabel m_CountLimit;
    public UILabel m_TimeLimit;
    public GameObject m_HistoryLimitObj;
    public UILabel m_DailtLimit;
    public UILabel m_HistoryLimit;

    /// <summary>
    /// Common item table row of the selected item, set by Init. CheckTimeLimit and UpdateSize read
    /// it, so they rely on Init having got past its null check.
    /// </summary>
    private FB_CommonItem itemT;
    private UIItemCtrl m_ItemCtrl;
    private CItem m_SelectItem;
    private int m_WarehouseIndex;
    private int m_GuildWarehouseIndex = -1;
    private int m_TreasureWarehouseIndex = -1;
    /// <summary>
    /// Reset to false at the start of each Init and set to true only by ShowButton once all its
    /// checks pass. UpdateSize reads it to decide whether to reserve room for the button row.
    /// </summary>
    private bool m_IsShowButton;
    /// <summary>
    /// Game object of the item control that opened the tip. CheckToClose treats hits on it like
    /// hits on the background, so tapping the source item does not close the popup.
    /// </summary>
    private GameObject m_ButtonGo;
    private Dictionary<int, int> m_CacheBtn = new Dictionary<int, int>();
    /// <summary>
    /// Holder node passed with the grid to HideChildren and GetChild when the path entries are
    /// rebuilt. Awake creates an empty node for it if the attribute list gave none.
    /// </summary>
    private GameObject itemRoot01;

    /// <summary>
    /// Set only by UpdatePosition. Init and the sizing methods use their own parameter of the same
    /// name instead.
    /// </summary>
    private bool bIsRight;

    /// <summary>
    /// Binds fields to fixed slots of the attribute list, so the list must hold at least 25 entries
    /// in this order. Slot 13 is not read, and _ButtonControl is not assigned here.
    /// </summary>
    private void InitInSpector()
    {
        List<GameObject> tmpList = GetAttrList().m_lstGameObj;
        _PopItemName = tmpList[0].GetComponent<UILabel>();
        _PopItemCtrl = CheckAndAddComp<UIItemCtrl>(tmpList[1]);
        _PopItemBindStatic = tmpList[2].GetComponent<UILabel>();
        _PopItemUseLimit = tmpList[3].GetComponent<UILabel>();
        _PopItemSummary = tmpList[4].GetComponent<UILabel>();
        _PopGetPathObj = tmpList[5];
        _PathScrollView = tmpList[6].GetComponent<UIScrollView>();
        _PathGrid = tmpList[7].GetComponent<UIGrid>();
        _GetPathItemObj = tmpList[8];
        m_NoPathLabel = tmpList[9].GetComponent<UILabel>();
        m_GetPathBg = tmpList[10];
        itemRoot01 = tmpList[11];
        _ButtonObj = tmpList[12];
        m_AnchorWidget = tmpList[14].GetComponent<UIWidget>();
        m_AnchorWidgetTr = m_AnchorWidget.transform;
        m_BgIcon = tmpList[15].GetComponent<UISprite>();
        m_QualityBg = tmpList[16].GetComponent<UISprite>();
        m_ItemScrollView = tmpList[17].GetComponent<UIScrollView>();
        m_CenterBox = tmpList[18].GetComponent<BoxCollider>();
        m_DailyLimitObj = tmpList[19];
        m_CountLimit = tmpList[20].GetComponent<UILabel>();
        m_TimeLimit = tmpList[21].GetComponent<UILabel>();
        m_HistoryLimitObj = tmpList[22];
        m_DailtLimit = tmpList[23].GetComponent<UILabel>();
        m_HistoryLimit = tmpList[24].GetComponent<UILabel>();
    }

    public override void Awake()
    {
        // Must come first, since the fallback below and everything else depend on the fields it
        // fills.
        InitInSpector();
        if (null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // OnEnable is called directly here, so any open get-path window is also closed on the
        // popup's first creation.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        // Closes a get-path window left open from an earlier tip so it does not stay on top of the
        // new one.
        if (UIManager.GetUIByUIInfo(EUIID.EUI_GetPathUI) != null)
        {
            UIManager.CloseUI(EUIID.EUI_GetPathUI);
        }
    }

    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// Sets up a pop-in animation anchored on the side facing the clicked item. For the right side
    /// the pivot is the left edge, so scaling grows rightward, and the other way round for the left
    /// side.
    /// </summary>
    void ScaleEffect(bool bIsRight)
    {
        if (null != m_AnchorWidget)
        {
            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                // Children are shifted by half the widget width so content stays centered once the
                // pivot moves to an edge. For example, a width of 400 puts each child at x = 200,
                // or at x = -200 on the left side.
                for (int i = 0; i < m_AnchorWidgetTr.childCount; i++)
                {
                    m_AnchorWidgetTr.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width / 2, 0, 0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int i = 0; i < m_AnchorWidgetTr.childCount; i++)
                {
                    m_AnchorWidgetTr.GetChild(i).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0, 0);
                }
            }
            // An existing TweenScale is reused, so reopening the popup does not pile up
            // components.
            TweenScale ts = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (ts == null)
            {
                ts = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            ts.from = Vector3.zero;
            ts.to = new Vector3(1f, 1f, 1f);
            ts.style = UITweener.Style.Once;
            ts.duration = 0.25f;
            ts.delay = 0f;
            // Ignoring time scale lets the 0.25 second pop play even when game time is slowed or
            // paused.
            ts.ignoreTimeScale = true;
            // By its keyframes, the curve reaches 0.65 of full scale a quarter of the way through
            // and then eases into 1.
            ts.animationCurve = new AnimationCurve(new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f), new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
        }
    }

    //init item , from list click or set button
    public void Init(Vector3 pos, bool bIsRight, bool bShowGetPath, bool bIsShowButton, int nWarehouseIndex,
                     int GuildWarehouseIndex, int TreasureWarehouseIndex)
    {
        // Runs before the null check below, so the animation still plays when there is no tip
        // item.
        ScaleEffect(bIsRight);
        // The item and the source control come from the shared player data pool, so callers must
        // set TipItem and ItemCtrl before calling Init.
        m_SelectItem = GameManager.gameManager.PlayerDataPool.TipItem;
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.ItemCtrl;
        m_WarehouseIndex = nWarehouseIndex;
        m_GuildWarehouseIndex = GuildWarehouseIndex;
        m_TreasureWarehouseIndex = TreasureWarehouseIndex;
        if (null != m_ItemCtrl)
        {
            m_ButtonGo = m_ItemCtrl.gameObject;
        }
        else
        {
            m_ButtonGo = null;
        }
        m_IsShowButton = false;
        if (null == m_SelectItem)
        {
            LogModule.ErrorLog("PopItem.OnEnable TipItem of PlayerData is null !");
            return;
        }
        itemT = m_SelectItem.GetCommonItemTab;
        _PopItemCtrl.ChangeItem(m_SelectItem);
        UIManager.SetLabel(_PopItemName, GetPopItemNameContent(itemT));
        this.SetBindType(this._PopItemBindStatic, this.m_SelectItem);
        GetPopItemUserLimit(itemT, _PopItemUseLimit);
        UIManager.SetLabel(_PopItemSummary, GetPopItemSummaryContent(itemT));

        CheckTimeLimit();

        // A lifetime limit takes precedence over a daily one. This branch shows the history block,
        // writing the daily count into m_DailtLimit and the lifetime count into m_HistoryLimit.
        if (itemT.UseLimitNumTotal > 0)
        {
            m_HistoryLimitObj.SetActive(true);
            // The mission value packs a count in its last two decimal digits, with a refresh value
            // above them. The count is shown only when that upper part matches CheckRefreshTime.
            // For example, 1234503 splits into 12345 and 3; if the refresh value is 12345 and
            // UseLimitNum is 5, the label reads "3/5", and otherwise "0/5".
            int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)itemT.LimitMDId);
            int missionRefreshData = TimeCheckHelp.CheckRefreshTime(missionData, ERefreshType.ERT_UTC);
            int currentMissionData = 0;
            if (missionData / 100 == missionRefreshData)
                currentMissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)itemT.LimitMDId) % 100;
            // Pooled builder; it is recycled right after ToString so it can be handed out again.
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(currentMissionData);
            sb.Append("/");
            sb.Append(itemT.UseLimitNum);
            string limit = sb.ToString();
            MyStrBuilder.Recycle(sb);
           
            m_DailtLimit.text = limit;

            sb = MyStrBuilder.Get();
            // The lifetime count comes from the item's own ItemUseCount, not from mission data.
            sb.Append(m_SelectItem.ItemUseCount);
            sb.Append("/");
            sb.Append(itemT.UseLimitNumTotal);
            limit = sb.ToString();
            MyStrBuilder.Recycle(sb);
           
            m_HistoryLimit.text = limit;

        }
        else if (itemT.UseLimitNum > 0)
        {
            m_DailyLimitObj.SetActive(true);
            int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)itemT.LimitMDId );
            int missionRefreshData = TimeCheckHelp.CheckRefreshTime(missionData, ERefreshType.ERT_UTC);
            int currentMissionData = 0;
            if (missionData / 100 == missionRefreshData)
                currentMissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)itemT.LimitMDId) % 100;
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(currentMissionData);
            sb.Append("/");
            sb.Append(itemT.UseLimitNum);
            string limit = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_CountLimit.text = limit;
        }
        else
        {
            // With neither limit the daily block is hidden. The history block is left untouched
            // here.
            m_DailyLimitObj.SetActive(false);
        }

        // UpdateSize later uses the same flag to reserve space, so the list must be built first
        // for its height to be right.
        if (bShowGetPath)
        {
            _PopGetPathObj.SetActive(true);
            InitGetPathList();
        }
        // The action button is never offered for auction tips, whatever the caller asks for.
        if (GameManager.gameManager.PlayerDataPool.IsAuctionTip == false && bIsShowButton)
            ShowButton();
        // Comes last because it measures the summary and the sections activated above.
        UpdateSize(pos, bShowGetPath, bIsRight);
    }

    /// <summary>
    /// Fills the remaining-time label from millisecond timestamps, multiplying by 10000 to get the
    /// 100-nanosecond ticks DateTime uses.
    /// </summary>
    void CheckTimeLimit()
    {
        // The label is shown only for items that have a lifetime, but its text and color are
        // computed either way.
        if (itemT.ExistTime > 0)
        {
            m_TimeLimit.gameObject.SetActive(true);
        }
        else
        {
            m_TimeLimit.gameObject.SetActive(false);
        }

        long validTime = m_SelectItem.ActiveTime;
        long now = ServerTimeHelper.CurServerTime;

        // An ActiveTime of -1 is treated as not yet counting down, so expiry is projected as now
        // plus ExistTime seconds. For example, ExistTime 3600 gives an end one hour out, so Days
        // is 0, Hours is 1 and the label reads "1" plus the hours text.
        if (validTime == -1)
        {
            validTime  = (now + itemT.ExistTime * 1000) * 10000;
        }
        else
        {
            validTime = validTime * 10000;
        }

        DateTime validDateTime = new DateTime(validTime);
        DateTime nowDateTime = new DateTime(now * 10000);

        // A positive remainder is shown in the normal color as the largest whole unit. When one
        // minute or less remains, no branch matches and the text keeps its previous value.
        if (validTime - (now * 10000) > 0)
        {
            m_TimeLimit.color = Utils.GetColorByString("d3d589", false);
            TimeSpan tsValid = new TimeSpan(validDateTime.Ticks);
            TimeSpan tsNow = new TimeSpan(nowDateTime.Ticks);
            // Duration makes the span non-negative, so the unit fields are never negative.
            TimeSpan tsResult = tsValid.Subtract(tsNow).Duration();

            if (tsResult.Days > 0)
            {
                m_TimeLimit.text = tsResult.Days + StrDictionary.GetClientDictionaryString(1662160);
            }
            else if (tsResult.Hours > 0)
            {
                m_TimeLimit.text = tsResult.Hours + StrDictionary.GetClientDictionaryString(1662161);
            }
            else if (tsResult.Minutes > 0)
            {
                m_TimeLimit.text = tsResult.Minutes + StrDictionary.GetClientDictionaryString(1662162);
            }
        }
        else
        {
            // An expired time, or exactly zero remaining, shows the expired text in red.
            m_TimeLimit.color = Utils.GetColorByString("ff0a0a", false);
            m_TimeLimit.text = StrDictionary.GetClientDictionaryString(1662163);
        }
    }

    private void InitGetPathList()
    {
        // The path info row comes from the item's GetPathID. If it is missing, both the no-path
        // label and the path background keep their previous state.
        FB_GetPathInfo infoT = FB_GetPathInfoProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.GetPathID);
        if (null == infoT)
        {
            return;
        }
        // A NoPathID of -1 means the item has real paths. Any other value is itself the dictionary
        // id of the "no path" text.
        if (infoT.NoPathID == -1)
        {
            m_NoPathLabel.gameObject.SetActive(false);
            m_GetPathBg.SetActive(true);
            //get data list
            List<int> getPathIdList = GetPathIdList(hotfix.FB.FBTools.GetListInt(infoT.GetGetPathInfoIDList, infoT.GetPathInfoIDListLength));
            // When every id is filtered out, the grid is left as it was and the background stays
            // shown.
            if (getPathIdList.Count > 0)
            {
                //create get path item
                NGUITools.HideChildren(_PathGrid, itemRoot01, 0);
                for (int i = 0; i < getPathIdList.Count; i++)
                {
                    FB_GetPathBase baseTab = FB_GetPathBaseProvider.Instance.GetDataById(getPathIdList[i]);
                    if (null == baseTab)
                    {
                        // A missing base row returns at once, so later ids are skipped and
                        // Reposition and ResetPosition do not run.
                        return;
                    }
                    // Each entry is obtained from the grid with _GetPathItemObj as the template.
                    // CheckAndAddComp then makes sure it carries a GetPathItem before InitItem
                    // receives the base row, the item id and the position.
                    GameObject pathItemObj = NGUITools.GetChild(_PathGrid.gameObject, itemRoot01, _GetPathItemObj);
                    GetPathItem getPathItem = CheckAndAddComp<GetPathItem>(pathItemObj);
                    getPathItem.InitItem(baseTab, m_SelectItem.ItemId, i);
                }
                // The grid is repositioned only after all entries exist, and then the scroll view
                // is reset to its start.
                _PathGrid.Reposition();
                _PathScrollView.ResetPosition();
            }
        }
        else
        {
            m_NoPathLabel.gameObject.SetActive(true);
            m_GetPathBg.SetActive(false);
            m_NoPathLabel.text = StrDictionary.GetClientDictionaryString(infoT.NoPathID);
        }
    }

    /// <summary>
    /// Drops the -1 placeholders and keeps the order and any duplicates. For example, [3, -1, 7]
    /// becomes [3, 7], and an empty input gives an empty list.
    /// </summary>
    public static List<int> GetPathIdList(List<int> vDataList)
    {
        List<int> pathBaseList = new List<int>();
        //remove illegal ids
        for (int i = 0; i < vDataList.Count; i++)
        {
            if (vDataList[i] != -1)
            {
                pathBaseList.Add(vDataList[i]);
            }
        }
        return pathBaseList;
    }
    public void CheckToClose()
    {
        // Editor and standalone builds use the mouse, and only on the frame the left button goes
        // down. Other platforms use touches.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool bMouseAway = true;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
                // RaycastAll checks every collider along the ray, so the popup stays open if the
                // background or source control is anywhere in the stack, even under other
                // colliders.
                RaycastHit[] hits = Physics.RaycastAll(ray);

                int isCount = hits.Length;
                for (int i = 0; i < isCount; i++)
                {
                    RaycastHit hit = hits[i];
                    if (hit.collider.gameObject == m_BgIcon.gameObject)
                    {
                        bMouseAway = false;
                        break;
                    }
                    else if (m_ButtonGo != null && hit.collider.gameObject == m_ButtonGo)
                    {
                        bMouseAway = false;
                        break;
                    }
                        
                }

                if (bMouseAway)
                {
                    this.ClosePopItemUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bMouseAway = true;
                for (int index = 0; index < Input.touchCount; ++index)
                {
                    Touch touch = Input.GetTouch(index);

                    // A touch that is moving, held still or ending keeps the popup open for this
                    // frame without any raycast. Only other phases, such as a new touch, are
                    // tested for hits, so a drag that passes outside never closes it.
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                    {
                        bMouseAway = false;
                        break;
                    }
                    Ray ray = UICamera.mainCamera.ScreenPointToRay(touch.position);
                    RaycastHit[] hits = Physics.RaycastAll(ray);

                    int isCount = hits.Length;
                    for (int i = 0; i < isCount; i++)
                    {
                        RaycastHit hit = hits[i];
                        if (hit.collider.gameObject == m_BgIcon.gameObject)
                        {
                            bMouseAway = false;
                            break;
                        }
                        else if (m_ButtonGo != null && hit.collider.gameObject == m_ButtonGo)
                        {
                            bMouseAway = false;
                            break;
                        }
                    }
                    // One touch on the popup is enough to keep it open, so the remaining touches
                    // are not examined.
                    if (bMouseAway == false)
                        break;
                }

                if (bMouseAway)
                {
                    this.ClosePopItemUI();
                }
            }
        }
    }

    private string GetPopItemNameContent(FB_CommonItem select_item)
    {
        string name = select_item.Name;
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, EFunctionOpenType.EFOT_UI_DIAMOND))
        {
            if (m_SelectItem.IsDiamond())
            {
                if (FB_DiamondBaseProvider.Instance.GetDataById(m_SelectItem.ItemId) != null)
                {
                    int diamondOfstLvl = m_SelectItem.CuiLianLevel;
                    if (diamondOfstLvl > 0)
                    {
                        if (FB_DiamondCuiLianProvider.Instance.GetDataById(diamondOfstLvl) != null)
                        {
                            name += "============";
                        }
                    }
                }
            }
        }
        return select_item.Name;
    }

    private string GetPopItemIconContent(FB_CommonItem select_item)
    {
        return select_item.Icon;
    }

    private int GetItemQuality(FB_CommonItem select_item)
    {
        return select_item.Quality;
    }

    /// <summary>
    /// Bound items get a green label and unbound ones red. The color strings are NGUI-style
    /// [RRGGBBAA] tags.
    /// </summary>
    private void SetBindType(UILabel label, CItem item)
    {
        if (item.BindFlag)
            UIManager.SetLabelColor(label, "[03F10AFF]");
        else
            UIManager.SetLabelColor(label, "[BB1B1BFF]");
        UIManager.SetLabel(label, GetPopItemBindStaticContent(item));
    }

    private string GetPopItemBindStaticContent(CItem item)
    {
        if (item.BindFlag)
            return StrDictionary.GetClientDictionaryString(1662164);
        else
            return StrDictionary.GetClientDictionaryString(1662165);
    }

    /// <summary>
    /// A level requirement takes precedence over an advance requirement. Values of 1 or less count
    /// as none, leaving the default text and the label's current color. For example,
    /// MinLevelRequire 30 with a player at level 25 shows the level text in red.
    /// </summary>
    private void GetPopItemUserLimit(FB_CommonItem select_item, UILabel vLabel)
    {
        string content = StrDictionary.GetClientDictionaryString(1662166);
        if (select_item.MinLevelRequire > 1)
        {
            content = Utils.GetLvlString(select_item.MinLevelRequire) + Utils.Ji;
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level < select_item.MinLevelRequire)
            {
                vLabel.color = Color.red;
            }
            else
            {
                vLabel.color = Color.white;
            }
        }
        else if (select_item.MinAdvRequire > 1)
        {
            // If the advance row is missing, the default text stays, but the color is still set by
            // comparing the player's advance ID.
            FB_AdvancedBase adv = FB_AdvancedBaseProvider.Instance.GetDataById(select_item.MinAdvRequire);
            if (null != adv)
            {
                content = adv.Name;
            }
            if (GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID < select_item.MinAdvRequire)
            {
                vLabel.color = Color.red;
            }
            else
            {
                vLabel.color = Color.white;
            }
        }
        vLabel.text = content;
    }

    private string GetPopItemSummaryContent(FB_CommonItem select_item)
    {
        string content;
        // For subclasses 200 and 201, Tips is a format string whose {0} receives the item count in
        // green followed by a gray tag. The gray tag then replaces the tip's [43596b] color tag.
        if (select_item.SubClassID == 200 || select_item.SubClassID == 201)
        {
            StringBuilder tmpSb = MyStrBuilder.Get();
            {
                tmpSb.Append("[00c200]");
                tmpSb.Append(Utils.GetBigValueString(m_SelectItem.ItemCount));
                tmpSb.Append("[C4C4C4]");
            }
            var serValue = tmpSb.ToString();
            MyStrBuilder.Recycle(tmpSb);
            var itemBless = serValue;
            return string.Format(select_item.Tips, itemBless).Replace("[43596b]", "[C4C4C4]");
        }
        else if (select_item.UseLogicId == 29)
        {
            FB_CommonItem runeItem = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
            if (runeItem == null)
                return "";

            List<FB_RunesTreasureBase> treasureBaseValues = FB_RunesTreasureBaseProvider.Instance.ListData;
            if (treasureBaseValues == null)
                return "";

            //寻找可抽取的最近塔层数
            FB_RunesTreasureBase base1 = null;
            // The loop stops at the first row whose TowerId is above the player's max tower, so
            // base1 ends as the last row before that point in list order. For example, with rows
            // for towers 10, 20 and 30 and a max of 25, base1 is the tower 20 row.
            for (int i = 0; i < treasureBaseValues.Count; i++)
            {
                FB_RunesTreasureBase val = treasureBaseValues[i];
                if (val == null)
                    continue;

                int myMaxTower = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_MaxTowerID);

                if (val.TowerId > myMaxTower)
                {
                    break;
                }
                base1 = val;
            }

            //获取所有符文式神
            List<FB_RuneAttr> runeTable = FB_RuneAttrProvider.Instance.ListData;
            if (runeTable == null)
                return "";

            List<int> tableIDs = new List<int>();
            for (int i = 0; i < runeTable.Count; i++)
            {
                FB_RuneAttr val = runeTable[i];
                if (val == null)
                    continue;

                // Rows whose UnlockTowID is -1 are never listed, whatever the tower progress.
                if ((FB_CommonItemProvider.Instance.GetDataById(val.ID).Quality == runeItem.Quality) && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_MaxTowerID) >= val.UnlockTowID && val.UnlockTowID != -1)
                    tableIDs.Add(val.ID);
            }

            //筛除目前可抽到的符文式神
            if (base1 != null)
            {
                for (int i = 0; i < base1.ItemListLength; i++)
                {
                    // List.Remove drops only the first matching id, so an id added twice leaves
                    // one copy.
                    tableIDs.Remove(base1.GetItemList(i));
                }
            }

            string extraText = "";
            // Names are joined with "、", with no separator after the last id.
            for (int i = 0; i < tableIDs.Count; i++)
            {
                FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(tableIDs[i]);
                if (item != null)
                {
                    extraText += item.Name;
                    if (i != tableIDs.Count - 1)
                    {
                        extraText += "、";
                    }
                }
            }
            // "#r" and a literal backslash-n in the table text both become real line breaks.
            return select_item.Tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n") + extraText;
        }
        else
        {
            content =  select_item.Tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");
            // A MenPaiRequire of -1 means no class requirement. Otherwise a line naming the class
            // is added.
            if (m_SelectItem.GetCommonItemTab.MenPaiRequire != -1)
            {
                FB_ChangeJobBase changeJobBase =
                    FB_ChangeJobBaseProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.MenPaiRequire);
                if (null != changeJobBase)
                {
                    content += "\n";
                    // Job ids with the same value divided by 10 are treated as one line. For
                    // example, if 23 is required, a player at 21 gets text 1662167, a player at 25
                    // gets text 1662168, and a player at 31 is in another group and also gets
                    // 1662167.
                    if (GameManager.gameManager.PlayerDataPool.ChangeJobId/10 == m_SelectItem.GetCommonItemTab.MenPaiRequire/10)
                    {
                        if (GameManager.gameManager.PlayerDataPool.ChangeJobId <
                            m_SelectItem.GetCommonItemTab.MenPaiRequire)
                        {
                            content += StrDictionary.GetClientDictionaryString(1662167) + changeJobBase.MenPaiName;
                        }
                        else
                        {
                            content += StrDictionary.GetClientDictionaryString(1662168) + changeJobBase.MenPaiName;
                        }
                    }
                    else
                    {
                        content += StrDictionary.GetClientDictionaryString(1662167) + changeJobBase.MenPaiName;
                    }
                }
            }

            // A fixed separator string is appended only when the diamond UI is open, the item is a
            // diamond with a base row, and it has a refinement level above zero with a table row.
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, EFunctionOpenType.EFOT_UI_DIAMOND))
            {
                if (m_SelectItem.IsDiamond())
                {
                    FB_DiamondBase fB_DiamondBase = FB_DiamondBaseProvider.Instance.GetDataById(m_SelectItem.ItemId);
                    if (fB_DiamondBase != null)
                    {
                        int diamondOfstLvl = m_SelectItem.CuiLianLevel;
                        if (diamondOfstLvl > 0)
                        {
                            FB_DiamondCuiLian paramDiamondCuiLian =
                                FB_DiamondCuiLianProvider.Instance.GetDataById(diamondOfstLvl);
                            if (paramDiamondCuiLian != null)
                            {
                                string openstr = "===================================";
                                content += openstr;
                            }
                        }
                    }
                }
            }
            return content;
        }
    }
    public void ClosePopItemUI()
    {
        // Clears the source control's selection before dropping the reference, so the item in the
        // list does not stay highlighted.
        if (m_ItemCtrl != null)
            m_ItemCtrl.SetSelect(false);
        m_ItemCtrl = null;
        UIManager.CloseUI(EUIID.EUI_TipItem);
        // Stores the frame on which the tip closed in GameManager.TipFrameCount.
        GameManager.TipFrameCount = Time.frameCount;
    }
    private enum EButtonType
    {
        Type_Item = 0,
        Type_Equip = 1,
        Type_GodEquip = 2,
        Type_NoBtn = 3
    }


    public void UpdateSize(Vector3 pos, bool bShowGetPath, bool bIsRight)
    {
        // Height starts at 172 for the header, and each section below is placed at the running
        // total and then adds its own height, stacking downward.
        int width = m_BgIcon.width;
        int height = 172;

        // Summary content taller than 241 gets a fixed 250-high box with dragging enabled. Shorter
        // content gets a box its own size, raised by half the gap to 250, with dragging off. For
        // example, content 200 high gives nDis = 50, center y = 25 and height 372.
        if (m_ItemScrollView.bounds.size.y > 241)
        {
            m_CenterBox.center = Vector3.zero;
            m_CenterBox.size = new Vector3(m_ItemScrollView.bounds.size.x, 250, m_ItemScrollView.bounds.size.z);
            m_ItemScrollView.disableDragIfFits = false;
            height += 250;
        }
        else
        {

            int nDis = 250 - (int)m_ItemScrollView.bounds.size.y;
            m_CenterBox.center = new Vector3(0, nDis / 2, 0);
            m_CenterBox.size = m_ItemScrollView.bounds.size;
            m_ItemScrollView.disableDragIfFits = true;
            height += (int)m_ItemScrollView.bounds.size.y;
        }

        // The limit block uses the same precedence as Init: 100 units for the two-line history
        // block and 60 for the daily one.
        if (itemT.UseLimitNumTotal > 0)
        {
            m_DailyLimitObj.transform.localPosition = new Vector3(0, -height, 0);
            height += 100;
        }
        else if (itemT.UseLimitNum > 0)
        {
            m_DailyLimitObj.transform.localPosition = new Vector3(0, -height, 0);
            height += 60;
        }

        if (bShowGetPath)
        {
            _PopGetPathObj.transform.localPosition = new Vector3(0, -height + 10, 0);
            // Reads the label state set by InitGetPathList, so a no-path message takes 90 units
            // and a path list 170.
            if (m_NoPathLabel.gameObject.activeSelf)
            {
                height += 90;
            }
            else
            {
                height += 170;
            }
        }

        if (m_IsShowButton)
        {
            _ButtonObj.transform.localPosition = new Vector3(0, -height + 10, 0);
            height += 90;
        }


        // The anchor moves half the background width toward the chosen side before clamping.
        if (bIsRight)
        {
            pos.x += width / 2;
        }
        else
        {
            pos.x -= width / 2;
        }

        m_BgIcon.height = height;

        UIRoot uiRoot = UIRoot.list[0];
        if (uiRoot == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }
        // manualHeight / 2 is integer division, done before the cast. If the bottom would fall
        // below the screen, pos.y is raised: for example, with halfH 360 and height 500, a pos.y
        // of 0 becomes 140.
        float fHalfH = (float)(uiRoot.manualHeight / 2);
        if (pos.y + fHalfH < m_BgIcon.height)
        {
            pos.y = m_BgIcon.height - fHalfH;
        }

        float fHalfW = (float)(uiRoot.manualWidth / 2);
        // Only right-side popups are clamped horizontally, keeping their right edge within half
        // the root width.
        if (bIsRight)
        {
            if (pos.x + width / 2 > fHalfW)
            {
                pos.x = fHalfW - width / 2;
            }
        }

        this.transform.localPosition = pos;
    }
    //show button
    public void ShowButton()
    {
        if (m_ItemCtrl == null)
            return;

        if (m_ItemCtrl.m_IsEquiped)
            return;

        if (m_SelectItem.ItemGuid < 0)
            return;

        if (FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID) == null)
            return;

        m_IsShowButton = true;
        _ButtonObj.SetActive(true);
    }

    /// <summary>
    /// Only stores the side flag; nothing is moved or redrawn here.
    /// </summary>
    public void UpdatePosition(bool nIsRight)
    {
        bIsRight = nIsRight;
    }
}
