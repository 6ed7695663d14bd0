/*
 * Drives a panel that lists the collection suits the player's level allows, shows the pieces of
 * the selected suit with their lock state and tier attributes, previews them on a render-texture
 * model, and sends activation and appearance-change requests. Awake binds the widgets, registers
 * for the suit activation event and builds the list, then selects the first suit. OnSuitClick
 * fills the shared state (m_suitItemsDict, m_unlockItemList, m_curSelectSuitData) that the
 * preview, both buttons and the red points read afterwards. The preview model's load callback
 * applies each piece. OnDestroy unregisters, hides the model and restores the main player's
 * equipped look through Revert.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.Item;
using System;
using System.Text;
using Games.GlobeDefine;
using Shark;
using Games.FakeObject;
using Games.LogicObj;
using Games;

public class CollectSuitUILogic : ComponentBase
{
    /// <summary>
    /// Slot of a suit piece. These numeric values are what m_suitItemsDict stores, so they must
    /// stay in this order. ItemIdList slots 0–3 land on Mount, Wing, HeadPeishi and ChatPeiShi, and
    /// values 4–6 on the per-class hair, clothes and weapon.
    /// </summary>
    private enum ItemType
    {
        Mount,
        Wing,
        HeadPeishi,
        ChatPeiShi,
        Hair,
        Clothes,
        Weapon
    }

    #region 组件
    private UICommonTitle m_title;
    /// <summary>
    /// Holds the three attribute-tier rows bound in InitInspector. InitAttrShow fills one tier per
    /// entry, so this count sets how many tier rows it reads.
    /// </summary>
    private List<GameObject> m_attrList = new List<GameObject>(3);

    private UIGrid m_suitGrid;
    private UIScrollView m_suitScrollView;
    private UIGrid m_itemGrid;
    private GameObject m_suitPreafb;

    private GameObject m_alreadyGetGo;
    private GameObject m_chatPeiShiGo;
    private GameObject m_headPeiShiGo;
    private GameObject m_jiHuoBtnRedPoint;
    private UILabel m_chatPeiShiLabel;
    private UILabel m_suitName;
    private UISprite m_chatPeiShi;
    private UISprite m_headSprite;
    private UISprite m_headPeiShi;
    private UITexture m_fakeObjTexture;

    private UIButton m_WearBtn;
    private UIButton m_HuanHuaBtn;
    #endregion

    /// <summary>
    /// Preview model shown through m_fakeObjTexture. It is created here, and again by InitFakeObj
    /// if it has become null.
    /// </summary>
    private FakeObject m_FakeObj = new FakeObject();

    /// <summary>
    /// Passed to UIItemCtrl.ChangeItem for every piece cell. Awake computes it once, before
    /// InitPanel runs the first selection.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// The suit cell selected now. OnSuitClick ignores a click on it and deselects it when another
    /// cell is picked.
    /// </summary>
    private GameObject m_lastSelect;

    /// <summary>
    /// Column into the suit's per-class hair, clothes and weapon lists, as returned by
    /// GetTabDataIndexByMenPai.
    /// </summary>
    private int m_tabDataIndex;
    /// <summary>
    /// Parsed from the clicked cell's name, which InitPanel sets to the suit ID.
    /// </summary>
    private int m_curSelectSuitId;
    private FB_TaoZhuangBase m_curSelectSuitData;
    /// <summary>
    /// Maps each piece's item id to its ItemType slot value. It is rebuilt on every selection and
    /// read by the preview callback, the transform button and the unlock checks.
    /// </summary>
    private Dictionary<int, int> m_suitItemsDict = new Dictionary<int, int>();
    /// <summary>
    /// Ids from m_suitItemsDict that IsUnlock reported as unlocked. Its Count is compared against a
    /// tier's Quantity to allow activation and to light the activate red point.
    /// </summary>
    private List<int> m_unlockItemList = new List<int>();
    /// <summary>
    /// Attribute rows whose TaoZhuangId equals the selected suit, in provider order.
    /// </summary>
    private List<FB_TaoZhuangAttr> m_curAttrDataList = new List<FB_TaoZhuangAttr>();

    /// <summary>
    /// Live per-suit progress records. BaseID is matched against the suit ID and SuitID against
    /// attribute-row ids. A negative SuitID is handled as no tier activated yet.
    /// </summary>
    private List<SMDWuShuangSuit> CollectSuitData
    {
        get { return GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits; }
    }

    /// <summary>
    /// Binds widgets by fixed positions in the inspector lists, so reordering those lists breaks
    /// the mapping. arr[6] to arr[8] become the three attribute rows, and both buttons get their
    /// click handlers here.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = this.GetAttrList();
        List<GameObject> arr = attrList.m_lstGameObj;
        m_title = CheckAndAddComp<UICommonTitle>(arr[0], true);
        m_title.Init(668, true, false, MONEYTYPE.MONEY_MONEYTYPE_SILVER, MONEYTYPE.MONEY_MONEYTYPE_YUANBAO, MONEYTYPE.MONEY_MONEYTYPE_DIANQUAN);

        m_suitGrid = (arr[1]).GetComponent<UIGrid>();
        m_suitScrollView = arr[2].GetComponent<UIScrollView>();
        m_itemGrid = arr[3].GetComponent<UIGrid>();
        m_suitPreafb = arr[4];

        m_alreadyGetGo = arr[5];
        m_attrList.Add(arr[6]);
        m_attrList.Add(arr[7]);
        m_attrList.Add(arr[8]);
        m_chatPeiShiGo = arr[9];
        m_headPeiShiGo = arr[10];
        m_jiHuoBtnRedPoint = arr[11];

        var labels = attrList.m_lstLabel;
        m_chatPeiShiLabel = labels[0];
        m_suitName = labels[1];

        var sprites = attrList.m_lstSprite;
        m_chatPeiShi = sprites[0];
        m_headSprite = sprites[1];
        m_headPeiShi = sprites[2];

        m_fakeObjTexture = attrList.m_lstTexture[0];
        // Shows what the fake-object camera renders, so the preview model appears inside this UI.
        m_fakeObjTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        var buttons = attrList.m_lstUIButton;
        m_WearBtn = buttons[0];
        m_WearBtn.onClick.Add(new EventDelegate(OnClickWearBtn));

        m_HuanHuaBtn = buttons[1];
        m_HuanHuaBtn.onClick.Add(new EventDelegate(OnClickHuanHuaBtn));
    }

    /// <summary>
    /// Order matters: m_BitNum and the widget bindings must exist before InitPanel, because its
    /// first selection uses both.
    /// </summary>
    public override void Awake()
    {
        Instance = this;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(20000);
        InitInspector();
        OnEnable();
        InitPanel();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CollectSuitJiHuo, OnWearSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CollectSuitJiHuo, OnWearSuccess);
    }

    /// <summary>
    /// Unregisters the handler, hides the preview model and resets the avatar preview data, then
    /// restores the player's equipped clothes, weapon, wing and hair.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(true);
        }
        GameManager.gameManager.PlayerDataPool.AvatarData.Reset();
        Revert();
    }

    /// <summary>
    /// Reapplies the main player's currently equipped fitting ids, and does nothing when there is
    /// no main player. Weapon and wing pass true: ReloadWeapon then takes its colour data from the
    /// player, and ReloadWing acts on the player rather than on the preview's animation.
    /// </summary>
    public void Revert()
    {
        Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
        if (player != null)
        {
            ReloadCloth(FittingManager.Instance.GetEquipId((EFittingType)FittingEquip.CLOTHES));
            ReloadWeapon(player, FittingManager.Instance.GetEquipId((EFittingType)FittingEquip.WEAPON), true);
            ReloadWing(player, FittingManager.Instance.GetEquipId((EFittingType)FittingEquip.WING), true);
            ReloadHair(FittingManager.Instance.GetEquipId((EFittingType)FittingEquip.HAIR));
        }
    }

    /// <summary>
    /// Creates one cell per suit row whose Level is at most the player's level, and names it by
    /// suit ID so OnSuitClick can parse it back. For example, at level 40 a row with Level 45 is
    /// left out. With no cells, no selection state is built.
    /// </summary>
    private void InitPanel()
    {
        int curLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        List<FB_TaoZhuangBase> taoZhuangBases = FB_TaoZhuangBaseProvider.Instance.ListData;
        for (int i = 0; i < taoZhuangBases.Count; i++)
        {
            if (taoZhuangBases[i].Level <= curLevel)
            {
                GameObject go = NGUITools.AddChild(m_suitGrid.gameObject, m_suitPreafb, false);
                go.name = taoZhuangBases[i].ID.ToString();
                CheckAndAddComp<SuitItem>(go, true).Init(taoZhuangBases[i]);

                UIEventListener.Get(go).onClick = OnSuitClick;
            }
        }

        // Resets scrolling and lays out the new children before the first cell is read by index.
        m_suitScrollView.ResetPosition();
        m_suitGrid.Reposition();

        if (m_suitGrid.transform.childCount > 0)
        {
            OnSuitClick(m_suitGrid.transform.GetChild(0).gameObject);
        }
        CheckSuitListRedPoint();
    }

    /// <summary>
    /// Rebuilds all per-suit state for the clicked cell: decorations, piece cells with their lock
    /// state, activation buttons, attribute rows, the preview model and the activate red point.
    /// </summary>
    private void OnSuitClick(GameObject go)
    {
        int suitId = -1;
        // A cell whose name is not a number is ignored.
        if (!int.TryParse(go.name, out suitId))
        {
            return;
        }

        // Re-clicking the selected cell returns early, so nothing is rebuilt.
        if (m_lastSelect != null)
        {
            if (m_lastSelect == go)
            {
                return;
            }
            CheckAndAddComp<SuitItem>(m_lastSelect, true).SetSelect(false);
        }

        m_curSelectSuitId = suitId;
        m_lastSelect = go;
        SuitItem suitItem = CheckAndAddComp<SuitItem>(go, true);
        suitItem.SetSelect(true);
        m_curSelectSuitData = suitItem.Data;
        m_chatPeiShi.spriteName = suitItem.Data.PeiShiQiPao;
        // A missing or "Nil" decoration name hides the chat decoration widget; the head decoration
        // below follows the same rule.
        if (string.IsNullOrEmpty(suitItem.Data.PeiShiQiPao) || suitItem.Data.PeiShiQiPao.Equals("Nil"))
        {
            m_chatPeiShiGo.SetActive(false);
        }
        else
        {
            m_chatPeiShiGo.SetActive(true);
        }

        SetHeadIcon();

        m_headPeiShi.spriteName = suitItem.Data.PeiShiTouXiang;
        if (string.IsNullOrEmpty(suitItem.Data.PeiShiTouXiang) || suitItem.Data.PeiShiTouXiang.Equals("Nil"))
        {
            m_headPeiShiGo.SetActive(false);
        }
        else
        {
            m_headPeiShiGo.SetActive(true);
        }

        // Fills item id → slot, skipping -1 entries. Dictionary.Add throws if two slots carry the
        // same id, so a suit's ids must be distinct.
        m_tabDataIndex = GetTabDataIndexByMenPai();
        m_suitItemsDict.Clear();
        m_unlockItemList.Clear();
        if (suitItem.Data.GetItemIdList(0) != -1)
        {
            m_suitItemsDict.Add(suitItem.Data.GetItemIdList(0), 0);
        }
        if (suitItem.Data.GetItemIdList(1) != -1)
        {
            m_suitItemsDict.Add(suitItem.Data.GetItemIdList(1), 1);
        }
        if (suitItem.Data.GetItemIdList(2) != -1)
        {
            m_suitItemsDict.Add(suitItem.Data.GetItemIdList(2), 2);
        }
        if (suitItem.Data.GetItemIdList(3) != -1)
        {
            m_suitItemsDict.Add(suitItem.Data.GetItemIdList(3), 3);
        }
        if (suitItem.Data.GetMenPaiHairList(m_tabDataIndex) != -1)
        {
            m_suitItemsDict.Add(suitItem.Data.GetMenPaiHairList(m_tabDataIndex), 4);
        }
        if (suitItem.Data.GetMenPaiClothesList(m_tabDataIndex) != -1)
        {
            m_suitItemsDict.Add(suitItem.Data.GetMenPaiClothesList(m_tabDataIndex), 5);
        }
        if (suitItem.Data.GetMenPaiWeaponList(m_tabDataIndex) != -1)
        {
            m_suitItemsDict.Add(suitItem.Data.GetMenPaiWeaponList(m_tabDataIndex), 6);
        }

        // Fills piece cells in the dictionary's key order. The item grid needs at least as many
        // children as there are pieces, which can be up to seven.
        List<int> sortKeyList = new List<int>(m_suitItemsDict.Keys);
        for (int i = 0; i < sortKeyList.Count; i++)
        {
            GameObject itemGo = m_itemGrid.GetChild(i).gameObject;
            if (!itemGo.activeSelf)
            {
                itemGo.SetActive(true);
            }
            var luaItem = CheckAndAddComp<UIItemCtrl>(itemGo, true);
            CItem item = new CItem();
            var skin = FB_PlayerSkinBaseProvider.Instance.GetDataById(sortKeyList[i]);
            // If a skin row exists for the id, the cell shows that skin's UnLockItemId item;
            // otherwise the id itself is shown as the item.
            item.ItemId = skin == null ? sortKeyList[i] : skin.UnLockItemId;
            luaItem.ChangeItem(item, m_BitNum);
            // The slot value stored in the dictionary tells IsUnlock which ownership table to
            // check.
            bool isUnlock = IsUnlock(sortKeyList[i], m_suitItemsDict[sortKeyList[i]]);
            luaItem.SetLock(!isUnlock);
            luaItem.SetBtnOnClickNoneBtn();
            if (isUnlock)
            {
                m_unlockItemList.Add(sortKeyList[i]);
            }
        }
        // Cells beyond the piece count are hidden. For example, four pieces in a six-cell grid
        // hide cells 4 and 5.
        for (int i = sortKeyList.Count; i < m_itemGrid.transform.childCount; i++)
        {
            GameObject itemGo = m_itemGrid.GetChild(i).gameObject;
            if (itemGo.activeSelf)
            {
                itemGo.SetActive(false);
            }
        }

        // Uses the first progress record for this suit whose tier row exists. Wear shows while
        // that tier's Quantity is below the suit's Quantity; otherwise the obtained marker shows.
        // A record with a negative SuitID shows Wear. If no record matches, both objects keep
        // their previous state.
        for (int i = 0; i < CollectSuitData.Count; i++)
        {
            if (CollectSuitData[i].BaseID == m_curSelectSuitId)
            {
                var taoZhuangAttr = FB_TaoZhuangAttrProvider.Instance.GetDataById(CollectSuitData[i].SuitID);
                if (taoZhuangAttr != null)
                {
                    m_WearBtn.gameObject.SetActive(taoZhuangAttr.Quantity < suitItem.Data.Quantity);
                    m_alreadyGetGo.gameObject.SetActive(taoZhuangAttr.Quantity >= suitItem.Data.Quantity);
                    break;
                }
                else
                {
                    if (CollectSuitData[i].SuitID < 0)
                    {
                        m_WearBtn.gameObject.SetActive(true);
                        m_alreadyGetGo.gameObject.SetActive(false);
                    }
                }
            }
        }

        // These run after the lists are rebuilt, because the red point reads m_unlockItemList.
        InitAttrShow();
        InitFakeObj();
        CheckJiHuoRedPoint();
    }

    /// <summary>
    /// Handles Event_CollectSuitJiHuo. It shows a tip, redraws the attribute rows and reapplies
    /// OnSuitClick's button rule using m_curSelectSuitData, then refreshes both kinds of red point.
    /// </summary>
    private void OnWearSuccess()
    {
        MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2000151));
        InitAttrShow();
        for (int i = 0; i < CollectSuitData.Count; i++)
        {
            if (CollectSuitData[i].BaseID == m_curSelectSuitId)
            {
                var taoZhuangAttr = FB_TaoZhuangAttrProvider.Instance.GetDataById(CollectSuitData[i].SuitID);
                if (taoZhuangAttr != null)
                {
                    m_WearBtn.gameObject.SetActive(taoZhuangAttr.Quantity < m_curSelectSuitData.Quantity);
                    m_alreadyGetGo.gameObject.SetActive(taoZhuangAttr.Quantity >= m_curSelectSuitData.Quantity);
                    break;
                }
                else
                {
                    if (CollectSuitData[i].SuitID < 0)
                    {
                        m_WearBtn.gameObject.SetActive(true);
                        m_alreadyGetGo.gameObject.SetActive(false);
                    }
                }
            }
        }
        CheckJiHuoRedPoint();
        CheckSuitListRedPoint();
    }

    /// <summary>
    /// Needs at least three attribute rows for the suit; with fewer, indexing m_curAttrDataList
    /// throws. Rows beyond the third are collected but not shown.
    /// </summary>
    private void InitAttrShow()
    {
        var taoZhuangAttrs = FB_TaoZhuangAttrProvider.Instance.ListData;
        m_curAttrDataList.Clear();
        for (int i = 0; i < taoZhuangAttrs.Count; i++)
        {
            if (taoZhuangAttrs[i].TaoZhuangId == m_curSelectSuitId)
            {
                m_curAttrDataList.Add(taoZhuangAttrs[i]);
            }
        }

        for (int i = 0; i < m_attrList.Count; i++)
        {
            InitAttr(m_curAttrDataList[i], m_attrList[i]);
        }
    }

    /// <summary>
    /// Recreates the FakeObject if it was cleared, then starts a model load whose callback applies
    /// the pieces.
    /// </summary>
    private void InitFakeObj()
    {
        if (m_FakeObj == null)
        {
            m_FakeObj = new FakeObject();
        }
        CreateFakeObj();
    }

    private void CreateFakeObj()
    {
        int MenPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        int Sex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
        // The model id is MenPai*100 + Sex, plus 140000 when the suit has a slot-0 id. For
        // example, MenPai 20 and Sex 1 give 2001, or 142001 with a slot-0 id.
        int modelid = m_curSelectSuitData.GetItemIdList(0) == -1 ? MenPai * 100 + 1 + GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1
                      : 140000 + MenPai * 100 + 1 + GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1;
        m_FakeObj.initFakeObject(modelid,
            GameManager.gameManager.ActiveScene.FakeObjTrans,
            GameDefine_Globe.EFakeObjType.MainPlayer,
            -1,
            -1,
            GameManager.gameManager.PlayerDataPool.AttrData.MenPai,
            GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(),
            GameManager.gameManager.PlayerDataPool.OldStarCount,
            -1,
            GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId,
            EFakeObjActivityAvatarType.Type_UIShow,
            LoadModelFinish,
            null,
            -1,
            Sex);
    }

    /// <summary>
    /// Runs after the preview model loads and applies each piece by slot. Mount and Wing match
    /// fitting rows by ItemID; Hair, Clothes and Weapon match by TypeID. Each takes the first row
    /// of the right Type. Decoration slots have no case and are skipped, and nothing runs without a
    /// main player.
    /// </summary>
    private void LoadModelFinish(string modelName, GameObject resObj, object param1, object param2, object param3 = null)
    {
        List<int> sortKeyList = new List<int>(m_suitItemsDict.Keys);
        Games.LogicObj.Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
        if (player != null)
        {
            List<FB_FittingBase> fittingBases = FB_FittingBaseProvider.Instance.ListData;
            for (int i = 0; i < sortKeyList.Count; i++)
            {
                var fittingType = (ItemType)m_suitItemsDict[sortKeyList[i]];
                switch (fittingType)
                {
                    case ItemType.Mount:
                        for (int j = 0; j < fittingBases.Count; j++)
                        {
                            if (fittingBases[j].Type == (int)EFittingType.MOUNT && fittingBases[j].ItemID == sortKeyList[i])
                            {
                                ReloadMount(player, fittingBases[j].Id);
                                break;
                            }
                        }
                        break;

                    case ItemType.Wing:
                        for (int j = 0; j < fittingBases.Count; j++)
                        {
                            if (fittingBases[j].Type == (int)EFittingType.WING && fittingBases[j].ItemID == sortKeyList[i])
                            {
                                ReloadWing(player, fittingBases[j].Id, false);
                                break;
                            }
                        }
                        break;

                    case ItemType.Hair:
                        for (int j = 0; j < fittingBases.Count; j++)
                        {
                            if (fittingBases[j].Type == (int)EFittingType.HAIR && fittingBases[j].TypeID == sortKeyList[i])
                            {
                                ReloadHair(fittingBases[j].Id);
                                break;
                            }
                        }
                        break;

                    case ItemType.Clothes:
                        for (int j = 0; j < fittingBases.Count; j++)
                        {
                            if (fittingBases[j].Type == (int)EFittingType.CLOTHES && fittingBases[j].TypeID == sortKeyList[i])
                            {
                                ReloadCloth(fittingBases[j].Id);
                                break;
                            }
                        }
                        break;
                    case ItemType.Weapon:
                        for (int j = 0; j < fittingBases.Count; j++)
                        {
                            if (fittingBases[j].Type == (int)EFittingType.WEAPON && fittingBases[j].TypeID == sortKeyList[i])
                            {
                                ReloadWeapon(player, fittingBases[j].Id);
                                break;
                            }
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fires Event_ChangeClothing with the skin's ModelID; an id with no skin row does nothing.
    /// ReloadHair below does the same for hair.
    /// </summary>
    private void ReloadCloth(int nFittingClothId)
    {
        var skin = FB_PlayerSkinBaseProvider.Instance.GetDataById(nFittingClothId);
        if (skin != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeClothing, true, skin.ModelID, KneadFaceDataType.Cloth);
        }
    }

    private void ReloadHair(int nFittingClothId)
    {
        var skin = FB_PlayerSkinBaseProvider.Instance.GetDataById(nFittingClothId);
        if (skin != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeClothing, true, skin.ModelID, KneadFaceDataType.Hair);
        }
    }

    /// <summary>
    /// If the preview model exists, its weapon is rebuilt. Colour data comes from the UI avatar
    /// data, or from a pooled copy of the player's colours when reverting. Then each resource path
    /// in the weapon model row that does not contain "nil" or "Nil" is loaded onto the main
    /// player's object. The parameters passed are bind point, scale, sound id and row id, in that
    /// order.
    /// </summary>
    private void ReloadWeapon(Games.LogicObj.Obj_MainPlayer vObjMainPlayer, int nFittingWeaponId, bool bRevert = false)
    {
        var skin = FB_PlayerSkinBaseProvider.Instance.GetDataById(nFittingWeaponId);
        if (skin != null)
        {
            if (m_FakeObj != null && m_FakeObj.FakeObjModel != null)
            {
                var avatarInfo = GameManager.gameManager.PlayerDataPool.AvatarData;
                List<AvatarColorInfo> infos;
                if (!bRevert)
                {
                    infos = avatarInfo.GetUIAvatarInfo();
                }
                else
                {
                    int weaponId = FittingManager.Instance.GetEquipId((EFittingType)FittingEquip.WEAPON);
                    infos = MyListPool<AvatarColorInfo>.Get();
                    infos.AddRange(vObjMainPlayer.AvatarColorInfos);
                }
                m_FakeObj.InitFakeObjWeapon(m_FakeObj.FakeObjModel, skin.ModelID, infos);
            }

            // Without a weapon model row the preview weapon is still set, but nothing loads on the
            // player.
            FB_WeaponModel weaponSetData = FB_WeaponModelProvider.Instance.GetDataById(skin.ModelID);
            if (weaponSetData == null)
            {
                return;
            }
            for (int i = 0; i < weaponSetData.ResPathListLength; i++)
            {
                if (!(weaponSetData.GetResPathList(i).Contains("nil") || weaponSetData.GetResPathList(i).Contains("Nil")))
                {
                    List<object> param3 = new List<object>();
                    param3.Add(weaponSetData.GetBindPointList(i));
                    param3.Add(weaponSetData.Scale);
                    param3.Add(weaponSetData.SoundId);
                    param3.Add(weaponSetData.Id);
                    ObjManager.Instance.ReloadWeapon(vObjMainPlayer.gameObject, weaponSetData.GetResPathList(i), new CharModelLoadTask.LoadSingleFinish(AsyncLoadFittingWeaponOver), param3, vObjMainPlayer);
                }
            }
        }
    }

    /// <summary>
    /// After each weapon part loads, reapplies the equip star count to the main player, passing the
    /// current count as both the old and the new value.
    /// </summary>
    private void AsyncLoadFittingWeaponOver(string name, GameObject obj, object param1, object param2, object param3)
    {
        Utils.OnEquipStarCountChange(ObjManager.Instance.MainPlayer, GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(), GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(), GameManager.gameManager.PlayerDataPool.AttrData.MenPai);
    }

    /// <summary>
    /// Rides the mount's model on the preview when a mount row exists for the id; otherwise the
    /// preview dismounts.
    /// </summary>
    private void ReloadMount(Games.LogicObj.Obj_MainPlayer vObjMainPlayer, int nFittingMountId)
    {
        var petMount = FB_PetMountProvider.Instance.GetDataById(nFittingMountId);
        if (petMount != null)
        {
            m_FakeObj.RideMount(petMount.ModelID);
        }
        else
        {
            m_FakeObj.UnMount();
        }
    }

    /// <summary>
    /// -1 means no wing. Without revert, the preview's animation swaps the wing and restarts its
    /// effect. With revert, the main player is changed: while flying and not mounted it loads the
    /// wing. Otherwise, if the wing's effect row exists, it switches the wing effect and sets a
    /// delay of 15.
    /// </summary>
    private void ReloadWing(Games.LogicObj.Obj_MainPlayer vObjMainPlayer, int nFittingWingId, bool bRevert = false)
    {
        if (nFittingWingId == -1)
        {
            return;
        }
        if (m_FakeObj == null)
        {
            return;
        }

        if (!bRevert)
        {
            if (m_FakeObj.ObjAnim != null)
            {
                m_FakeObj.ObjAnim.StopWingEffect();
                m_FakeObj.ObjAnim.ResetWingCurrentDelay();
                m_FakeObj.ObjAnim.InitWing(nFittingWingId);
                m_FakeObj.ObjAnim.PlayWingEffect();
            }
        }
        else
        {
            var wing = FB_WingTransmogProvider.Instance.GetDataById(nFittingWingId);
            if (wing != null)
            {
                if (vObjMainPlayer.IsFlying && !vObjMainPlayer.IsOnMount())
                {
                    vObjMainPlayer.LoadWing(wing.ID);
                }
                else
                {
                    FB_Effect effect = FB_EffectProvider.Instance.GetDataById(wing.EffectID);
                    if (effect != null)
                    {
                        vObjMainPlayer.ChangeWingEffect(nFittingWingId);
                        if (!bRevert)
                        {
                            vObjMainPlayer.SetWingEffectDelay(effect.Duration + 3);
                        }
                        else
                        {
                            vObjMainPlayer.SetWingEffectDelay(15f);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A tier row is lit when the suit's current activated tier has a Quantity at least equal to
    /// the row's. For example, a current tier Quantity of 4 lights the rows needing 2 and 4 but not
    /// 6. Lit rows get a colour tag prefix on their name and attribute text.
    /// </summary>
    private void InitAttr(FB_TaoZhuangAttr vData, GameObject go)
    {
        bool isLit = false;
        for (int i = 0; i < CollectSuitData.Count; i++)
        {
            if (CollectSuitData[i].BaseID == m_curSelectSuitId)
            {
                var taoZhuangAttr = FB_TaoZhuangAttrProvider.Instance.GetDataById(CollectSuitData[i].SuitID);
                if (taoZhuangAttr != null)
                {
                    if (vData.Quantity <= taoZhuangAttr.Quantity)
                    {
                        isLit = true;
                    }
                    break;
                }
            }
        }

        Transform t = go.transform.Find("Name");
        if (t != null)
        {
            t.GetComponent<UILabel>().text = (isLit ? "[5FFFB9]" : "")
                + StrDictionary.GetClientDictionaryString(2000155, vData.Quantity);
        }

        // Joins attribute pairs as "name  +value", separated by four spaces, and skips pairs where
        // either side is -1.
        t = go.transform.Find("AttrList");
        if (t != null)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(isLit ? "[5FFFB9]" : "");
            bool hasAttr = false;
            for (int i = 0; i < vData.AttrListLength; i++)
            {
                if (vData.GetAttrList(i) == -1 || vData.GetAttrValueList(i) == -1)
                {
                    continue;
                }
                if (hasAttr)
                {
                    sb.Append("    ");
                }
                sb.Append(StrDictionary.GetClientDictionaryString(vData.GetAttrList(i)) + "  +" + UIManager.GetAttrValueTxt(vData.GetAttrValueList(i), (EPropertyType)vData.GetAttrList(i)));
                hasAttr = true;
            }

            t.GetChild(0).GetComponent<UILabel>().text = sb.ToString();
        }
    }

    /// <summary>
    /// Picks the female model for female players, else the default, and shows its head picture. The
    /// sprite is left unchanged when there is no occupation row or its RoleBaseId is -1.
    /// </summary>
    private void SetHeadIcon()
    {
        FB_OccupationBase occu = FB_OccupationBaseProvider.Instance.GetDataById(ObjManager.Instance.MainPlayer.MenPai);
        if (occu != null && occu.RoleBaseId != -1)
        {
            int charType = ObjManager.Instance.MainPlayer.Sex == (int)ESex.SEX_FEMALE ? occu.FemaleModel : occu.DefaultModel;
            var charData = FB_CharModelProvider.Instance.GetDataById(charType);

            m_headSprite.spriteName = charData.HeadPic;
        }
    }

    /// <summary>
    /// Maps the player's class to a column of the suit's per-class lists: 10→0, 20→1, 30→2 or 3,
    /// 40→4 or 5 (Sex 1 takes the lower), anything else→0. The class comes from the main player
    /// object, but the sex comes from the player data pool.
    /// </summary>
    public static int GetTabDataIndexByMenPai()
    {
        switch (ObjManager.Instance.MainPlayer.MenPai)
        {
            case 10:
                return 0;
            case 20:
                return 1;
            case 30:
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                {
                    return 2;
                }
                else
                {
                    return 3;
                }
            case 40:
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                {
                    return 4;
                }
                else
                {
                    return 5;
                }
            default:
                return 0;
        }
    }

    /// <summary>
    /// itemIndex is an ItemType slot value. Mount and Wing match fitting rows by ItemID; Hair,
    /// Clothes and Weapon match by TypeID. Each needs an active mount or a unit with non-zero
    /// ExpireTime, and decorations are checked against owned lists. The check stops at the first
    /// unlocked match, and an unknown slot returns false.
    /// </summary>
    public static bool IsUnlock(int itemId, int itemIndex)
    {
        bool isUnlock = false;
        ItemType type = (ItemType)itemIndex;
        switch (type)
        {
            case ItemType.Mount:
                List<FB_FittingBase> fittingBases = FB_FittingBaseProvider.Instance.ListData;
                for (int i = 0; i < fittingBases.Count; i++)
                {
                    if (fittingBases[i].Type == (int)EFittingType.MOUNT && fittingBases[i].ItemID == itemId)
                    {
                        if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(fittingBases[i].Id))
                        {
                            isUnlock = true;
                            break;
                        }
                    }
                }
                break;

            case ItemType.Wing:
                List<FB_FittingBase> fittingBases1 = FB_FittingBaseProvider.Instance.ListData;
                for (int i = 0; i < fittingBases1.Count; i++)
                {
                    if (fittingBases1[i].Type == (int)EFittingType.WING && fittingBases1[i].ItemID == itemId)
                    {
                        var wingUnit = GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(fittingBases1[i].Id);
                        if (wingUnit != null && wingUnit.ExpireTime != 0)
                        {
                            isUnlock = true;
                            break;
                        }
                    }
                }
                break;

            case ItemType.HeadPeishi:
                isUnlock = GetActiveList(EPeiShiType.Head, itemId);
                break;

            case ItemType.ChatPeiShi:
                isUnlock = GetActiveList(EPeiShiType.Chat, itemId);
                break;

            case ItemType.Hair:
                List<FB_FittingBase> fittingBases2 = FB_FittingBaseProvider.Instance.ListData;
                for (int i = 0; i < fittingBases2.Count; i++)
                {
                    if (fittingBases2[i].Type == (int)EFittingType.HAIR && fittingBases2[i].TypeID == itemId)
                    {
                        var avatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnit(fittingBases2[i].Id);
                        if (avatarUnit != null && avatarUnit.ExpireTime != 0)
                        {
                            isUnlock = true;
                            break;
                        }
                    }
                }
                break;

            case ItemType.Clothes:
                List<FB_FittingBase> fittingBases3 = FB_FittingBaseProvider.Instance.ListData;
                for (int i = 0; i < fittingBases3.Count; i++)
                {
                    if (fittingBases3[i].Type == (int)EFittingType.CLOTHES && fittingBases3[i].TypeID == itemId)
                    {
                        var avatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnit(fittingBases3[i].Id);
                        if (avatarUnit != null && avatarUnit.ExpireTime != 0)
                        {
                            isUnlock = true;
                            break;
                        }
                    }
                }
                break;
            case ItemType.Weapon:
                List<FB_FittingBase> fittingBases4 = FB_FittingBaseProvider.Instance.ListData;
                for (int i = 0; i < fittingBases4.Count; i++)
                {
                    if (fittingBases4[i].Type == (int)EFittingType.WEAPON && fittingBases4[i].TypeID == itemId)
                    {
                        var avatarUnit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnit(fittingBases4[i].Id);
                        if (avatarUnit != null && avatarUnit.ExpireTime != 0)
                        {
                            isUnlock = true;
                            break;
                        }
                    }
                }
                break;
        }

        return isUnlock;
    }

    /// <summary>
    /// True when any owned decoration of the given type resolves to a compound row whose ID equals
    /// itemId. The fetched list is emptied before returning, whether or not a match is found.
    /// </summary>
    private static bool GetActiveList(EPeiShiType eType, int itemId)
    {
        List<SMDPeiShiUnitData> peiShiUnits = null;
        switch (eType)
        {
            case EPeiShiType.Head:
                peiShiUnits = GameManager.gameManager.PlayerDataPool.PeiShiData.GetHeadList();
                break;
            case EPeiShiType.Chat:
                peiShiUnits = GameManager.gameManager.PlayerDataPool.PeiShiData.GetChatList();
                break;
        }
        if (peiShiUnits != null && peiShiUnits.Count > 0)
        {
            for (int i = 0; i < peiShiUnits.Count; i++)
            {
                var dataBase = FB_PeiShiCompoundBaseProvider.Instance.GetDataById(peiShiUnits[i].Id);
                if (dataBase != null && dataBase.ID == itemId)
                {
                    peiShiUnits.Clear();
                    return true;
                }
            }
        }
        peiShiUnits.Clear();
        return false;
    }

    /// <summary>
    /// Comparison for descending order: higher Quality first, then higher AvatarExp. For example,
    /// Quality 3 against 5 returns 2, which puts the Quality 5 row first.
    /// </summary>
    public static int PeiShiCompare(FB_PeiShiCompoundBase x, FB_PeiShiCompoundBase y)
    {
        if (x.Quality != y.Quality)
        {
            return y.Quality - x.Quality;
        }

        if (x.AvatarExp != y.AvatarExp)
        {
            return y.AvatarExp - x.AvatarExp;
        }

        return 0;
    }

    /// <summary>
    /// Requests the next tier: BaseID*100+1 when none is active, otherwise SuitID+1. For example,
    /// suit 12 asks for 1201 first, then for 1202 once 1201 is active. The request is sent only
    /// when the unlocked pieces reach that tier's Quantity; otherwise a tip shows. A missing
    /// next-tier row does nothing.
    /// </summary>
    private void OnClickWearBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        for (int i = 0; i < CollectSuitData.Count; i++)
        {
            if (CollectSuitData[i].BaseID == m_curSelectSuitId)
            {
                if (CollectSuitData[i].SuitID < 0)
                {
                    int id = CollectSuitData[i].BaseID * 100 + 1;
                    var taoZhuangAttr = FB_TaoZhuangAttrProvider.Instance.GetDataById(id);
                    if (taoZhuangAttr == null)
                    {
                        return;
                    }

                    if (m_unlockItemList.Count < taoZhuangAttr.Quantity)
                    {
                        MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2000152));
                    }
                    else
                    {
                        CG_ActiveSuit_Ask askMsg = new CG_ActiveSuit_Ask();
                        askMsg.Id = taoZhuangAttr.ID;
                        NetworkSystem.Instance.SendMessage(askMsg);
                    }
                }
                else
                {
                    int id = CollectSuitData[i].SuitID + 1;
                    var taoZhuangAttr = FB_TaoZhuangAttrProvider.Instance.GetDataById(id);
                    if (taoZhuangAttr == null)
                    {
                        return;
                    }

                    if (m_unlockItemList.Count < taoZhuangAttr.Quantity)
                    {
                        MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2000152));
                    }
                    else
                    {
                        CG_ActiveSuit_Ask askMsg = new CG_ActiveSuit_Ask();
                        askMsg.Id = taoZhuangAttr.ID;
                        NetworkSystem.Instance.SendMessage(askMsg);
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Applies every unlocked piece of the suit to the player's appearance. Mount and Wing match
    /// fitting rows on ItemID, decorations match compound rows on UnLockItemId, and Hair, Clothes
    /// and Weapon match fitting rows on TypeID. The first matching row is used, without a Type
    /// check.
    /// </summary>
    private void OnClickHuanHuaBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_unlockItemList.Count <= 0)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2000154));
            return;
        }

        List<FB_FittingBase> fittingBases = FB_FittingBaseProvider.Instance.ListData;
        List<FB_PeiShiCompoundBase> chatPeiShiBases = FB_PeiShiCompoundBaseProvider.Instance.ListData;
        List<int> sortKeyList = new List<int>(m_suitItemsDict.Keys);
        for (int i = 0; i < sortKeyList.Count; i++)
        {
            if (m_unlockItemList.Contains(sortKeyList[i]))
            {
                var fittingType = (ItemType)m_suitItemsDict[sortKeyList[i]];
                switch (fittingType)
                {
                    case ItemType.Mount:
                    case ItemType.Wing:
                        {
                            for (int j = 0; j < fittingBases.Count; j++)
                            {
                                if (sortKeyList[i] == fittingBases[j].ItemID)
                                {
                                    HuanHuaFunc(fittingBases[j]);
                                    break;
                                }
                            }
                        }
                        break;
                    case ItemType.HeadPeishi:
                    case ItemType.ChatPeiShi:
                        {
                            for (int j = 0; j < chatPeiShiBases.Count; j++)
                            {
                                if (sortKeyList[i] == chatPeiShiBases[j].UnLockItemId)
                                {
                                    HuanHuaPeiShiFunc(chatPeiShiBases[j]);
                                    break;
                                }
                            }
                        }
                        break;
                    case ItemType.Hair:
                    case ItemType.Clothes:
                    case ItemType.Weapon:
                        {
                            for (int j = 0; j < fittingBases.Count; j++)
                            {
                                if (sortKeyList[i] == fittingBases[j].TypeID)
                                {
                                    HuanHuaFunc(fittingBases[j]);
                                    break;
                                }
                            }
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The decoration kind is Type / 100 by integer division. If the decoration is already current
    /// or is not owned, a tip shows and the method stops; otherwise PeiShiData is asked to switch
    /// to it.
    /// </summary>
    private void HuanHuaPeiShiFunc(FB_PeiShiCompoundBase m_Data)
    {
        if (m_Data == null)
        {
            return;
        }
        bool bChange = false;
        int type = m_Data.Type / 100;
        switch (type)
        {
            case (int)EPeiShiType.Head:
                if (GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID == m_Data.ID)
                {
                    bChange = true;
                }
                break;
            case (int)EPeiShiType.Chat:
                if (GameManager.gameManager.PlayerDataPool.PeiShiData.CurChatPeiShiID == m_Data.ID)
                {
                    bChange = true;
                }
                break;
        }
        if (bChange)
        {
            MessageTipManager.ShowTips(8107);
            return;
        }

        if (!GameManager.gameManager.PlayerDataPool.PeiShiData.IsContains(m_Data.ID))
        {
            MessageTipManager.ShowTips(8119);
            return;
        }
        GameManager.gameManager.PlayerDataPool.PeiShiData.ChangePeiShiUnit(m_Data.ID);
    }

    /// <summary>
    /// Mounts go through SendFittingMountMsg, and a flying player is dismounted first when the
    /// chosen mount cannot fly. Every other type sends the plain avatar request.
    /// </summary>
    private void HuanHuaFunc(FB_FittingBase vFittingBase)
    {
        if (vFittingBase != null)
        {
            EFittingType type = (EFittingType)vFittingBase.Type;
            switch (type)
            {
                case EFittingType.CLOTHES:
                case EFittingType.WEAPON:
                case EFittingType.WING:
                case EFittingType.HAIR:
                    SendFittingMsg(vFittingBase);
                    break;
                case EFittingType.MOUNT:
                    var mountData = FB_PetMountProvider.Instance.GetDataById(vFittingBase.Id);
                    if (mountData != null)
                    {
                        Games.LogicObj.Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
                        if (player != null && player.IsFlying && !mountData.FlyMount)
                        {
                            player.UnMount();
                        }
                    }
                    SendFittingMountMsg(vFittingBase);
                    break;
                default:
                    SendFittingMsg(vFittingBase);
                    break;
            }
        }
    }

    /// <summary>
    /// 发送形象换装消息
    /// </summary>
    /// <param name="fittingBase"></param>
    private void SendFittingMsg(FB_FittingBase fittingBase)
    {
        if (fittingBase != null)
        {
            CG_SetAvatar_Ask sendMsg = new CG_SetAvatar_Ask();
            sendMsg.FittingType = fittingBase.Type;
            sendMsg.FittingId = fittingBase.Id;
            NetworkSystem.Instance.SendMessage(sendMsg);
        }
    }

    /// <summary>
    /// 发送形象换坐骑装消息
    /// </summary>
    /// <param name="fittingBase"></param>
    private void SendFittingMountMsg(FB_FittingBase fittingBase)
    {
        // Only MOUNT rows that also have a mount row for the same Id are sent.
        if (fittingBase != null && fittingBase.Type == (int)EFittingType.MOUNT)
        {
            var petMount = FB_PetMountProvider.Instance.GetDataById(fittingBase.Id);
            if (petMount != null)
            {
                CG_SetAvatar_Ask sendMsg = new CG_SetAvatar_Ask();
                sendMsg.FittingType = fittingBase.Type;
                sendMsg.FittingId = fittingBase.Id;
                // Asks to ride only when the mount row has a positive ModelID.
                sendMsg.IsRideMount = petMount.ModelID > 0;

                NetworkSystem.Instance.SendMessage(sendMsg);
            }
        }
    }

    /// <summary>
    /// Lights the activate button's red point by OnClickWearBtn's next-tier rule: enough unlocked
    /// pieces for the next tier's Quantity. It depends on m_unlockItemList from the latest
    /// selection.
    /// </summary>
    private void CheckJiHuoRedPoint()
    {
        bool isLit = false;
        for (int i = 0; i < CollectSuitData.Count; i++)
        {
            if (CollectSuitData[i].BaseID == m_curSelectSuitId)
            {
                if (CollectSuitData[i].SuitID < 0)
                {
                    int id = CollectSuitData[i].BaseID * 100 + 1;
                    var taoZhuangAttr = FB_TaoZhuangAttrProvider.Instance.GetDataById(id);
                    if (taoZhuangAttr == null)
                    {
                        break;
                    }
                    else
                    {
                        if (m_unlockItemList.Count < taoZhuangAttr.Quantity)
                        {
                            break;
                        }
                        else
                        {
                            isLit = true;
                        }
                    }
                }
                else
                {
                    int id = CollectSuitData[i].SuitID + 1;
                    var taoZhuangAttr = FB_TaoZhuangAttrProvider.Instance.GetDataById(id);
                    if (taoZhuangAttr == null)
                    {
                        break;
                    }
                    else
                    {
                        if (m_unlockItemList.Count < taoZhuangAttr.Quantity)
                        {
                            break;
                        }
                        else
                        {
                            isLit = true;
                        }
                    }
                }
                break;
            }
        }

        m_jiHuoBtnRedPoint.SetActive(isLit);
    }

    /// <summary>
    /// Lets each suit cell refresh its own red point.
    /// </summary>
    private void CheckSuitListRedPoint()
    {
        for (int i = 0; i < m_suitGrid.transform.childCount; i++)
        {
            SuitItem item = CheckAndAddComp<SuitItem>(m_suitGrid.transform.GetChild(i).gameObject, true);
            if (item != null)
            {
                item.CheckRedPoint();
            }
        }
    }

    /// <summary>
    /// Set in Awake to the most recently awakened instance.
    /// </summary>
    public static CollectSuitUILogic Instance;
}
