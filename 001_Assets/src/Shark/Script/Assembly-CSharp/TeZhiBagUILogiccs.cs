/*
 * Shows the TeZhi bag as a scrolling grid of six-slot rows, filtered by a star sift and sorted.
 * RefreshTeZhiBagBySift filters XingHunData.TeZhiBagList by each item's Component, sorts it with
 * TeZhiCompare, splits it into rows in m_BagList, and redraws through the wrap-content helper.
 * OnRenderWrapContent then fills each row object from m_BagList by index. The chosen sift is
 * stored in PlayerPreferenceData.TeZhiSift and reapplied on bag updates.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class TeZhiBagUILogiccs : ComponentBase
{
    #region Data
    /// <summary>
    /// Slots per row; the chunking and the renderer both assume each row object has at least this
    /// many children.
    /// </summary>
    private const int BAG_COLUMNS = 6;
    private const int BAG_CAPACITY = 300;

    UIScrollView m_ScrollView = null;
    UICustomWrapContent m_WrapContent = null;
    /// <summary>
    /// Filtered, sorted items split into rows of BAG_COLUMNS, where only the last row can be
    /// shorter. RefreshTeZhiBagBySift rebuilds it and OnRenderWrapContent reads it.
    /// </summary>
    List<List<Shark.SMDTeZhiItem>> m_BagList = new List<List<Shark.SMDTeZhiItem>>();
    UILabel m_SiftName;
    GameObject m_Arrow;
    GameObject m_SiftPanel;

    UIWrapContentHelper   m_WrapContentHelper;

    #endregion
    #region Inspector init

    void InitInspector()
    {
        // Binds by fixed list positions; buttons 2 to 6 map to four, three, two and one stars and
        // then all, in that order.
        AttributeList comp = transform.GetComponent<AttributeList>();
        List<GameObject> gos = comp.m_lstGameObj;
        m_ScrollView = gos[0].GetComponent<UIScrollView>();
        m_WrapContent = gos[1].GetComponent<UICustomWrapContent>();
        m_Arrow = gos[2];
        m_SiftPanel = gos[3];


        m_SiftName = comp.m_lstLabel[0];

        List<UIButton> btns = comp.m_lstUIButton;
        btns[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
        btns[1].onClick.Add(new EventDelegate(ShowSfitPanel));
        btns[2].onClick.Add(new EventDelegate(FourBtnOnClick));
        btns[3].onClick.Add(new EventDelegate(ThreeBtnOnClick));
        btns[4].onClick.Add(new EventDelegate(TwoBtnOnClick));
        btns[5].onClick.Add(new EventDelegate(OneBtnOnClick));
        btns[6].onClick.Add(new EventDelegate(AllBtnOnClicl));
    }

    /// <summary>
    /// Values equal the Component numbers RefreshTeZhiBagBySift filters on, and are stored as ints
    /// in PlayerPreferenceData.TeZhiSift.
    /// </summary>
    private enum ETeZhiSiftType
    {
        Type_All = 0, // 全部
        Type_One = 1,// ★
        Type_Two = 2,// ★★
        Type_Three = 3,// ★★★
        Type_Four = 4,// ★★★★
    }
    #endregion
    #region Component Lifecycle

    public override void Awake()
    {
        // Controls are bound before the helper is created and the render callback hooked. The
        // saved sift is then applied, or reset to all when the stored LastGuid differs from the
        // main player's GUID. The final OnEnable call applies the all sift again through
        // AllBtnOnClicl.
        InitInspector();
        m_WrapContentHelper = UIWrapContentHelper.Create(m_WrapContent);
        m_WrapContentHelper.OnRenderEvent = OnRenderWrapContent;
        if (PlayerPreferenceData.LastGuid != Singleton<ObjManager>.Instance.MainPlayer.GUID)
        {
            PlayerPreferenceData.TeZhiSift = 0;
            SetTeZhiSift(ETeZhiSiftType.Type_All);
        }
        else
        {
            SetTeZhiSift((ETeZhiSiftType)PlayerPreferenceData.TeZhiSift);
        }

        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Calls OnDisable so the bag-update handler is removed.
        OnDisable();
    }

    public override void OnEnable()
    {
        // Each enable resets the view to the all sift, which also plays the click sound and closes
        // the sift panel, before subscribing to bag updates.
        AllBtnOnClicl();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTeZhiBag, UpdateTeZhiBag);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTeZhiBag, UpdateTeZhiBag);
    }

    #endregion

    #region BAG 相关逻辑

    void UpdateTeZhiBag()
    {
        // Reapplies the stored sift so the rows match the new bag contents.
        SetTeZhiSift((ETeZhiSiftType)PlayerPreferenceData.TeZhiSift);
    }

    /// <summary>
    /// Fills one row object. For an index inside m_BagList, children up to the row's length get
    /// their item and the common button, and the rest are cleared. Past the data, every child is
    /// cleared, so the grid can show more rows than there is data. For example, with 14 items,
    /// index 2 fills two children and clears four. A null entry inside a row leaves its child as it
    /// was.
    /// </summary>
    void OnRenderWrapContent(GameObject vObj, int nIndex)
    {
        if (vObj == null)
        {
            return;
        }
        Transform trans = vObj.transform;
        if (nIndex < m_BagList.Count)
        {
            vObj.SetActive(true);
            List<Shark.SMDTeZhiItem> vData = m_BagList[nIndex];
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                GameObject uiItem = trans.GetChild(j).gameObject;
                uiItem.SetActive(true);
                if (j < vData.Count)
                {//正常ITEM
                    if (vData[j] != null)
                    {
                        TeZhiItemCtrl itemCtrl = this.CheckAndAddComp<TeZhiItemCtrl>(uiItem);
                        itemCtrl.ChangeItem(vData[j], true);
                        itemCtrl.SetCommonBtn();
                    }
                }
                else
                {//空ITEM
                    TeZhiItemCtrl itemCtrl = this.CheckAndAddComp<TeZhiItemCtrl>(uiItem);
                    itemCtrl.ChangeItem(null, false, false);
                }
            }
        }
        else
        {
            vObj.SetActive(true);
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                GameObject uiItem = trans.GetChild(j).gameObject;
                uiItem.SetActive(true);
                TeZhiItemCtrl itemCtrl = this.CheckAndAddComp<TeZhiItemCtrl>(uiItem);
                itemCtrl.ChangeItem(null, false, false);
            }
        }
    }
    #endregion

    //筛选并排序
    void RefreshTeZhiBagBySift(ETeZhiSiftType eType)
    {
        // Items with no table row are dropped. The all sift keeps every Component except 0, and
        // the other sifts keep only an exact match.
        List<Shark.SMDTeZhiItem> vTempData = new List<Shark.SMDTeZhiItem>();

        List<Shark.SMDTeZhiItem> vData = GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiBagList;

        for (int i = 0; i < vData.Count; i++)
        {
            var vItemData = vData[i];
            var vUnitItem = Shark.FB_XingHunItemBaseProvider.Instance.GetDataById(vItemData.Id);
            if (vUnitItem != null)
            {
                switch (eType)
                {
                    case ETeZhiSiftType.Type_All:
                        if (vUnitItem.Component == 0)
                        {
                            continue;
                        }
                        else
                        {
                            vTempData.Add(vItemData);
                        }
                        break;
                    case ETeZhiSiftType.Type_One:
                        if (vUnitItem.Component != 1)
                        {
                            continue;
                        }
                        else
                        {
                            vTempData.Add(vItemData);
                        }
                        break;
                    case ETeZhiSiftType.Type_Two:
                        if (vUnitItem.Component != 2)
                        {
                            continue;
                        }
                        else
                        {
                            vTempData.Add(vItemData);
                        }
                        break;
                    case ETeZhiSiftType.Type_Three:
                        if (vUnitItem.Component != 3)
                        {
                            continue;
                        }
                        else
                        {
                            vTempData.Add(vItemData);
                        }
                        break;
                    case ETeZhiSiftType.Type_Four:
                        if (vUnitItem.Component == 4)
                        {
                            vTempData.Add(vItemData);
                        }
                        else
                        {
                            continue;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        // 全部排序
        TeZhiCompare vCompare = new TeZhiCompare();
        vTempData.Sort(vCompare);

        // 组装
        m_BagList.Clear();
        // With 14 items, row = 2 and col = 2, giving rows of 6, 6 and 2. With 12 items there are
        // two full rows and no partial one. An empty bag leaves m_BagList empty.
        int row = vTempData.Count / BAG_COLUMNS;
        int col = vTempData.Count % BAG_COLUMNS;
        for (int i = 0; i < row; i++)
        {
            List<Shark.SMDTeZhiItem> vRow = new List<Shark.SMDTeZhiItem>();
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                vRow.Add(vTempData[i * BAG_COLUMNS + j]);
            }
            m_BagList.Add(vRow);
        }
        if (col > 0)
        {
            List<Shark.SMDTeZhiItem> vNewRow = new List<Shark.SMDTeZhiItem>();
            for (int j = 0; j < col; j++)
            {
                vNewRow.Add(vTempData[row * BAG_COLUMNS + j]);
            }
            m_BagList.Add(vNewRow);
        }
        // 刷新UI
        m_WrapContentHelper.ResetScroll();
        m_WrapContentHelper.Refresh(50);
    }


    void SetTeZhiSift(ETeZhiSiftType eType)
    {
        // The sift is stored before the refresh so UpdateTeZhiBag reapplies the same one.
        PlayerPreferenceData.TeZhiSift = (int)eType;
        SetSiftName(eType);
        RefreshTeZhiBagBySift(eType);
    }

    void SetSiftName(ETeZhiSiftType eType)
    {
        // Any other value leaves the label unchanged.
        switch (eType)
        {
            case ETeZhiSiftType.Type_All:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662478);
                break;
            case ETeZhiSiftType.Type_One:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662479);
                break;
            case ETeZhiSiftType.Type_Two:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662480);
                break;
            case ETeZhiSiftType.Type_Three:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662481);
                break;
            case ETeZhiSiftType.Type_Four:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662482);
                break;
            default:
                break;
        }
    }


    #region BtnOnClick

    /// <summary>
    /// Arrow rotation 0 marks the open sift panel and 180 the closed one.
    /// </summary>
    public void ShowSfitPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_SiftPanel.SetActive(true);
        m_Arrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    public void CloseSfitPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_SiftPanel.SetActive(false);
        m_Arrow.transform.localRotation = Quaternion.Euler(0, 0, 180);
    }

    public void AllBtnOnClicl()
    {
        // Each sift button plays the sound, applies its sift and closes the panel; CloseSfitPanel
        // plays the sound a second time.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetTeZhiSift(ETeZhiSiftType.Type_All);
        CloseSfitPanel();
    }

    public void OneBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetTeZhiSift(ETeZhiSiftType.Type_One);
        CloseSfitPanel();
    }

    public void TwoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetTeZhiSift(ETeZhiSiftType.Type_Two);
        CloseSfitPanel();
    }

    public void ThreeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetTeZhiSift(ETeZhiSiftType.Type_Three);
        CloseSfitPanel();
    }

    public void FourBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetTeZhiSift(ETeZhiSiftType.Type_Four);
        CloseSfitPanel();
    }

    public void CloseUIBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(EUIID.UI_XingHunTeZhi);
    }

    #endregion


    //特质排序比较
    private class TeZhiCompare : IComparer<Shark.SMDTeZhiItem>
    {
        /// <summary>
        /// Items that IsBetter reports come first. Within each group, higher Quality comes first
        /// and then lower Component. For example, x of quality 5 and y of quality 3 give 3 - 5 =
        /// -2, so x sorts first. Every item reaching here has a table row, since the filter drops
        /// the rest.
        /// </summary>
        public int Compare(Shark.SMDTeZhiItem x, Shark.SMDTeZhiItem y)
        {
            var unitItemData1 = Shark.FB_XingHunItemBaseProvider.Instance.GetDataById(x.Id);
            var unitItemData2 = Shark.FB_XingHunItemBaseProvider.Instance.GetDataById(y.Id);

            bool bBetter1 = GameManager.gameManager.PlayerDataPool.XingHunData.IsBetter(x.Id);
            bool bBetter2 = GameManager.gameManager.PlayerDataPool.XingHunData.IsBetter(y.Id);
            if (bBetter1)
            {
                if (!bBetter2)
                {
                    return -1;
                }
                else
                {
                    if (unitItemData1.Quality != unitItemData2.Quality)
                    {
                        return unitItemData2.Quality - unitItemData1.Quality;
                    }
                    if (unitItemData1.Component != unitItemData2.Component)
                    {
                        return unitItemData1.Component - unitItemData2.Component;
                    }
                    return 0;
                }
            }
            else
            {
                if (bBetter2)
                {
                    return 1;
                }
                else
                {
                    if (unitItemData1.Quality != unitItemData2.Quality)
                    {
                        return unitItemData2.Quality - unitItemData1.Quality;
                    }
                    if (unitItemData1.Component != unitItemData2.Component)
                    {
                        return unitItemData1.Component - unitItemData2.Component;
                    }
                    return 0;
                }
            }
        }
    }
}
