/*
 * Drives a ranking window made of four parts: a category list with expandable sub-entries, a
 * scrolling list of ranked entries, a bottom row for the viewer's own standing, and a 3D preview
 * drawn into a render texture. Awake binds widgets by index, builds the category list and hooks
 * the wrap-content renderer. It then runs OnEnable and Start, which requests the cached or default
 * rank list and selects the matching category. Results come back through events:
 * Event_UpdateRankList reaches RefreshRank, which splits off the viewer's row via CheckMySelf and
 * sizes the list. Event_UpdateRankPlayerInfo reaches UpdateRankPlayerInof, which picks a model
 * loader by rank id and loads into the shared fakeObj. RankManager.CacheRankeBaseId ties clicks,
 * incoming lists and player info together, with -1 meaning nothing cached.
 */
using FB;
using FB.CA171;
using Games.FakeObject;
using Games.GlobeDefine;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Relies on ComponentBase helpers (GetAttrList, CheckAndAddComp, AddAndProcessCoroutine) and on
/// static state in RankItem that is shared with the list rows.
/// </summary>
public class RankUILogic : ComponentBase
{
    public UIScrollView m_TypeScrollView;
    public UIGrid m_MainGrid;
    public UIGrid m_SubGrid;
    public GameObject m_RankTypeObj;
    public GameObject m_RankTypeSubObj;
    public GameObject m_SoulInfo;
    public UILabel m_SoulNameLabel;
    public GameObject m_SoulNameParticalParent;
    public GameObject m_SoulNameParticalObj;
    public GameObject m_PetInfo;
    public UILabel m_PetLevel;
    public UILabel m_PetName;
    public GameObject m_PetNameParticalParent;
    public GameObject m_PetNameParticalObj;
    public UIScrollView m_RankScrollView;
    public UICustomWrapContent m_RankWarpContent;
    public UILabel m_OhterLabel;
    public UILabel m_OtherLabel2;
    public UILabel m_OtherLabel3;
    public UILabel m_MyRank;
    public UISprite m_MyRankIcon;
    public UILabel m_MyName;
    public UILabel m_MenPai;
    public UISprite m_MenPeiIcon;
    public UILabel m_Other;
    public UISprite m_MyTitle;
    public UILabel m_MyVipLvl;
    /// <summary>
    /// Not public, unlike most widget fields; bound from attribute slot 35 and handed to
    /// SetDaWanKaIcon on every CheckMySelf run.
    /// </summary>
    UISprite m_DaWanKaIcon;
    public GameObject m_DianFengLvl;
    public GameObject m_SearchNotice;
    public UITexture renderTex;
    /// <summary>
    /// ShowFakeObj adds one of these to renderTexPos: entry 0 for player models, entry 1 for rank
    /// ids 21 and 28, entry 2 for rank id 22. The list must therefore keep at least three entries.
    /// </summary>
    public List<Vector3> rendererOffset = new List<Vector3>() { Vector3.zero, new Vector3(105f, 280f, 0f), new Vector3(70f, 270f, 0f) };
    /// <summary>
    /// Captured once in Start from the texture's starting local position, so each offset is applied
    /// to the same base and repeated model switches do not drift.
    /// </summary>
    Vector3 renderTexPos = Vector3.zero;
    /// <summary>
    /// Instance created in Awake under combatShowRoot; UpdateCombatPower passes the value to it and
    /// hides it for negative values.
    /// </summary>
    CombatShow combatPowerShow;
    public GameObject combatShowRoot;
    public GameObject combatShowPrefab;
    /// <summary>
    /// Empty nodes created in Awake and passed with a grid to NGUITools.HideChildren and
    /// NGUITools.GetChild; itemRoot01 pairs with m_MainGrid and itemRoot02 with m_SubGrid.
    /// </summary>
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    private UILabel m_MyDesLabel;

    /// <summary>
    /// A single preview object reused for every rank type: each Show*Model method calls
    /// initFakeObject on it, and ClearFakeObjects and OnDisable hide it.
    /// </summary>
    Games.FakeObject.FakeObject fakeObj = new Games.FakeObject.FakeObject();

    private UIWrapContentHelper m_RankWrapContentHelp;
    /// <summary>
    /// Holds the very list delivered with Event_UpdateRankList. CheckMySelf shortens it in place,
    /// and OnRenderWrapContentRank indexes it directly.
    /// </summary>
    private List<SMDRankUnit> m_RankList = new List<SMDRankUnit>();
    /// <summary>
    /// The entry shown in the bottom row; CheckMySelf chooses it and then removes the list's last
    /// element.
    /// </summary>
    private SMDRankUnit m_MySelfRank;
    private FB_RankBase m_RankBase;
    /// <summary>
    /// The category item currently opened; click handlers compare it by reference to tell a
    /// re-click on the same category from a switch.
    /// </summary>
    private RankTypeItem m_SelectRankType;
    private const int MAIN_GRID_HEIGHT = 66;
    /// <summary>
    /// Sub-entry row height used by DelayCall. With three sub entries, later categories move down
    /// by 3 * 57 + 10 = 181 units.
    /// </summary>
    private const int SUB_GRID_HEIGHT = 57;
    /// <summary>
    /// Two slots for models loaded by the 602 branch of ShowMaiDianEffect: the first active suit
    /// goes to slot 1 and every later one to slot 2.
    /// </summary>
    private GameObject m_MaiDianModelParent1;
    private GameObject m_MaiDianModelParent2;
    /// <summary>
    /// Used both as the resource path and as the key when LoadModelFinish creates the effect at the
    /// model's EffectPoint.
    /// </summary>
    string effectName = "WSPlayer/WSPublic/6_Public_paihangbang_01";
    /// <summary>
    /// Filled by ShowPlayerModel before the load starts and read by ShowMaiDianEffect once the
    /// model has finished loading.
    /// </summary>
    List<SMDMaiDianData> m_CurMaiDianList = new List<SMDMaiDianData>();
    /// <summary>
    /// Medal sprites for ranks 1 to 3, indexed by rank minus one.
    /// </summary>
    string[] m_NumIcons = new string[] { "paiming_01", "paiming_02", "paiming_03" };
    /// <summary>
    /// Indexed by (job id / 10) - 1, so job ids 10 to 49 map to entries 0 to 3; job id 23 gives
    /// index 1, which is role_02.
    /// </summary>
    string[] m_professionIcons = new string[] { "role_01", "role_02", "role_03", "role_04" };

