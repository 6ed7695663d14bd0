/*
 * Builds the decompose panel. It fills a fixed pool of slot objects with the player's decomposable
 * items, filtered by a chosen maximum quality and by star count, and pre-selects some of them.
 * Selection lives in two places: m_SelectStateDic maps each slot index to its state, and
 * m_CacheList holds the selected units. These drive both the point preview and the decompose
 * request. The quality filter, which is saved in PlayerPreferenceData.GuShenDecomposeMask, and the
 * auto-select toggle both rebuild everything through InitContent. Awake must run InitVarable,
 * InitInspector and InitData first, because InitContent depends on the lists, bindings and slot
 * objects they create.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityHotfix;
using Shark;
using System;

public class GuShenDecomposeTip : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_ItemInfo;
    private GameObject m_OptionCheck;
    private UISprite m_PriceIcon;
    private UILabel m_PriceLab;
    private UILabel m_BottomDes;
    //品质
    private GameObject m_QualityParent;
    private GameObject m_PerfbSiftBtn;
    private GameObject m_QualityPanel;
    private GameObject m_QualitySiftBtn;
    private Transform m_QualitySiftArrow;
    private UILabel m_QualitySiftLabel;

    /// <summary>
    /// Number of slot objects created once in InitData; filtered items beyond this count are not
    /// shown.
    /// </summary>
    private int TOTAL_COUNT;
    private int m_QualityMax;//紫色品质物品

    /// <summary>
    /// Highest item quality included by the filter; it matches the names of the quality buttons (2
    /// to 4).
    /// </summary>
    private int m_SelectIndex;
    /// <summary>
    /// When false, InitContent pre-selects nothing.
    /// </summary>
    private bool m_IsOption;
    /// <summary>
    /// Keyed by slot index, which is also the slot object's name; empty slots have no entry.
    /// </summary>
    private Dictionary<int, bool> m_SelectStateDic;
    private List<GameObject> m_GoList;
    /// <summary>
    /// Reused buffer returned by GetDecomposeItemList; each call replaces its contents.
    /// </summary>
    private List<SMDOldGodItemUnit> m_SelectList;
    /// <summary>
    /// Units currently selected; summed for the price preview and sent on decompose.
    /// </summary>
    private List<SMDOldGodItemUnit> m_CacheList;
    /// <summary>
    /// Snapshot fetched and sorted once in InitData; later filter changes re-filter this list
    /// rather than fetching again.
    /// </summary>
    private List<SMDOldGodItemUnit> m_DecomposeList;
    /// <summary>
    /// For each non-zero component, the filtered item with the highest GetGuShenAttack value.
    /// </summary>
    private Dictionary<int, SMDOldGodItemUnit> m_BestUnitList;

    private UICommonTitle m_title;

    private GuShenData GuShenData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.GuShenData;
        }
    }

    public override void Awake()
    {
        InitVarable();
        InitInspector();
        InitData();
        InitContent();
        UpdateOptionCheck();
    }

    private void InitVarable()
    {
        TOTAL_COUNT = 80;
        m_QualityMax = 3;
        m_IsOption = true;

        // Clamped to 2, the lowest value a quality button can set.
        if (PlayerPreferenceData.GuShenDecomposeMask < 2) {
            PlayerPreferenceData.GuShenDecomposeMask = 2;
        }

        m_SelectIndex = PlayerPreferenceData.GuShenDecomposeMask;
        m_SelectStateDic = new Dictionary<int, bool>();
        m_GoList = new List<GameObject>();
        m_SelectList = new List<SMDOldGodItemUnit>();
        m_CacheList = new List<SMDOldGodItemUnit>();
        m_DecomposeList = new List<SMDOldGodItemUnit>();
        m_BestUnitList = new Dictionary<int, SMDOldGodItemUnit>();
    }

    private void InitInspector()
    {
        AttributeList AttrList = GetAttrList();
        List<GameObject> goList = AttrList.m_lstGameObj;
        List<UIButton> uiBtnList = AttrList.m_lstUIButton;

        m_ScrollView = goList[0].GetComponent<UIScrollView>();
        m_Grid = goList[1].GetComponent<UIGrid>();
        m_ItemInfo = goList[2];
        m_QualityParent = goList[3];
        m_PerfbSiftBtn = goList[4];
        m_QualityPanel = goList[5];
        m_QualitySiftBtn = goList[6];
        m_QualitySiftArrow = m_QualitySiftBtn.transform.Find("Arrow");
        m_QualitySiftLabel = m_QualitySiftBtn.transform.Find("Label").GetComponent<UILabel>();
        m_OptionCheck = goList[7];
        m_title = this.CheckAndAddComp<UICommonTitle>(goList[8]);
        m_title.Init(660, true, false,
                   MONEYTYPE.MONEYTYPE_SILVER,
                   MONEYTYPE.MONEYTYPE_BIND_GOLD,
                   MONEYTYPE.MONEYTYPE_GOLD,
                   MONEYTYPE.MONEYTYPE_TEMP_NUM);

        List<UISprite> spriteList = AttrList.m_lstSprite;
        m_PriceIcon = spriteList[0];

        List<UILabel> lblList = AttrList.m_lstLabel;
        m_PriceLab = lblList[0];
        m_BottomDes = lblList[1];

        // Button index 0 gets no handler here.
        uiBtnList[1].onClick.Add(new EventDelegate(OnDecomposeBtnClick));
        uiBtnList[2].onClick.Add(new EventDelegate(ShowQualityPanel));
        uiBtnList[3].onClick.Add(new EventDelegate(CloseQualityPanel));
        uiBtnList[4].onClick.Add(new EventDelegate(OnOptionBtnClick));
    }

    private void InitData()
    {
        InitQualityPanel();
        m_QualityPanel.SetActive(false);

        m_DecomposeList.Clear();
        m_DecomposeList.AddRange(GuShenData.GetDecomposeItemList());
        m_DecomposeList.Sort((SMDOldGodItemUnit x, SMDOldGodItemUnit y) => {
            return GuShenData.CompareToDecompose(x, y);
        });

        // Slots are named by index so OnDecomposeItemClick can parse the index back from the name.
        for (int i = 0; i < TOTAL_COUNT; ++i) {
            GameObject Obj = NGUITools.AddChild(m_Grid.gameObject, m_ItemInfo);
            Obj.name = i.ToString();
            Obj.SetActive(true);
            m_GoList.Add(Obj);
        }

        UIManager.SetSprite(m_PriceIcon, Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_OLDGODITEMPOINT));
        // Turns literal backslash-n sequences in the dictionary string into real line breaks.
        UIManager.SetLabel(m_BottomDes, StrDictionary.GetClientDictionaryString(26615).Replace("\\n", "\n"));
    }

    /// <summary>
    /// Rebuilds every slot from the current filter. State is cleared first because
    /// ResetDecomposeUnit adds to m_SelectStateDic with Add, which throws on a key that already
    /// exists. Slots past the item count show the bag background and lose their click handler.
    /// </summary>
    private void InitContent()
    {
        m_SelectStateDic.Clear();
        m_CacheList.Clear();
        m_BestUnitList.Clear();

        List<SMDOldGodItemUnit> ItemUnitList = GetDecomposeItemList();

        ItemUnitList.Sort((SMDOldGodItemUnit x, SMDOldGodItemUnit y) => {
            return GuShenData.CompareToDecompose(x, y);
        });

        int ItemUnitListSize = ItemUnitList.Count;

        for (int i = 0; i < TOTAL_COUNT; ++i) {
            GameObject Obj = m_GoList[i];

            if (Obj == null) continue;

            if (i < ItemUnitListSize) {
                GuShenItemCtrl ItemCtrl = this.CheckAndAddComp<GuShenItemCtrl>(Obj);

                if (ItemCtrl == null) continue;

                SMDOldGodItemUnit ItemUnit = ItemUnitList[i];

                if (ItemUnit == null) continue;

                ResetDecomposeUnit(i, Obj, ItemUnit, CanDecomposeUnit(ItemUnit));

                if (Obj.GetComponent<UIButton>() != null) {
                    UIEventListener.Get(Obj).onClick = OnDecomposeItemClick;
                }
            } else {
                GuShenItemCtrl ItemCtrl = this.CheckAndAddComp<GuShenItemCtrl>(Obj);

                if (ItemCtrl == null) continue;

                ItemCtrl.IsShowBagItemBg = true;
                ItemCtrl.ChangeItem(null);

                if (Obj.GetComponent<UIButton>() != null) {
                    UIEventListener.Get(Obj).onClick = null;
                }
            }
        }

        // Grid and scroll view are reset after the slots change so the list starts from the top.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
        UpdateDecomposePrice();
        UIManager.SetLabel(m_QualitySiftLabel, StrDictionary.GetClientDictionaryString(1663027, Utils.GetQualityName(m_SelectIndex)));
    }

    private void InitQualityPanel()
    {
        // Creates buttons named 2, 3 and 4, stacked at y = 0, 48 and 96.
        for (int i = 0; i < m_QualityMax; ++i) {
            GameObject Obj = NGUITools.AddChild(m_QualityParent, m_PerfbSiftBtn);
            Obj.SetActive(true);
            Obj.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663027, Utils.GetQualityName(i + 2));
            Obj.name = (i + 2).ToString();
            Obj.transform.localPosition = new Vector3(0, 48 * i, 0);
            UIEventListener.Get(Obj).onClick = OnQualitySiftBtnClick;
        }
    }

    /// <summary>
    /// Skips items with three or more stars and items with no config. Component 0 items are always
    /// kept and never tracked as best. Other items are kept when their quality is at most
    /// m_SelectIndex. Example: two component-1 items with attack 100 and 150 leave the 150 one in
    /// m_BestUnitList; on a tie the first one seen stays.
    /// </summary>
    private List<SMDOldGodItemUnit> GetDecomposeItemList()
    {
        m_SelectList.Clear();

        for (int i = 0; i < m_DecomposeList.Count; ++i) {
            //过滤大于三星的物品
            if (m_DecomposeList[i].StarCount >= 3) continue;

            FB_OldGodItemBase Data = FB_OldGodItemBaseProvider.Instance.GetDataById(m_DecomposeList[i].Id);

            if (Data == null) continue;

            //生成杂物列表
            if (Data.Component == 0) {
                m_SelectList.Add(m_DecomposeList[i]);
            } else if (Data.Quality <= m_SelectIndex) {
                m_SelectList.Add(m_DecomposeList[i]);

                if (!m_BestUnitList.ContainsKey(Data.Component)) {
                    m_BestUnitList.Add(Data.Component, m_DecomposeList[i]);
                } else {
                    int NewCombat = GuShenData.GetGuShenAttack(m_DecomposeList[i]);
                    int OldCombat = GuShenData.GetGuShenAttack(m_BestUnitList[Data.Component]);

                    if (NewCombat > OldCombat) {
                        m_BestUnitList[Data.Component] = m_DecomposeList[i];
                    }
                }
            }
        }

        return m_SelectList;
    }

    /// <summary>
    /// Decides the pre-selection. Items with more than one star, or with no config, are never
    /// selected. An item whose component has a best entry is not selected while CanShowCombatArrow
    /// is true for it. Everything else, including component 0 items, follows m_IsOption.
    /// </summary>
    private bool CanDecomposeUnit(SMDOldGodItemUnit vUnit)
    {
        if (vUnit.StarCount > 1) {
            return false;
        }

        FB_OldGodItemBase Data = FB_OldGodItemBaseProvider.Instance.GetDataById(vUnit.Id);

        if (Data == null) {
            return false;
        }

        if (m_BestUnitList.ContainsKey(Data.Component) && GuShenData.CanShowCombatArrow(vUnit)) {
            return false;
        }

        return m_IsOption;
    }

    private void ResetDecomposeUnit(int index, GameObject trans, SMDOldGodItemUnit vUnit, bool bSelect)
    {
        GuShenItemCtrl ItemCtrl = this.CheckAndAddComp<GuShenItemCtrl>(trans);
        if (ItemCtrl == null) return;

        ItemCtrl.ChangeItem(vUnit);
        ItemCtrl.SetSelect(bSelect);

        m_SelectStateDic.Add(index, bSelect);

        // Pre-selected units go straight into m_CacheList so the price preview includes them.
        if (bSelect) {
            m_CacheList.Add(vUnit);
        }
    }

    /// <summary>
    /// Shows the owned point balance with the decompose gain appended in green. Example: selected
    /// units worth 5 and 7 give "+12", and no selection shows the balance alone.
    /// </summary>
    private void UpdateDecomposePrice()
    {
        int AddPoint = 0;//选择的格子额外加成

        for (int i = 0; i < m_CacheList.Count; ++i) {
            SMDOldGodItemUnit Unit = m_CacheList[i];

            if (Unit == null) continue;

            AddPoint += GuShenData.GetItemDecomposeCount(Unit);
        }

        int Price = GameManager.gameManager.PlayerDataPool.Money.GetMoney_OldGodItemPoint();
        UIManager.SetLabel(m_PriceLab, ChatTool.SetTextColor(ColorManager.UITextColor[1], Price + ChatTool.SetTextColor("[5FFFB9]", AddPoint > 0 ? "+" + AddPoint : "")));
    }

    private void UpdateOptionCheck()
    {
        m_OptionCheck.SetActive(m_IsOption);
    }

    private void ShowQualityPanel()
    {
        m_QualityPanel.SetActive(true);
        m_QualitySiftArrow.localRotation = Quaternion.Euler(0, 0, 180);
    }

    private void CloseQualityPanel()
    {
        m_QualityPanel.SetActive(false);
        m_QualitySiftArrow.localRotation = Quaternion.Euler(0, 0, 0);
    }

    private void OnQualitySiftBtnClick(GameObject go)
    {
        // Slot names come from InitQualityPanel, so they parse to the quality value. The choice is
        // saved before the content is rebuilt.
        if (int.TryParse(go.name, out m_SelectIndex)) {
            m_QualitySiftLabel.text = go.transform.Find("Label").GetComponent<UILabel>().text;
            PlayerPreferenceData.GuShenDecomposeMask = m_SelectIndex;
            InitContent();
            CloseQualityPanel();
        }
    }

    private void OnDecomposeItemClick(GameObject vObj)
    {
        int index = -1;

        // Clicks on slots without a state entry change nothing, but the price is still refreshed.
        if (int.TryParse(vObj.name, out index)) {
            if (m_SelectStateDic.ContainsKey(index)) {
                bool bSelect = m_SelectStateDic[index];
                GuShenItemCtrl ItemCtrl = this.CheckAndAddComp<GuShenItemCtrl>(vObj);

                if (ItemCtrl != null) {
                    ItemCtrl.SetSelect(!bSelect);
                    m_SelectStateDic[index] = !bSelect;

                    if (m_SelectStateDic[index]) {
                        m_CacheList.Add(ItemCtrl.ItemUnit);
                    } else {
                        m_CacheList.Remove(ItemCtrl.ItemUnit);
                    }
                }
            }
        }

        UpdateDecomposePrice();
    }

    /// <summary>
    /// Rebuilding recomputes the pre-selection, so any manual selections are discarded.
    /// </summary>
    private void OnOptionBtnClick()
    {
        m_IsOption = !m_IsOption;
        InitContent();
        UpdateOptionCheck();
    }

    /// <summary>
    /// An empty selection does nothing. Only units with a positive guid go into the request, and
    /// the panel closes right after sending.
    /// </summary>
    private void OnDecomposeBtnClick()
    {
        if (m_CacheList.Count <= 0) {
            return;
        }

        CG_DecomposeOldGodItem_Ask Msg = new CG_DecomposeOldGodItem_Ask();

        for (int i = 0; i < m_CacheList.Count; ++i) {
            if (m_CacheList[i] != null && m_CacheList[i].Guid > 0) {
                Msg.GuidList.Add(m_CacheList[i].Guid);
            }
        }

        NetworkSystem.Instance.SendMessage(Msg);
        OnCloseBtnClick();
    }

    private void OnCloseBtnClick()
    {
        UIManager.CloseUI(660);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }
}
