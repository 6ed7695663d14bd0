/*
 * A Unity UI component that shows a ranked player list, the details of one selected player, and
 * the local player's own standing. On enable it either sends a rank data request, leaving the main
 * panel hidden, or builds the panel at once from the cached data pool. InitPanel also runs
 * whenever Event_UpdateZhongShenDianPanel is raised. It fills the left list from pooled child
 * objects named by their index, then auto-selects the first entry. Selecting an entry stores it in
 * CurPlayerData and refreshes the right side (tier icon, ladder rank, combat power, season
 * history) and the center (title, 3D model rendered to a texture, VIP digits, name).
 */
using System;
using System.Collections.Generic;
using Games.FakeObject;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class ZhongShenDianUILogic : ComponentBase
{
    private GameObject UnitPrefab;
    private UIGrid ListRoot;
    private UIScrollView ScrollView;
    private UICenterOnChild CenterOnChild;

    private GameObject CombatRoot;
    private UILabel CurSeasonRank;

    private GameObject HistoryRankUnit;
    private UIGrid HistoryListRoot;
    private UIScrollView HistoryScrollView;
    private UISprite ZhongShenDianIcon;
    private Transform VipRoot;
    private UILabel PlayerName;
    private UILabel MyRank;
    private UILabel MyPoint;
    private UILabel MyCount;
    private UILabel EnterTips;
    private UILabel NextRefreshTime;

    private GameObject MainPanel;

    private UITexture m_TexFakeObj;
    private UISprite TitleSprite;
    private GameObject TitleEffectRoot;
    /// <summary>
    /// Name of the title effect last applied, so the atlas and animation prefix are reset only when
    /// the effect changes; empty until the first effect is shown.
    /// </summary>
    private string m_titleEffectName = "";

    private Transform IconEffectRoot;
    private GameObject mCombatPowerPrefab;

    private FakeObject FakeObj;
    /// <summary>
    /// Currently selected list entry. It stays null until a unit is clicked or auto-selected, and
    /// it survives panel refreshes. While it is null, OnLookOtherBtnClick does nothing.
    /// </summary>
    private ZhongShenDianPlayerData CurPlayerData;
    private string EFFECT_NAME_ZhanDouli;

    /// <summary>
    /// Read from the global data pool on every access, so no copy is kept here.
    /// </summary>
    private ZhongShenDianData ZhongShenDianData
    {
        get { return GameManager.gameManager.PlayerDataPool.ZhongShenDianData; }
    }

    private CombatShow m_CombatShow = null;
    private UISpriteAnimation m_titleEffectAnimation;
    private UISprite m_titleEffectSprite;
    List<UIAtlas> m_atlasArr = null;

    public override void Awake()
    {
        // InitAttr must run first, because CombatRoot and mCombatPowerPrefab used below are only
        // assigned there.
        InitAttr();

        var combatPowerObj = NGUITools.AddChild(CombatRoot, mCombatPowerPrefab, false);
        m_CombatShow = this.CheckAndAddComp<CombatShow>(combatPowerObj, true, null);
        // OnEnable is called explicitly after this registration; a refresh event raised after this
        // point rebuilds the panel through InitPanel.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateZhongShenDianPanel, InitPanel);
        this.OnEnable();
    }

    /// <summary>
    /// Binds widgets by fixed positions in the attribute list, indexes 0 to 22 plus buttons 0 and
    /// 1, so the list's order must match these indexes. Index 22 supplies both the title effect
    /// sprite and its animation.
    /// </summary>
    private void InitAttr()
    {
        AttributeList attributeList = GetAttrList();
        UnitPrefab = attributeList.m_lstGameObj[0];
        ListRoot = attributeList.m_lstGameObj[1].GetComponent<UIGrid>();
        ScrollView = attributeList.m_lstGameObj[2].GetComponent<UIScrollView>();
        CenterOnChild = attributeList.m_lstGameObj[3].GetComponent<UICenterOnChild>();

        CombatRoot = attributeList.m_lstGameObj[4];
        CurSeasonRank = attributeList.m_lstGameObj[5].GetComponent<UILabel>();

        HistoryRankUnit = attributeList.m_lstGameObj[6];
        HistoryListRoot = attributeList.m_lstGameObj[7].GetComponent<UIGrid>();
        // The history scroll view is not in the list; it is taken from the parent of the history
        // grid.
        HistoryScrollView = HistoryListRoot.transform.parent.GetComponent<UIScrollView>();
        ZhongShenDianIcon = attributeList.m_lstGameObj[8].GetComponent<UISprite>();
        VipRoot = attributeList.m_lstGameObj[9].transform;
        PlayerName = attributeList.m_lstGameObj[10].GetComponent<UILabel>();
        MyRank = attributeList.m_lstGameObj[11].GetComponent<UILabel>();
        MyPoint = attributeList.m_lstGameObj[12].GetComponent<UILabel>();
        MyCount = attributeList.m_lstGameObj[13].GetComponent<UILabel>();
        EnterTips = attributeList.m_lstGameObj[14].GetComponent<UILabel>();
        NextRefreshTime = attributeList.m_lstGameObj[15].GetComponent<UILabel>();

        MainPanel = attributeList.m_lstGameObj[16];
        m_TexFakeObj = attributeList.m_lstGameObj[17].GetComponent<UITexture>();
        TitleSprite = attributeList.m_lstGameObj[18].GetComponent<UISprite>();
        TitleEffectRoot = attributeList.m_lstGameObj[19];
        IconEffectRoot = attributeList.m_lstGameObj[20].transform;
        mCombatPowerPrefab = attributeList.m_lstGameObj[21];
        m_titleEffectSprite = attributeList.m_lstGameObj[22].GetComponent<UISprite>();
        m_titleEffectAnimation = attributeList.m_lstGameObj[22].GetComponent<UISpriteAnimation>();
        EventDelegate.Add(attributeList.m_lstUIButton[0].onClick, OnLookOtherBtnClick);
        EventDelegate.Add(attributeList.m_lstUIButton[1].onClick, OnHelpBtnClick);

        // A single FakeObject is created here and reinitialized by InitCenter for every selection.
        FakeObj = new FakeObject();
        CurPlayerData = null;
        EFFECT_NAME_ZhanDouli = "BG_ui_zhandouli_01_pop";
    }

    public override void OnDestroy()
    {
        // Unregistering before the references below are cleared stops a later event from calling
        // InitPanel on released widgets.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateZhongShenDianPanel, InitPanel);

        this.OnDisable();

        UnitPrefab = null;
        ListRoot = null;
        ScrollView = null;
        CenterOnChild = null;

        CombatRoot = null;
        CurSeasonRank = null;

        HistoryRankUnit = null;
        HistoryListRoot = null;
        HistoryScrollView = null;
        ZhongShenDianIcon = null;
        VipRoot = null;
        PlayerName = null;
        MyRank = null;
        MyPoint = null;
        MyCount = null;
        EnterTips = null;
        NextRefreshTime = null;

        MainPanel = null;
        m_TexFakeObj = null;
        TitleSprite = null;
        TitleEffectRoot = null;
    }

    public override void OnEnable()
    {
        // FakeObj is created in InitAttr, so this check only matters if OnEnable runs before Awake
        // has set it.
        if (FakeObj != null)
            FakeObj.ShowFakeObj();

        // Kept hidden until InitLeft finds at least one entry to show.
        MainPanel.SetActive(false);

        // When the pool allows a request, the panel is not built here; the early return leaves
        // that to the refresh event.
        if (this.ZhongShenDianData.CanRequestData() == true)
        {
            CG_GetZhongShenDianRankData_Ask ask = new CG_GetZhongShenDianRankData_Ask();
            Shark.NetworkSystem.Instance.SendMessage(ask);
            return;
        }

        InitPanel();
    }

    /// <summary>
    /// The unit's name is the data index written by InitLeft, so the name maps straight to
    /// DataList. A non-numeric name, or an index with no data, leaves the current selection
    /// unchanged.
    /// </summary>
    public void OnZhongShenDianUnitBtnClick(GameObject go)
    {
        int index = -1;
        if (int.TryParse(go.name, out index) == false)
            return;

        CurPlayerData = this.ZhongShenDianData.GetZhongShenDianDataByIndex(index);
        if (CurPlayerData == null)
            return;

        // All highlights are cleared before the clicked unit is marked, so only one unit appears
        // selected.
        this.ClearAllBtnSelect();
        SetButtonSelect(go.transform, true);

        InitRight();
        InitCenter();
        // Scrolls the list so the clicked unit is centered.
        CenterOnChild.CenterOn(go.transform);
    }

    public void OnLookOtherBtnClick()
    {
        if (CurPlayerData == null)
            return;

        // Asks the server for the selected player's ladder data; the ladder type, season and
        // request type are fixed values.
        CG_LadderData scmd = new CG_LadderData();
        scmd.LadderType = (int) eLadderType.ShenDian;
        scmd.TargetGuid = CurPlayerData.CharGuid;
        scmd.SeasonId = 0;
        scmd.Type = 2;
        Shark.NetworkSystem.Instance.SendMessage(scmd);
    }

    public void OnHelpBtnClick()
    {
        string strtitle = StrDictionary.GetClientDictionaryString(71209);
        string strcontent = StrDictionary.GetClientDictionaryString(71208);
        HelpTipsUI.OpenWaitBox(strtitle, strcontent);
    }

    /// <summary>
    /// The bottom section is refreshed even when the list is empty.
    /// </summary>
    void InitPanel()
    {
        InitLeft();
        InitButtom();

        // Child 0 is named "0" by InitLeft, so the auto-selection picks DataList[0]. An existing
        // selection is kept as is.
        if (CurPlayerData == null && this.ZhongShenDianData.DataList.Count > 0)
        {
            OnZhongShenDianUnitBtnClick(ListRoot.transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Reuses grid children by position, creates only the missing ones, and hides the surplus. For
    /// example, 5 entries with 8 existing children update children 0–4 and hide 5–7; 10 entries
    /// would instantiate 2 new units.
    /// </summary>
    void InitLeft()
    {
        List<ZhongShenDianPlayerData> playerDataList = this.ZhongShenDianData.DataList;

        MainPanel.SetActive(playerDataList.Count > 0);

        for (int i = 0; i < playerDataList.Count; i++)
        {
            GameObject go = null;
            if (i < ListRoot.transform.childCount)
            {
                go = ListRoot.transform.GetChild(i).gameObject;
            }

            if (go == null)
            {
                go = GameObject.Instantiate(UnitPrefab, ListRoot.transform);
            }

            go.name = i.ToString();
            go.SetActive(true);
            ResetUnit(go.transform, playerDataList[i]);
        }

        for (int j = playerDataList.Count; j < ListRoot.transform.childCount; j++)
        {
            ListRoot.transform.GetChild(j).gameObject.SetActive(false);
        }

        // Reposition lays out the grid after children are shown or hidden, and the scroll view is
        // then reset to its start.
        ListRoot.Reposition();
        ScrollView.ResetPosition();
    }

    void ResetUnit(Transform root, ZhongShenDianPlayerData data)
    {
        var playerRank = GetZhongShenDianTab(data.Rank);
        // Assigning onClick rather than adding to it keeps reused units from stacking handlers.
        UIEventListener.Get(root.gameObject).onClick = OnZhongShenDianUnitBtnClick;
        // Compared by reference, so a unit is highlighted only if its entry is the same object as
        // the current selection.
        SetButtonSelect(root, (object) data == (object) CurPlayerData);

        Transform search = root.Find("Name");
        if (search != null)
        {
            UIManager.SetLabel(search.GetComponent<UILabel>(), data.CharName);
        }

        search = root.Find("ServerName");
        if (search != null)
        {
            UIManager.SetLabel(search.GetComponent<UILabel>(), data.ServerName);
        }

        search = root.Find("Point");
        if (search != null)
        {
            UIManager.SetLabel(search.GetComponent<UILabel>(), data.ShenDianPoint.ToString());
        }

        search = root.Find("Icon");
        if (search != null)
        {
            if (playerRank != null)
                UIManager.SetSprite(search.GetComponent<UISprite>(), playerRank.Icon);
        }

        search = root.Find("Rank");
        if (search != null)
        {
            UIManager.SetLabel(search.GetComponent<UILabel>(), data.Rank.ToString());
        }

        search = root.Find("vip");
        if (search != null)
        {
            InitVip(search, data.VipLevel);
        }
    }

    /// <summary>
    /// Returns the last table row, in list order, whose ID is at most nRank; if none match, it
    /// returns the last row in the list. With IDs 1, 4, 11 and rank 6 it returns row 4; with rank 0
    /// it falls back to row 11. The result is null only when the table is empty.
    /// </summary>
    FB_ZhongShenDian GetZhongShenDianTab(int nRank)
    {
        FB_ZhongShenDian zhongShenDian = null;

        FB_ZhongShenDian Tempzhongshendian = null;
        List<FB_ZhongShenDian> list = FB_ZhongShenDianProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            Tempzhongshendian = list[i];
            if (list[i].ID <= nRank)
                zhongShenDian = list[i];
        }

        if (zhongShenDian == null)
            zhongShenDian = Tempzhongshendian;

        return zhongShenDian;
    }

    /// <summary>
    /// Fills the history grid in reverse, so the last RankData entry goes into child 0. Children
    /// are named by season id, and any beyond RankData.Count are hidden.
    /// </summary>
    void InitRight()
    {
        if (CurPlayerData == null)
            return;

        var zhongShenDian = GetZhongShenDianTab(CurPlayerData.Rank);

        if (ZhongShenDianData == null)
            return;

        UIManager.SetSprite(ZhongShenDianIcon, zhongShenDian.Icon);
        ShowIconEffect(zhongShenDian.EffectName);
        // Shows the numeric ladder rank when it is positive; otherwise it shows the tier name
        // chosen by score.
        UIManager.SetLabel(CurSeasonRank, GetLadderRank(CurPlayerData.LadderScore, CurPlayerData.LadderRank));

        m_CombatShow.SetCombat(CurPlayerData.CombatValue, false);

        int index = CurPlayerData.RankData.Count - 1;
        int childIndex = 0;
        while (index >= 0)
        {
            SMDShenDianRankData data = CurPlayerData.RankData[index];
            GameObject go = null;
            if (childIndex < HistoryListRoot.transform.childCount)
            {
                go = HistoryListRoot.transform.GetChild(childIndex).gameObject;
            }

            if (go == null)
            {
                go = GameObject.Instantiate(HistoryRankUnit, HistoryListRoot.transform);
            }

            go.name = data.SeasonId.ToString();
            go.SetActive(true);

            Transform search = go.transform.Find("Season");
            if (search != null)
            {
                UIManager.SetLabel(search.GetComponent<UILabel>(),
                    "S" + data.SeasonId + StrDictionary.GetClientDictionaryString(1662290));
            }

            search = go.transform.Find("Rank");
            if (search != null)
            {
                UIManager.SetLabel(search.GetComponent<UILabel>(),
                    StrDictionary.GetClientDictionaryString(1663046, data.Rank));
            }

            index--;
            childIndex++;
        }

        // Starts at RankData.Count because the loop above filled exactly that many children from
        // index 0.
        for (int i = CurPlayerData.RankData.Count; i < HistoryListRoot.transform.childCount; i++)
        {
            HistoryListRoot.transform.GetChild(i).gameObject.SetActive(false);
        }

        HistoryListRoot.Reposition();
        HistoryScrollView.ResetPosition();
    }

    /// <summary>
    /// Activates only the child whose name equals strName; if no child matches, all effects are
    /// hidden.
    /// </summary>
    void ShowIconEffect(string strName)
    {
        for (int i = 0; i < IconEffectRoot.childCount; i++)
        {
            Transform child = IconEffectRoot.GetChild(i);
            child.gameObject.SetActive(child.name == strName);
        }
    }

    /// <summary>
    /// Sets the title, model, VIP and name for the selection. It returns early when no tier row
    /// exists, leaving the center as it was.
    /// </summary>
    void InitCenter()
    {
        if (CurPlayerData == null)
            return;

        var data = GetZhongShenDianTab(CurPlayerData.Rank);
        if (data == null)
            return;


        // A TitleId of 0 hides both the static title and its effect. A non-zero id with no table
        // row leaves the previous title display untouched.
        if (CurPlayerData.TitleId == 0)
        {
            TitleSprite.enabled = false;
            TitleEffectRoot.SetActive(false);
        }
        else
        {
            FB_TitleBase title = FB_TitleBaseProvider.Instance.GetDataById(CurPlayerData.TitleId);
            if (title != null)
            {
                if (!String.IsNullOrEmpty(title.EffectName))
                {
                    TitleEffectRoot.SetActive(true);
                    TitleSprite.enabled = false;

                    // Skips resetting the atlas and animation prefix when the same effect is
                    // already shown.
                    if (m_titleEffectName != title.EffectName)
                    {
                        UIManager.SetTitleAtlas(m_titleEffectSprite, title.AtlasId);

                        m_titleEffectAnimation.namePrefix = title.EffectName;

                        m_titleEffectName = title.EffectName;
                    }
                }
                else
                {
                    TitleEffectRoot.SetActive(false);
                    TitleSprite.enabled = true;
                    UIManager.SetSprite(TitleSprite, title.Icon);
                }
            }
        }

        // Rounds MenPai down to a multiple of ten, so 23 becomes 20.
        int menpai = (CurPlayerData.MenPai / 10) * 10;
        // These appearance fields are written into the shared OtherPlayerData. A missing skin row
        // keeps whatever model id was set by an earlier selection.
        OtherPlayerData playerData = GameManager.gameManager.OtherPlayerData;
        //设置装备
        //衣服
        FB_PlayerSkinBase ClothData = FB_PlayerSkinBaseProvider.Instance.GetDataById(CurPlayerData.AvatarCloth);
        if (ClothData != null)
        {
            playerData.ClothModelId = ClothData.ModelID;
        }

        //武器
        FB_PlayerSkinBase WeaponData = FB_PlayerSkinBaseProvider.Instance.GetDataById(CurPlayerData.AvatarWeapon);
        if (WeaponData != null)
        {
            playerData.WeaponModelId = WeaponData.ModelID;
        }

        //设置染色
        playerData.AvatarColorInfos.Clear();
        playerData.AvatarColorInfos.AddRange(CurPlayerData.AvatarColors);

        // The model id is menpai * 100 plus Sex. For example, menpai 20 and Sex 1 give 2001, and
        // Sex 2 gives 2002.
        int modelId = menpai * 100 + 1 + CurPlayerData.Sex - 1;
        FakeObj.initFakeObject(modelId, GameManager.gameManager.ActiveScene.FakeObjTrans,
            Games.GlobeDefine.GameDefine_Globe.EFakeObjType.OtherPlayer, -1, CurPlayerData.WingId, menpai,
            CurPlayerData.StarCount, 0, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);

        // The UI texture shows whatever the scene's FakeObjRoot camera renders into its target
        // texture.
        m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>()
            .targetTexture;

        InitVip(VipRoot, CurPlayerData.VipLevel);
        UIManager.SetLabel(PlayerName, CurPlayerData.CharName);
    }

    /// <summary>
    /// When the local player has no entry, it shows a placeholder rank string and "0" for point and
    /// count; EnterCount is shown only when MyData exists.
    /// </summary>
    void InitButtom()
    {
        ZhongShenDianPlayerData playerData = this.ZhongShenDianData.MyData;
        string rankStr = playerData == null
            ? StrDictionary.GetClientDictionaryString(1669185)
            : StrDictionary.GetClientDictionaryString(1663046, playerData.Rank.ToString());

        UIManager.SetLabel(MyRank, rankStr);
        UIManager.SetLabel(MyPoint, playerData == null ? "0" : playerData.ShenDianPoint.ToString());
        UIManager.SetLabel(MyCount, playerData == null ? "0" : ZhongShenDianData.EnterCount.ToString());

        UIManager.SetLabel(EnterTips, ChatTool.SetTextColor(ColorManager.UITextColor[0],
            StrDictionary.GetClientDictionaryString(71206)));

        UIManager.SetLabel(NextRefreshTime, GetNextRefreshString());
    }

    /// <summary>
    /// Chooses the month shown for the next refresh. Before 05:00 on day 1 it shows the current
    /// month; otherwise it shows the next month, with 13 wrapping to 1. For example, 15 December
    /// gives 1, and 1 March at 03:00 gives 3.
    /// </summary>
    string GetNextRefreshString()
    {
        int month = 0;
        // The server time in milliseconds is converted to ticks to build the DateTime.
        DateTime time = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (time.Day == 1 && time.Hour < 5)
        {
            month = time.Month;
        }
        else
        {
            month = time.Month + 1;
            if (month > 12)
            {
                month -= 12;
            }
        }

        string strMonth = month.ToString();

        return StrDictionary.GetClientDictionaryString(71207, strMonth);
    }

    /// <summary>
    /// A selected unit's UIButton is disabled, so it cannot be clicked again. The UnSelect and
    /// Select children under "Button" toggle opposite to each other, and "ButtonSelect" follows the
    /// selection.
    /// </summary>
    void SetButtonSelect(Transform trans, bool bSelect)
    {
        var buttonSelect = trans.GetComponent<UIButton>();
        if (buttonSelect != null)
            buttonSelect.isEnabled = !bSelect;
        Transform search = trans.Find("Button");
        if (search != null)
        {
            Transform subsearch = search.Find("UnSelect");
            if (subsearch != null)
            {
                subsearch.gameObject.SetActive(!bSelect);
            }

            subsearch = search.Find("Select");
            if (subsearch != null)
            {
                subsearch.gameObject.SetActive(bSelect);
            }
        }

        search = trans.Find("ButtonSelect");
        if (search != null)
        {
            search.gameObject.SetActive(bSelect);
        }
    }
    void ClearAllBtnSelect()
    {
        for (int i = 0; i < ListRoot.transform.childCount; i++)
        {
            SetButtonSelect(ListRoot.transform.GetChild(i), false);
        }
    }

    /// <summary>
    /// Draws the VIP level as up to two digit sprites. For level 13, "2" shows vip_3, "1" shows
    /// vip_1, and "v" moves to -24. For level 7, "1" is hidden and "v" sits at -12.
    /// </summary>
    void InitVip(Transform trans, int nVipLvl)
    {
        Transform search = trans.Find("2");
        if (search != null)
        {
            UIManager.SetSprite(search.GetComponent<UISprite>(), string.Format("vip_{0}", nVipLvl % 10));
        }

        search = trans.Find("1");
        if (search != null)
        {
            search.gameObject.SetActive(nVipLvl > 9);
            if (nVipLvl > 9)
                UIManager.SetSprite(search.GetComponent<UISprite>(), string.Format("vip_{0}", nVipLvl / 10));
        }

        search = trans.Find("v");
        if (search != null)
        {
            search.localPosition = new Vector3(nVipLvl > 9 ? -24 : -12, 0f, 0f);
        }
    }
    /// <summary>
    /// Returns null when the rank is not positive and no ladder row is found.
    /// </summary>
    private string GetLadderRank(int nScore, int nRank)
    {
        string rankName = null;

        if (nRank > 0)
        {
            rankName = StrDictionary.GetClientDictionaryString(1663046, nRank.ToString());
        }
        else
        {
            FB_Ladder ladder = GetLadderTab(nScore, nRank);
            if (ladder != null)
            {
                rankName = ladder.Name;
            }
        }

        return rankName;
    }

    /// <summary>
    /// Walks the ladder table and stops at the first row whose JiFen exceeds the score or whose ID
    /// is 31 or more. It returns the row before that stop, or the first row if it stops
    /// immediately. With JiFen 0, 100, 200 and score 150 it returns the 100 row; a score below the
    /// first row's JiFen returns the first row.
    /// </summary>
    FB_Ladder GetLadderTab(int nScore, long nRank)
    {
        FB_Ladder ladder = null;
        List<FB_Ladder> list = FB_LadderProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {

            // The first row is kept as a fallback, so the result is non-null whenever the table
            // has rows.
            if (ladder == null)
            {
                ladder = list[i];
            }

            if (list[i].JiFen > nScore || list[i].ID >= 31)
            {
                break;
            }

            ladder = list[i];
        }

        return ladder;
    }
}