    /// <summary>
    /// Widgets are bound by fixed position in the attribute lists, so reordering the prefab's lists
    /// changes which widget each field points at.
    /// </summary>
    public override void Awake()
    {
        var attrList = GetAttrList();
        m_TypeScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_MainGrid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_SubGrid = attrList.m_lstGameObj[2].GetComponent<UIGrid>();
        m_RankTypeObj = attrList.m_lstGameObj[3];
        m_RankTypeSubObj = attrList.m_lstGameObj[4];
        m_SoulNameLabel = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        m_SoulNameParticalObj = attrList.m_lstGameObj[6];
        m_PetLevel = attrList.m_lstGameObj[7].GetComponent<UILabel>();
        m_PetName = attrList.m_lstGameObj[8].GetComponent<UILabel>();
        m_PetNameParticalObj = attrList.m_lstGameObj[9];
        m_RankScrollView = attrList.m_lstGameObj[10].GetComponent<UIScrollView>();
        m_RankWarpContent = attrList.m_lstGameObj[11].GetComponent<UICustomWrapContent>();
        m_OhterLabel = attrList.m_lstGameObj[12].GetComponent<UILabel>();
        m_OtherLabel2 = attrList.m_lstGameObj[13].GetComponent<UILabel>();
        m_OtherLabel3 = attrList.m_lstGameObj[14].GetComponent<UILabel>();
        m_MyRank = attrList.m_lstGameObj[15].GetComponent<UILabel>();
        m_MyRankIcon = attrList.m_lstGameObj[17].GetComponent<UISprite>();
        m_MyName = attrList.m_lstGameObj[18].GetComponent<UILabel>();
        m_MenPai = attrList.m_lstGameObj[19].GetComponent<UILabel>();
        m_MenPeiIcon = attrList.m_lstGameObj[20].GetComponent<UISprite>();
        m_Other = attrList.m_lstGameObj[21].GetComponent<UILabel>();
        m_MyTitle = attrList.m_lstGameObj[22].GetComponent<UISprite>();
        m_MyVipLvl = attrList.m_lstGameObj[23].GetComponent<UILabel>();
        renderTex = attrList.m_lstGameObj[24].GetComponent<UITexture>();
        combatShowPrefab = attrList.m_lstGameObj[25];
        // The same 134 is passed to UIManager.CloseUI in CloseUIBtnOnClick; the last money slot is
        // filled with (MONEYTYPE)(-1).
        CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[26]).Init(134, true, false, MONEYTYPE.MONEY_GOLD, MONEYTYPE.MONEY_BGOLD, MONEYTYPE.MONEY_ZUANSHI, (MONEYTYPE)(-1));
        m_SoulInfo = attrList.m_lstGameObj[27];
        // Both info panels must have a child named "partical"; if it is missing, .gameObject on
        // the null Find result throws during Awake.
        m_SoulNameParticalParent = m_SoulInfo.transform.Find("partical").gameObject;
        m_PetInfo = attrList.m_lstGameObj[28];
        m_PetNameParticalParent = m_PetInfo.transform.Find("partical").gameObject;
        m_DianFengLvl = attrList.m_lstGameObj[29];
        m_SearchNotice = attrList.m_lstGameObj[30];
        combatShowRoot = attrList.m_lstGameObj[31];
        m_MyDesLabel = attrList.m_lstGameObj[32].GetComponent<UILabel>();
        m_MaiDianModelParent1 = attrList.m_lstGameObj[33];
        m_MaiDianModelParent2 = attrList.m_lstGameObj[34];
        m_DaWanKaIcon = attrList.m_lstGameObj[35].GetComponent<UISprite>();

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));

        // The null checks keep the two item roots from being created more than once.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        // Instantiates the combat display from the prefab under its root, so combatPowerShow
        // exists before any player info can arrive.
        GameObject go = NGUITools.AddChild(combatShowRoot, combatShowPrefab);
        combatPowerShow = CheckAndAddComp<CombatShow>(go);

        // Must run before Start, because InitRankType walks the main grid children that this call
        // creates.
        UpdateRankTypeList();
        m_RankWrapContentHelp = UIWrapContentHelper.Create(m_RankWarpContent);
        // The helper calls OnRenderWrapContentRank with each visible row object and its data
        // index.
        m_RankWrapContentHelp.OnRenderEvent = OnRenderWrapContentRank;
        // The preview texture is the FakeObjRoot camera's render target; it stays hidden until
        // LoadModelFinish turns it on.
        renderTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        renderTex.gameObject.SetActive(false);
        // Awake ends by running OnEnable and Start directly, so event registration, particle
        // spawning and the first rank request all happen here.
        OnEnable();
        Start();
    }

    private void Start()
    {
        // A cached id other than -1 is requested as-is. Otherwise rank 0 is requested and cached,
        // so later code finds a valid id.
        if (GameManager.gameManager.RankManager.CacheRankeBaseId != -1)
        {
            GameManager.gameManager.RankManager.GetRankList(GameManager.gameManager.RankManager.CacheRankeBaseId, 0);
        }
        else
        {
            GameManager.gameManager.RankManager.GetRankList(0, 0);
            GameManager.gameManager.RankManager.CacheRankeBaseId = 0;
        }
        // Must be captured before any ShowFakeObj call moves the texture.
        renderTexPos = renderTex.transform.localPosition;
        // Selects and opens the category whose rank id list contains the cached id.
        InitRankType();
    }
    /// <summary>
    /// Registers six handlers; OnDisable unregisters the same six with matching generic signatures,
    /// so both lists must change together.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetRankTypeSelectFalse, SetRankTypeSelectFalse);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetRankTypeSubSelectFalse, SetRankTypeSubSelectFalse);
        CEventManager.Instance.RegisterEvent<int, List<SMDRankUnit>>(EEventType.Event_UpdateRankList, RefreshRank);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetSearchNoticeFalse, SetSearchNoticeFalse);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetSearchNoticeTrue, SetSearchNoticeTrue);
        CEventManager.Instance.RegisterEvent<RankManager.RankPlayerInfo>(EEventType.Event_UpdateRankPlayerInfo, UpdateRankPlayerInof);
        // Every call adds another instance of each name particle under its parent, and nothing in
        // this class removes them.
        UnityEngine.Object.Instantiate(m_SoulNameParticalObj, m_SoulNameParticalParent.transform);
        UnityEngine.Object.Instantiate(m_PetNameParticalObj, m_PetNameParticalParent.transform);
        fakeObj.ResetPosition();
    }

    /// <summary>
    /// Besides unregistering, resets RankItem's static click and cache state so the next opening
    /// does not treat a player as already shown.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetRankTypeSelectFalse, SetRankTypeSelectFalse);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetRankTypeSubSelectFalse, SetRankTypeSubSelectFalse);
        CEventManager.Instance.UnRegisterEvent<int, List<SMDRankUnit>>(EEventType.Event_UpdateRankList, RefreshRank);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetSearchNoticeFalse, SetSearchNoticeFalse);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetSearchNoticeTrue, SetSearchNoticeTrue);
        CEventManager.Instance.UnRegisterEvent<RankManager.RankPlayerInfo>(EEventType.Event_UpdateRankPlayerInfo, UpdateRankPlayerInof);
        RankItem.isAutoClick = false;
        RankItem.resetCacheID();
        if (fakeObj != null)
        {
            fakeObj.HideFakeObj(true);
        }
    }

    /// <summary>
    /// Moves the texture to renderTexPos plus the offset for the rank and starts the matching model
    /// load. For rank 22 the texture sits at renderTexPos + (70, 270, 0). Returns false when the
    /// loader finds no config for the id.
    /// </summary>
    bool ShowFakeObj(RankManager.RankPlayerInfo info)
    {

        Vector3 v = renderTexPos;
        bool res = false;
        switch (info.rankId)
        {
            case 22:                //坐騎
                v += rendererOffset[2];
                res = ShowHorseModel(info.guid, info.horse);
                break;
            case 21:                 //靈仆
                v += rendererOffset[1];
                res = ShowStarSoulModel(info.starSoul);
                break;
            case 28:                 //戰寵
                v += rendererOffset[1];
                res = ShowWarPetModel(info.warPet);
                break;
            default:
                v += rendererOffset[0];
                res = ShowPlayerModel(info);
                break;
        }
        renderTex.transform.localPosition = v;
        return res;

    }


    /// <summary>
    /// Player info for any rank other than the cached one is dropped.
    /// </summary>
    private void UpdateRankPlayerInof(RankManager.RankPlayerInfo info)
    {

        if (info.rankId != GameManager.gameManager.RankManager.CacheRankeBaseId)
        {
            return;
        }
        bool showResult = true;
        // RankItem.rankId and RankItem.playerId act as the key of what is on screen. The model is
        // reloaded only when that pair changes; otherwise showResult stays true and only the
        // combat power updates.
        if (!(RankItem.rankId == info.rankId && RankItem.playerId == info.guid))
        {
            RankItem.rankId = info.rankId;
            RankItem.playerId = info.guid;
            showResult = ShowFakeObj(info);
        }
        if (showResult)
        {
            UpdateCombatPower(info.combatPower);
        }
        else
        {
            // A failed load hides the texture and model, and -1 hides the combat power display.
            ClearFakeObjects();
            UpdateCombatPower(-1);
        }
    }
    /// <summary>
    /// Writes the player's appearance into the shared OfflinePlayerData object, then starts an
    /// OfflinePlayer load with LoadModelFinish as the callback.
    /// </summary>
    private bool ShowPlayerModel(RankManager.RankPlayerInfo info)
    {
        OfflinePlayerData data = GameManager.gameManager.OfflinePlayerData;
        data.kneadFaceFinalData = info.kneadFaceFinalData;
        data.avatarColorInfos = info.avatarColorInfos;
        data.WeaponModelID = info.WeaponModelID;
        data.HairModelID = info.HairModelID;
        data.ClothModelID = info.ClothModelID;
        // Copied, not referenced, so the effects shown after loading belong to this player even if
        // info changes later.
        m_CurMaiDianList.Clear();
        m_CurMaiDianList.AddRange(info.MaiDianDataList);
        // Model id = occupation * 100 + 10 + Sex; occupation 3 with Sex 1 gives 311.
        int occ = info.occupation * 100 + 10 + info.Sex;
        return fakeObj.initFakeObject(occ, GameManager.gameManager.ActiveScene.FakeObjTrans,
GameDefine_Globe.EFakeObjType.OfflinePlayer, -1, info.wing, info.occupation, 0, 0, -1, -1, EFakeObjActivityAvatarType.Type_OtherPlayer, LoadModelFinish, null, -1, (int)info.Sex);
    }

    /// <summary>
    /// Shared completion callback for all three loaders. It turns on the texture, adds the
    /// highlight effect for ranks other than 22 and 21, then applies extra effects.
    /// </summary>
    private void LoadModelFinish(string modelName, GameObject resObj, System.Object param1, System.Object param2, System.Object param3 = null)
    {
        if (renderTex != null)
        {
            renderTex.gameObject.SetActive(true);
        }
        if (RankItem.rankId != 22 && RankItem.rankId != 21)
        {
            // EffectPoint is looked up as a sibling under the loaded object's parent; if none is
            // found, no effect is added.
            Transform efetcPoint = resObj.transform.parent.Find("EffectPoint");
            if (efetcPoint != null)
            {
                EffectManager.Instance.CreateEffect(effectName, efetcPoint.gameObject, 0, effectName, -1);
            }
        }
        ShowMaiDianEffect();
    }

    /// <summary>
    /// Always clears both model slots first, so a previous player's models vanish even when the
    /// early returns below fire. Ranks 22, 21 and 28 get no extra effects.
    /// </summary>
    private void ShowMaiDianEffect()
    {
        ClearMaiDianModelParent();
        if (RankItem.rankId == 22 || RankItem.rankId == 21 || RankItem.rankId == 28)
        {
            return;
        }
        if (m_CurMaiDianList == null)
        {
            return;
        }
        // The 601 and 605 branches play effects through ObjAnim.m_EffectLogic, so the whole pass
        // is skipped until that chain exists.
        if (fakeObj == null || fakeObj.ObjAnim == null || fakeObj.ObjAnim.m_EffectLogic == null)
        {
            return;
        }
        for (int i = 0; i < m_CurMaiDianList.Count; i++)
        {
            int maiDian = m_CurMaiDianList[i].MaiDian;
            if (maiDian == 601)
            {//攻戰
                if (m_CurMaiDianList[i].ActiveSuit != null && m_CurMaiDianList[i].ActiveSuit.Count > 0)
                {
                    // Only the first active suit is used; its Wear id names the effect, and the
                    // suit id goes through PlayEffect to the load callback.
                    int suitId = m_CurMaiDianList[i].ActiveSuit[0];
                    FB_MaiDianSuit fB_MaiDianSuit = FB_MaiDianSuitProvider.Instance.GetDataById(suitId);
                    if (fB_MaiDianSuit != null && fB_MaiDianSuit.Wear > 0)
                    {
                        // PlayEffect runs only when the effect is not already present, so a
                        // repeated call for the same model adds nothing.
                        if (!fakeObj.ObjAnim.m_EffectLogic.ContainsEffect(fB_MaiDianSuit.Wear))//避免重复加载
                        {
                            fakeObj.ObjAnim.m_EffectLogic.PlayEffect(fB_MaiDianSuit.Wear, OnLoadGZLYFinish, suitId);
                        }
                    }
                }
            }
            else if (maiDian == 602)
            {//靈幅
                for (int k = 0; k < m_CurMaiDianList[i].ActiveSuit.Count; k++)
                {
                    int suitId = m_CurMaiDianList[i].ActiveSuit[k];
                    FB_MaiDianSuit fB_MaiDianSuit = FB_MaiDianSuitProvider.Instance.GetDataById(suitId);
                    if (fB_MaiDianSuit != null && fB_MaiDianSuit.Wear > 0)
                    {
                        FB_MaiDianStarSoulModel fB_MaiDianStarSoulModel = FB_MaiDianStarSoulModelProvider.Instance.GetDataById(fB_MaiDianSuit.Wear);
                        if (fB_MaiDianStarSoulModel != null)
                        {
                            FB_CharModel fB_CharModel = FB_CharModelProvider.Instance.GetDataById(fB_MaiDianStarSoulModel.ModelId);
                            if (fB_CharModel != null)
                            {
                                // Suit 0 goes to slot 1 at XOffSet - 370; later suits go to slot 2
                                // at XOffSet + 80. With XOffSet 20 the slots sit at x = -350 and x
                                // = 100.
                                if (k == 0)
                                {
                                    CheckAndAddComp<UIModel>(m_MaiDianModelParent1).ShowUIModel(fB_CharModel.ResPath, fB_CharModel.Id);

                                    m_MaiDianModelParent1.transform.localPosition = new Vector3(fB_MaiDianSuit.XOffSet - 370, fB_MaiDianSuit.YOffSet, 0);
                                    m_MaiDianModelParent1.transform.localScale = new Vector3(fB_MaiDianSuit.ModelScale, fB_MaiDianSuit.ModelScale, fB_MaiDianSuit.ModelScale);
                                }
                                else
                                {
                                    CheckAndAddComp<UIModel>(m_MaiDianModelParent2).ShowUIModel(fB_CharModel.ResPath, fB_CharModel.Id);
                                    m_MaiDianModelParent2.transform.localPosition = new Vector3(fB_MaiDianSuit.XOffSet + 80, fB_MaiDianSuit.YOffSet, 0);
                                    m_MaiDianModelParent2.transform.localScale = new Vector3(fB_MaiDianSuit.ModelScale, fB_MaiDianSuit.ModelScale, fB_MaiDianSuit.ModelScale);
                                }
                            }
                        }
                    }
                }
            }
            else if (maiDian == 605)
            {//魂獸
                if (m_CurMaiDianList[i].ActiveSuit != null && m_CurMaiDianList[i].ActiveSuit.Count > 0)
                {
                    int suitId = m_CurMaiDianList[i].ActiveSuit[0];
                    FB_MaiDianSuit fB_MaiDianSuit = FB_MaiDianSuitProvider.Instance.GetDataById(suitId);
                    if (fB_MaiDianSuit != null && fB_MaiDianSuit.Wear > 0)
                    {
                        if (!fakeObj.ObjAnim.m_EffectLogic.ContainsEffect(fB_MaiDianSuit.Wear))//避免重复加载
                        {
                            fakeObj.ObjAnim.m_EffectLogic.PlayEffect(fB_MaiDianSuit.Wear, OnLoadLongHunFinish, suitId);
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// Gets the suit id back as the boxed int given to PlayEffect and moves and scales the effect's
    /// parent. OnLoadLongHunFinish moves the effect itself instead.
    /// </summary>
    private void OnLoadGZLYFinish(GameObject effectObj, object param)
    {
        if (effectObj != null)
        {
            int suitId = (int)param;
            FB_MaiDianSuit fB_MaiDianSuit = FB_MaiDianSuitProvider.Instance.GetDataById(suitId);
            // A suit id that no longer resolves leaves the effect at its default placement.
            if (fB_MaiDianSuit == null)
            {
                return;
            }
            effectObj.transform.parent.localPosition = new Vector3(fB_MaiDianSuit.XOffSet, fB_MaiDianSuit.YOffSet, 0);
            effectObj.transform.parent.localScale = new Vector3(fB_MaiDianSuit.ModelScale, fB_MaiDianSuit.ModelScale, fB_MaiDianSuit.ModelScale);
        }
    }

    private void OnLoadLongHunFinish(GameObject effectObj, object param)
    {
        if (effectObj != null)
        {
            int suitId = (int)param;
            FB_MaiDianSuit fB_MaiDianSuit = FB_MaiDianSuitProvider.Instance.GetDataById(suitId);
            if (fB_MaiDianSuit == null)
            {
                return;
            }
            effectObj.transform.localPosition = new Vector3(fB_MaiDianSuit.XOffSet, fB_MaiDianSuit.YOffSet, 0);
            effectObj.transform.localScale = new Vector3(fB_MaiDianSuit.ModelScale, fB_MaiDianSuit.ModelScale, fB_MaiDianSuit.ModelScale);
        }
    }

    /// <summary>
    /// A slot is touched only when it has children: its UIModel path is blanked and the children
    /// are destroyed.
    /// </summary>
    private void ClearMaiDianModelParent()
    {
        if (m_MaiDianModelParent1.transform.childCount > 0)
        {
            CheckAndAddComp<UIModel>(m_MaiDianModelParent1).m_strPath = "";
            NGUITools.DestroyChildren(m_MaiDianModelParent1.transform);
        }
        if (m_MaiDianModelParent2.transform.childCount > 0)
        {
            CheckAndAddComp<UIModel>(m_MaiDianModelParent2).m_strPath = "";
            NGUITools.DestroyChildren(m_MaiDianModelParent2.transform);
        }
    }
    /// <summary>
    /// A missing config entry is logged and returns false, and UpdateRankPlayerInof then clears the
    /// preview. On success the name panel is filled and the RankFakeObjID model is loaded.
    /// </summary>
    private bool ShowStarSoulModel(int id)
    {
        var dataInfo = FB_StarSoulUnitBaseProvider.Instance.GetDataById(id);
        if (dataInfo == null)
        {
            LogModule.ErrorLog("拿不到靈仆數據,id:" + id);
            return false;
        }
        UIManager.SetLabel(m_SoulNameLabel, dataInfo.Name);
        m_SoulInfo.gameObject.SetActive(true);

        return fakeObj.initFakeObject(dataInfo.RankFakeObjID, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, LoadModelFinish);

    }

    /// <summary>
    /// Reuses the soul name label and panel, so war pet and soul ranks share one name display.
    /// </summary>
    private bool ShowWarPetModel(int id)
    {
        var dataInfo = FB_WarPetBaseProvider.Instance.GetDataById(id);
        if (dataInfo == null)
        {
            LogModule.ErrorLog("拿不到戰寵數據,id:" + id);
            return false;
        }
        UIManager.SetLabel(m_SoulNameLabel, dataInfo.Name);
        m_SoulInfo.gameObject.SetActive(true);

        return fakeObj.initFakeObject(dataInfo.RankFakeObjID, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, LoadModelFinish);

    }

    /// <summary>
    /// Fills the separate pet name panel rather than the soul panel; only the config id is used to
    /// choose the model.
    /// </summary>
    private bool ShowHorseModel(long guid, int id)
    {
        var dataInfo = FB_PetMountProvider.Instance.GetDataById(id);
        if (dataInfo == null)
        {
            LogModule.ErrorLog("拿不到坐騎數據,id:" + id);
            return false;
        }
        UIManager.SetLabel(m_PetName, dataInfo.Name);
        m_PetInfo.SetActive(true);

        return fakeObj.initFakeObject(dataInfo.RankFakeObjID, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, LoadModelFinish);

    }
    /// <summary>
    /// Hides both the texture and the model; used when a load fails, when a list is empty and when
    /// the window closes.
    /// </summary>
    private void ClearFakeObjects()
    {
        renderTex.gameObject.SetActive(false);
        fakeObj.HideFakeObj(true);
    }

    /// <summary>
    /// Negative values hide the display, and the value is still passed to SetCombat first.
    /// </summary>
    void UpdateCombatPower(long combatPower)
    {
        if (combatPowerShow == null)
        {
            return;
        }
        combatPowerShow.SetCombat(combatPower);
        combatPowerShow.gameObject.SetActive(combatPower >= 0);
    }
    /// <summary>
    /// Handler for Event_UpdateRankList. If the rank id has no config, it returns after resetting
    /// the scroll, and the previous list and labels stay.
    /// </summary>
    private void RefreshRank(int nType, List<SMDRankUnit> vList)
    {
        m_RankWrapContentHelp.ResetScroll();
        m_RankBase = FB_RankBaseProvider.Instance.GetDataById(nType);
        if (m_RankBase == null)
        {
            return;
        }
        // Rank 19 uses its own pair of column header strings.
        if (m_RankBase.ID == 19)
        {
            m_OtherLabel2.text = StrDictionary.GetClientDictionaryString(1662371);
            m_OtherLabel3.text = StrDictionary.GetClientDictionaryString(1662372);
        }
        else
        {
            m_OtherLabel2.text = StrDictionary.GetClientDictionaryString(1662373);
            m_OtherLabel3.text = StrDictionary.GetClientDictionaryString(1662374);
        }

        m_OhterLabel.text = m_RankBase.Name;
        m_MyDesLabel.text = m_RankBase.Name + "：";

        // The stored list is the event's list object itself, so CheckMySelf's removal also
        // shortens the sender's copy.
        m_RankList = vList;
        if (vList == null || vList.Count == 0)
        {
            // With an empty list CheckMySelf is skipped, and only m_Other is reset; the rest of
            // the bottom row keeps the previous rank's values.
            m_RankWrapContentHelp.Refresh(0);
            m_Other.text = "0";
        }
        else
        {
            CheckMySelf();
            // Rows shown = min(entries left after CheckMySelf, ShowNum). If 51 entries arrive and
            // ShowNum is 50, one is removed and 50 rows render.
            if (m_RankList.Count < m_RankBase.ShowNum)
            {
                m_RankWrapContentHelp.Refresh(m_RankList.Count);
            }
            else
            {
                m_RankWrapContentHelp.Refresh(m_RankBase.ShowNum);
            }
        }
        if (m_RankList == null || m_RankList.Count == 0)
        {
            UpdateCombatPower(-1);
            ClearFakeObjects();
            combatShowRoot.SetActive(false);
        }
        else
        {
            if (m_SelectRankType != null)
            {
                // Categories with ChartTypeData.ID 3 or 4 hide the combat power area even when the
                // list has entries.
                var card = m_SelectRankType.ChartTypeData.ID == 3 || m_SelectRankType.ChartTypeData.ID == 4;   //封魔塔单独处理
                combatShowRoot.SetActive(!card);
            }
        }

    }

    /// <summary>
    /// 檢查自己是否在排行榜上
    /// </summary>
    private void CheckMySelf()
    {
        // Needs a non-empty list. Every rank except 19 treats the last entry as the viewer's own
        // row; rank 19 looks for the player's guild id and falls back to the last entry.
        m_MySelfRank = null;
        int curRank = 0;
        int rankId = GameManager.gameManager.RankManager.CacheRankeBaseId;
        //剩下的就是门派排行的规则了，其他排行都是直接取最后一名数据
        if (rankId == 19)
        {
            if (GameManager.gameManager.PlayerDataPool.GuildId == -1)   //如果没有门派ID,则取最后一名
            {
                m_MySelfRank = m_RankList[m_RankList.Count - 1];
            }
            else //有门派数据ID,则显示自己所在门派
            {
                for (int i = 0; i < m_RankList.Count; i++)
                {
                    //改为用门派ID来判断
                    if (m_RankList[i].Guid == GameManager.gameManager.PlayerDataPool.GuildId)
                    {
                        m_MySelfRank = m_RankList[i];
                        break;
                    }
                }
                if (m_MySelfRank == null)    //如果循环没取到,取最后一名
                {
                    m_MySelfRank = m_RankList[m_RankList.Count - 1];
                }
            }
        }
        else
        {
            m_MySelfRank = m_RankList[m_RankList.Count - 1];
        }


        if (m_MySelfRank != null)
        {
            m_DianFengLvl.SetActive(false);
            // The last element is removed even when rank 19 matched an earlier entry, so that
            // matched guild stays in the visible list.
            m_RankList.RemoveAt(m_RankList.Count - 1);
            // The id to look up is the chosen entry's Guid for rank 19 and the main player's GUID
            // for every other rank.
            long Guid = -1;
            if (rankId == 19)
            {
                Guid = m_MySelfRank.Guid;
            }
            else
            {
                Guid = Convert.ToInt64(Singleton<ObjManager>.Instance.MainPlayer.GUID);
            }
            // curRank becomes the 1-based position of the last matching entry: a match at index 4
            // shows "5". 0 means not listed and shows dictionary string 1662375.
            for (int i = 0; i < m_RankList.Count; i++)
            {
                if (m_RankList[i].Guid == Guid)
                {
                    curRank = i + 1;
                }
            }
            if (curRank == 0)
            {
                m_MyRank.text = StrDictionary.GetClientDictionaryString(1662375);
            }
            else
            {
                m_MyRank.text = curRank.ToString();
            }
            // Default position for the extra column; some rank branches below move it.
            m_Other.transform.localPosition = new Vector3(-62, 0, 0);

            if (m_MySelfRank.IntParam1Specified)
            {
                if (rankId == 1)
                { //0表示空,进阶id和魂师等级
                    FB_AdvancedBase fb = FB_AdvancedBaseProvider.Instance.GetDataById(m_MySelfRank.IntParam1);
                    m_Other.text = fb != null ? fb.Name : string.Empty;
                }
                else if (rankId == 2)
                { //0表示空,巅峰id和武者等级
                    // Values above 350 show the excess and turn on m_DianFengLvl: 362 shows "12",
                    // while 350 or less shows as is.
                    int shiLian = 350;
                    if (m_MySelfRank.IntParam1 > shiLian)
                    {
                        m_Other.text = (m_MySelfRank.IntParam1 - shiLian).ToString();
                        m_DianFengLvl.SetActive(true);
                    }
                    else
                    {
                        m_Other.text = m_MySelfRank.IntParam1.ToString();
                    }

                    m_Other.transform.localPosition = new Vector3(-55, 0, 0);
                }
                else if (rankId == 19)
                { //0表示空,帮主等级
                    if (m_MySelfRank.IntParam1 < 0)
                    {
                        m_Other.text = 0.ToString();
                    }
                    else
                    {
                        m_Other.text = m_MySelfRank.IntParam1.ToString();
                    }
                }
                else if (rankId == 8)
                {
                    // 1008 is shown as a fixed string instead of a tower lookup; an unknown tower
                    // id falls back to string 1662368.
                    if (m_MySelfRank.IntParam1 == 1008)
                    {
                        m_Other.text = StrDictionary.GetClientDictionaryString(1662367);
                    }
                    else
                    {
                        var copyTower = FB_CopySceneTowerProvider.Instance.GetDataById(m_MySelfRank.IntParam1);
                        if (copyTower != null)
                        {
                            m_Other.text = string.Format("{0}{1}", copyTower.RankTowerName, copyTower.Name);
                            m_Other.transform.localPosition = new Vector3(-70, -24, 0);
                        }
                        else
                        {
                            m_Other.text = StrDictionary.GetClientDictionaryString(1662368);
                        }
                    }
                }
                else if (22 == rankId)
                { //0表示空,坐骑
                    var petMount = FB_PetBaseProvider.Instance.GetDataById(m_MySelfRank.IntParam1);
                    if (petMount == null)
                    {
                        m_Other.text = StrDictionary.GetClientDictionaryString(1662369);
                    }
                    else
                    {
                        m_Other.text = RankManager.GetZuoJiName(petMount);
                    }
                }
                else if (20 == rankId)
                { //0表示空,靈仆
                    m_Other.text = Utils.GetBigValueStringByRank(m_MySelfRank.LongParam1);
                }
                else if (0 == rankId)
                { // 战力
                    m_Other.text = Utils.GetCombatString(m_MySelfRank.LongParam1);
                }
                else if (rankId == 25 || rankId == 26)
                {//刷怪塔和宠物之墓
                    var confData = FB_JuLingCSbaseProvider.Instance.GetDataById(m_MySelfRank.IntParam1);
                    if (confData != null)
                    {
                        m_Other.text = confData.RankDesc;
                    }
                    else
                    {
                        m_Other.text = StrDictionary.GetClientDictionaryString(1662368);
                    }
                }
                else if (rankId == 29)
                {//寵物數量
                    m_Other.text = m_MySelfRank.IntParam1.ToString();
                }
                else
                {
                    m_Other.text = m_MySelfRank.IntParam1.ToString();
                }
            }
            else if (rankId == 19)
            {
                if (m_MySelfRank.IntParam1 < 0)
                {
                    m_Other.text = 0.ToString();
                }
                else
                {
                    m_Other.text = m_MySelfRank.IntParam1.ToString();
                }
            }



            // Rank 19 shows "IntParam2-IntParam3" with negatives clamped, so -1 and 7 give "0-7".
            // Rank 23 takes its icon from the local player's ChangeJobId and its name from
            // IntParam3. All other ranks use IntParam2 for both.
            if (19 == rankId)
            {
                if (m_MenPeiIcon.gameObject.activeSelf)
                {
                    m_MenPeiIcon.gameObject.SetActive(false);
                }
                int param2 = m_MySelfRank.IntParam2 < 0 ? 0 : m_MySelfRank.IntParam2;
                int param3 = m_MySelfRank.IntParam3 < 0 ? 0 : m_MySelfRank.IntParam3;
                m_MenPai.text = param2 + "-" + param3;
            }
            else if (23 == rankId)
            {
                if (!m_MenPeiIcon.gameObject.activeSelf)
                {
                    m_MenPeiIcon.gameObject.SetActive(true);
                }
                // ChangeJobId 31 gives (31 / 10) - 1 = 2, which is role_03.
                m_MenPeiIcon.spriteName = m_professionIcons[(GameManager.gameManager.PlayerDataPool.ChangeJobId / 10) - 1];
                var changeJob = FB_ChangeJobBaseProvider.Instance.GetDataById(m_MySelfRank.IntParam3);
                if (changeJob != null)
                {
                    m_MenPai.text = changeJob.MenPaiName;
                }
            }
            else
            {
                if (!m_MenPeiIcon.gameObject.activeSelf)
                {
                    m_MenPeiIcon.gameObject.SetActive(true);
                }
                m_MenPeiIcon.spriteName = m_professionIcons[(m_MySelfRank.IntParam2 / 10) - 1];
                var changeJob = FB_ChangeJobBaseProvider.Instance.GetDataById(m_MySelfRank.IntParam2);
                if (changeJob != null)
                {
                    m_MenPai.text = changeJob.MenPaiName;
                }
            }


            // The name comes from StrParam1, or a fixed string for rank 19, and the label is
            // hidden right after either way.
            if (m_MySelfRank.StrParam1Specified)
            {
                m_MyName.text = m_MySelfRank.StrParam1;
            }
            else if (rankId == 19)
            {
                m_MyName.text = StrDictionary.GetClientDictionaryString(1662370);
            }
            m_MyName.gameObject.SetActive(false);
        }
        // These steps run after the block, and read m_MySelfRank, title sprite from IntParam4, and
        // VIP text such as "V5" for level 5.
        m_MyTitle.spriteName = UITool.GetJingJieSprite(m_MySelfRank.IntParam4);
        if (m_MySelfRank.VipLvl > 0)
        {
            m_MyVipLvl.text = string.Format("V{0}", m_MySelfRank.VipLvl);
        }
        else
        {
            m_MyVipLvl.text = string.Empty;
        }
        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon);

        // Ranks 1 to 3 swap the number text for a medal: curRank 2 clears the text and shows
        // paiming_02. Other ranks hide the medal and reset its sprite to the first one.
        if (curRank > 0 && curRank < 4)
        {
            m_MyRank.text = string.Empty;
            m_MyRankIcon.gameObject.SetActive(true);
            m_MyRankIcon.spriteName = m_NumIcons[curRank - 1];
        }
        else
        {
            m_MyRankIcon.gameObject.SetActive(false);
            m_MyRankIcon.spriteName = m_NumIcons[0];
        }
        // Runs last, so the job icon ends up hidden even though the branches above switched it on.
        m_MenPeiIcon.gameObject.SetActive(false);
    }
    /// <summary>
    /// Fills a pooled row from m_RankList by data index. Each time row 0 is rendered, it calls
    /// ClickRankBtn(true) on it.
    /// </summary>
    private void OnRenderWrapContentRank(GameObject vObj, int nIndex)
    {
        if (m_RankList == null || m_RankList.Count == 0)
        {
            return;
        }
        var item = CheckAndAddComp<RankItem>(vObj);
        item.InitItem(m_RankList[nIndex], nIndex);
        if (nIndex == 0)
        {
            item.ClickRankBtn(true);
        }
    }

    #region 类型列表
    /// <summary>
    /// 获取类型列表
    /// </summary>
    private List<FB_RankType> GetRankTypeList()
    {
        // Copies every FB_RankType entry in provider order; that order sets the main grid order
        // and each item's index.
        var pData = FB_RankTypeProvider.Instance.ListData;
        List<FB_RankType> pList = new List<FB_RankType>();
        for (int i = 0; i < pData.Count; i++)
        {
            pList.Add(pData[i]);
        }
        return pList;
    }

    /// <summary>
    /// Finds the main grid child whose rank id list contains the cached id; index stays 0 when none
    /// matches.
    /// </summary>
    private void InitRankType()
    {

        GameObject go = null;
        int index = 0;
        for (int i = 0; i < m_MainGrid.transform.childCount; i++)
        {
            go = m_MainGrid.transform.GetChild(i).gameObject;
            var item = CheckAndAddComp<RankTypeItem>(go);

            var rankBaseIDList = hotfix.FB.FBTools.GetListInt(item.ChartTypeData.GetRankIDList, item.ChartTypeData.RankIDListLength);

            if (rankBaseIDList.Contains(GameManager.gameManager.RankManager.CacheRankeBaseId))
            {
                rankBaseIDList.Find((x) =>
                {
                    return x == GameManager.gameManager.RankManager.CacheRankeBaseId;
                });
                index = i;
                break;
            }
        }
        CheckAndAddComp<RankTypeItem>(m_MainGrid.transform.GetChild(index).gameObject).SetSelectTrue();
        int tempHeight = 0;

        // Scroll target: index 0-5 gives 0, 6-8 gives 162, and higher indexes give (index - 8) *
        // cellHeight. Index 12 with a cellHeight of 66 gives 264.
        if (index >= 0 && index <= 5)
        {
            tempHeight = 0;
        }
        else if (index >= 6 && index <= 8)
        {
            tempHeight = 162;
        }
        else
        {
            tempHeight = ((index - 8) > 0 ? (index - 8) : 0) * (int)m_MainGrid.cellHeight;
        }

        // NGUI SpringPanel animates the category scroll view toward the target at strength 20.
        SpringPanel.Begin(m_TypeScrollView.gameObject, new Vector3(0f, tempHeight, 0f), 20f);
        CacheJumpRankData(go, index);
    }

    /// <summary>
    /// Hides existing children under the pool root, then takes or creates one item per rank type,
    /// gives it its index and the click handler, and lays out the grid.
    /// </summary>
    private void UpdateRankTypeList()
    {
        NGUITools.HideChildren(m_MainGrid, itemRoot01);
        var rankTypes = GetRankTypeList();
        if (rankTypes != null && rankTypes.Count > 0)
        {
            for (int i = 0; i < rankTypes.Count; i++)
            {
                var typeItemObj = NGUITools.GetChild(m_MainGrid.gameObject, itemRoot01, m_RankTypeObj);
                var rankTypeItem = CheckAndAddComp<RankTypeItem>(typeItemObj);
                rankTypeItem.IninItem(rankTypes[i], i);
                UIEventListener.Get(typeItemObj).onClick = RankTypeItemBtnOnClick;
            }
        }
        m_MainGrid.Reposition();
        m_TypeScrollView.ResetPosition();
    }

    /// <summary>
    /// Same flow as a category click, used for the first selection. On a new selection it requests
    /// the cached rank id when non-zero, and otherwise the category's first rank id.
    /// </summary>
    private void CacheJumpRankData(GameObject go, int nIndex)
    {
        SetRankTypeSelectFalse();
        NGUITools.HideChildren(m_SubGrid, itemRoot02);
        var rankTypeItem = CheckAndAddComp<RankTypeItem>(go);
        rankTypeItem.SetSelectTrue();
        for (int i = 0; i < m_MainGrid.transform.childCount; i++)
        {
            var otherGo = m_MainGrid.transform.GetChild(i).gameObject;
            if (otherGo != go)
            {
                var otherItem = CheckAndAddComp<RankTypeItem>(otherGo);
                otherItem.UpArrow();
            }
        }
        // Clicking the already selected item flips Selected: a selected item is redrawn through
        // SetSelectTrue(true), otherwise it is selected and the grid laid out again.
        if (m_SelectRankType != null && m_SelectRankType == rankTypeItem)
        {
            if (m_SelectRankType.Selected)
            {
                m_SelectRankType.Selected = false;
                m_SelectRankType.SetSelectTrue(true);
            }
            else
            {
                m_SelectRankType = rankTypeItem;
                m_SelectRankType.Selected = true;
                m_SelectRankType.SetSelectTrue();
                m_MainGrid.Reposition();
            }
        }
        else
        {
            m_SelectRankType = rankTypeItem;
            rankTypeItem.Selected = false;
            rankTypeItem.DownArrow();
            m_MainGrid.Reposition();
            if (rankTypeItem.ChartTypeData != null)
            {
                if (rankTypeItem.ChartTypeData.GetRankIDList(0) != -1)
                {
                    // 0 is the default Start caches when nothing was set, so only a non-zero cache
                    // overrides the category's first id.
                    if (GameManager.gameManager.RankManager.CacheRankeBaseId != 0)
                    {//缓存值不为0,表示走了跳转下的缓存数据设定,按照跳转设置来
                        var rankId = FB_RankBaseProvider.Instance.GetDataById(GameManager.gameManager.RankManager.CacheRankeBaseId);
                        if (rankId != null)
                        {
                            GameManager.gameManager.RankManager.GetRankList(rankId.ID);
                            GameManager.gameManager.RankManager.CacheRankeBaseId = rankId.ID;
                        }
                    }
                    else
                    {
                        var rankId = FB_RankBaseProvider.Instance.GetDataById(rankTypeItem.ChartTypeData.GetRankIDList(0));
                        if (rankId != null)
                        {
                            GameManager.gameManager.RankManager.GetRankList(rankId.ID);
                            GameManager.gameManager.RankManager.CacheRankeBaseId = rankId.ID;
                        }
                    }
                }

                // A second rank id other than -1 means the category has sub-entries, which
                // DelayCall builds once the grid has settled.
                if (rankTypeItem.ChartTypeData.GetRankIDList(1) != -1)
                {
                    AddAndProcessCoroutine(DelayCall());
                }
            }
        }
    }
    /// <summary>
    /// Resets all category highlights and hides sub items, lifts the arrows of other categories,
    /// then toggles or switches the selection.
    /// </summary>
    private void RankTypeItemBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        SetRankTypeSelectFalse();
        NGUITools.HideChildren(m_SubGrid, itemRoot02);
        var rankTypeItem = CheckAndAddComp<RankTypeItem>(go);
        rankTypeItem.SetSelectTrue();
        for (int i = 0; i < m_MainGrid.transform.childCount; i++)
        {
            var otherGo = m_MainGrid.transform.GetChild(i).gameObject;
            if (otherGo != go)
            {
                var otherItem = CheckAndAddComp<RankTypeItem>(otherGo);
                otherItem.UpArrow();
            }
        }
        if (m_SelectRankType != null && m_SelectRankType == rankTypeItem)
        {
            if (m_SelectRankType.Selected)
            {
                m_SelectRankType.Selected = false;
                m_SelectRankType.SetSelectTrue(true);
            }
            else
            {
                m_SelectRankType.Selected = true;
                m_SelectRankType.SetSelectTrue();
                m_MainGrid.Reposition();
                // Re-expanding the last category scrolls the list to y = 78 so its entries stay in
                // view.
                if (m_SelectRankType.Index + 1 == m_MainGrid.transform.childCount)
                {
                    SpringPanel.Begin(m_TypeScrollView.gameObject, new Vector3(0f, 78f, 0f), 20f);
                }
            }
        }
        else
        {
            // On a new category both name panels are hidden and RankItem's cache is reset, so the
            // next player info always reloads the model.
            m_SoulInfo.gameObject.SetActive(false);
            m_PetInfo.SetActive(false);
            m_SelectRankType = rankTypeItem;
            rankTypeItem.Selected = false;
            rankTypeItem.DownArrow();
            m_MainGrid.Reposition();
            if (rankTypeItem.ChartTypeData != null)
            {
                if (rankTypeItem.ChartTypeData.GetRankIDList(0) != -1)
                {
                    var rankId = FB_RankBaseProvider.Instance.GetDataById(rankTypeItem.ChartTypeData.GetRankIDList(0));
                    if (rankId != null)
                    {
                        RankItem.resetCacheID();
                        GameManager.gameManager.RankManager.GetRankList(rankId.ID);
                        GameManager.gameManager.RankManager.CacheRankeBaseId = rankId.ID;
                    }
                }
                if (rankTypeItem.ChartTypeData.GetRankIDList(1) != -1)
                {
                    AddAndProcessCoroutine(DelayCall());
                }
            }

        }

    }
    private void ResetPosition()
    {
        m_MainGrid.RepositionNow = true;
    }

    /// <summary>
    /// Yielding a plain value makes the Unity coroutine resume next frame, after the click
    /// handler's Reposition calls.
    /// </summary>
    private IEnumerator DelayCall()
    {
        yield return 5;
        if (m_SelectRankType != null && m_SelectRankType.ChartTypeData != null && m_SelectRankType.ChartTypeData.RankIDListLength > 0)
        {
            List<int> rankBaseIDList = hotfix.FB.FBTools.GetListInt(m_SelectRankType.ChartTypeData.GetRankIDList, m_SelectRankType.ChartTypeData.RankIDListLength);

            // subSize counts only ids with a config entry; -1 and unknown ids add no row.
            int subSize = 0;
            for (int i = 0; i < rankBaseIDList.Count; i++)
            {
                if (rankBaseIDList[i] != -1)
                {
                    var rankBaseData = FB_RankBaseProvider.Instance.GetDataById(rankBaseIDList[i]);
                    if (rankBaseData != null)
                    {
                        subSize++;
                        var subItemObj = NGUITools.GetChild(m_SubGrid.gameObject, itemRoot02, m_RankTypeSubObj);
                        var rankTypeSubItem = CheckAndAddComp<RankTypeSubItem>(subItemObj);
                        rankTypeSubItem.InitItem(rankBaseData);
                        // The test uses the position in the id list, so the first row is
                        // auto-selected only if the list's first id produced one.
                        if (i == 0)
                        {
                            rankTypeSubItem.SetSelectTrue();
                        }
                        UIEventListener.Get(subItemObj).onClick = RankTypeSubBtnOnClick;
                    }
                }
            }

            m_SubGrid.Reposition();
            // Places the sub grid one main row below the selected item: Index 2 gives a y offset
            // of -198 from the parent position.
            m_SubGrid.transform.localPosition = m_SelectRankType.transform.parent.localPosition + new Vector3(0, (m_SelectRankType.Index + 1) * -66, 0);

            float posY = subSize * SUB_GRID_HEIGHT + 10;
            // For the last category the view scrolls to (subSize + 1) * 57 + 37, which is 265 for
            // three rows. Otherwise each later category moves down by posY.
            if (m_SelectRankType.Index + 1 == m_MainGrid.transform.childCount)
            {
                SpringPanel.Begin(m_TypeScrollView.gameObject, new Vector3(0f, (subSize + 1) * SUB_GRID_HEIGHT + 37, 0f), 20f);
            }
            else
            {
                for (int i = m_SelectRankType.Index + 1; i < m_MainGrid.transform.childCount; i++)
                {
                    m_MainGrid.transform.GetChild(i).transform.localPosition -= new Vector3(0, posY, 0);
                }
            }
        }
    }

    /// <summary>
    /// Selects the clicked sub entry, clears RankItem's last selected guid and cache ids, then
    /// requests and caches that rank.
    /// </summary>
    private void RankTypeSubBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        SetRankTypeSubSelectFalse();
        var rankTypeSubItem = CheckAndAddComp<RankTypeSubItem>(go);
        rankTypeSubItem.SetSelectTrue();

        RankItem.lastSelectGuid = -1;
        if (rankTypeSubItem.ChartBaseData != null)
        {
            RankItem.resetCacheID();
            GameManager.gameManager.RankManager.GetRankList(rankTypeSubItem.ChartBaseData.ID);
            GameManager.gameManager.RankManager.CacheRankeBaseId = rankTypeSubItem.ChartBaseData.ID;
        }
    }

    /// <summary>
    /// Also registered for Event_SetRankTypeSelectFalse, so other components can clear every
    /// category highlight.
    /// </summary>
    private void SetRankTypeSelectFalse()
    {
        if (m_MainGrid.transform.childCount != 0)
        {
            for (int i = 0; i < m_MainGrid.transform.childCount; i++)
            {
                RankTypeItem curSelect;
                curSelect = CheckAndAddComp<RankTypeItem>(m_MainGrid.transform.GetChild(i).gameObject);
                curSelect.SetSelectFalse();
            }
        }
    }

    private void SetRankTypeSubSelectFalse()
    {
        if (m_SubGrid.transform.childCount != 0)
        {
            for (int i = 0; i < m_SubGrid.transform.childCount; i++)
            {
                RankTypeSubItem curSelect;
                curSelect = CheckAndAddComp<RankTypeSubItem>(m_SubGrid.transform.GetChild(i).gameObject);
                curSelect.SetSelectFalse();
            }
        }
    }

    #endregion

    #region 右邊屬性欄
    /// <summary>
    /// Called through the search notice events; the activeSelf checks skip redundant SetActive
    /// calls.
    /// </summary>
    void SetSearchNoticeFalse()
    {
        if (m_SearchNotice.activeSelf)
            m_SearchNotice.SetActive(false);
    }

    void SetSearchNoticeTrue()
    {
        if (!m_SearchNotice.activeSelf)
            m_SearchNotice.SetActive(true);
    }
    #endregion

    /// <summary>
    /// Resetting the cache to -1 makes the next opening start from rank 0 in Start; the model is
    /// hidden before the window goes away.
    /// </summary>
    public void CloseUIBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(134);
        GameManager.gameManager.RankManager.CacheRankeBaseId = -1;
        ClearFakeObjects();
    }
}
