/*
 * Drives the decomposition screen: the whole bag is sorted and laid out in rows of six in a
 * wrapped scroll list, while m_CacheList holds the items that will be sent for decomposition. The
 * quality filter chosen in the sift panel only decides which items are preselected; it never hides
 * items from the grid. The filter is saved to player preferences and restored in Awake when the
 * same player is logged in, otherwise it is reset to all. Selection changes arrive through the
 * Event_SelectTeZhiFenJieItem event, and each change recomputes the points total and enables or
 * disables the decompose button.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class TeZhiFenJieUILogic : ComponentBase
{
    /// <summary>
    /// Stored as an int in PlayerPreferenceData.TeZhiFenJieSift and cast back in Awake. Type_Gold
    /// has no case in RefreshTeZhiBagBySift or SetSiftName, so with it only Component 0 items are
    /// preselected and the label is left as it was.
    /// </summary>
    private enum EFenJieSiftType
    {
        Type_All = 0,
        Type_Blue = 1,
        Type_Purple = 2,
        Type_Orange = 3,
        Type_Red = 4,
        Type_Gold = 5
    }
    //滑动容器相关
    private UIScrollView m_ScrollView;
    private UICustomWrapContent m_WrapContent;

    private UILabel m_SiftName;
    private GameObject m_Arrow;
    private GameObject m_SiftPanel;
    private UILabel m_FenJiePoint;
    private UIButton m_FenJieBtn;
    /// <summary>
    /// Created in Awake; its OnRenderEvent calls OnRenderWrapContent with a row object and that
    /// row's index.
    /// </summary>
    private UIWrapContentHelper m_WrapContentHelper;
    //背包容量
    private const int BAG_COLUMNS = 6;
    private const int BAG_CAPACITY = 300;

    /// <summary>
    /// Rows of up to BAG_COLUMNS items covering the whole sorted bag, indexed by the row index the
    /// wrap helper passes in.
    /// </summary>
    private List<List<SMDTeZhiItem>> m_BagList = new List<List<SMDTeZhiItem>>();
    /// <summary>
    /// Items picked for decomposition, matched by Guid. Adds through the selection event append
    /// without a Guid check.
    /// </summary>
    private List<SMDTeZhiItem> m_CacheList = new List<SMDTeZhiItem>();

    /// <summary>
    /// The list indexes must match the prefab's AttributeList order: button 1 closes, 2 opens the
    /// sift panel, 3 to 7 apply the red, orange, purple, blue and all filters, and 8 decomposes.
    /// </summary>
    private void InitInspector()
    {
        AttributeList vAttr = GetAttrList();
        List<GameObject> vGameObjs = vAttr.m_lstGameObj;
        m_ScrollView = vGameObjs[0].GetComponent<UIScrollView>();
        m_WrapContent = vGameObjs[1].GetComponent<UICustomWrapContent>();
        m_Arrow = vGameObjs[2];
        m_SiftPanel = vGameObjs[3];

        m_SiftName = vAttr.m_lstLabel[0];
        m_FenJiePoint = vAttr.m_lstLabel[1];
        m_FenJieBtn = vAttr.m_lstUIButton[0];
        vAttr.m_lstUIButton[1].onClick.Add(new EventDelegate(this.CloseBtnOnClick));
        vAttr.m_lstUIButton[2].onClick.Add(new EventDelegate(this.ShowSfitPanel));
        vAttr.m_lstUIButton[3].onClick.Add(new EventDelegate(this.RedBtnOnClick));
        vAttr.m_lstUIButton[4].onClick.Add(new EventDelegate(this.OrangeBtnOnClick));
        vAttr.m_lstUIButton[5].onClick.Add(new EventDelegate(this.PurpleBtnOnClick));
        vAttr.m_lstUIButton[6].onClick.Add(new EventDelegate(this.BlueBtnOnClick));
        vAttr.m_lstUIButton[7].onClick.Add(new EventDelegate(this.AllBtnOnClicl));
        vAttr.m_lstUIButton[8].onClick.Add(new EventDelegate(this.FenJieBtnOnClick));
    }

    public override void Awake()
    {
        InitInspector();
        // The helper must exist before SetTeZhiSift runs below, because RefreshTeZhiBagBySift
        // calls ResetScroll and Refresh on it.
        m_WrapContentHelper = UIWrapContentHelper.Create(m_WrapContent);
        m_WrapContentHelper.OnRenderEvent = OnRenderWrapContent;
        //默认筛选条件
        if (PlayerPreferenceData.LastGuid != Singleton<ObjManager>.Instance.MainPlayer.GUID)
        {
            // A different player than the last one gets the preference reset to all, with default
            // preselection.
            PlayerPreferenceData.TeZhiFenJieSift = 0;
            SetTeZhiSift(EFenJieSiftType.Type_All, true);
        }
        else
        {
            // The same player gets the saved filter back, also with bIsDefault true so the
            // IsBetter check applies.
            SetTeZhiSift((EFenJieSiftType)PlayerPreferenceData.TeZhiFenJieSift, true);
        }

        // Shows the total for the selection just built by the filter.
        UpdateFenJiePoint();

        // Registers the selection handler; OnDestroy calls OnDisable to remove it again.
        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<SMDTeZhiItem, bool>(EEventType.Event_SelectTeZhiFenJieItem, SelectTeZhiFenJieItem);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<SMDTeZhiItem, bool>(EEventType.Event_SelectTeZhiFenJieItem, SelectTeZhiFenJieItem);
    }

    /// <summary>
    /// Linear scan by Guid, run for each rendered cell to decide its highlight.
    /// </summary>
    private bool IsContains(long lGuid)
    {
        for (int i = 0; i < m_CacheList.Count; i++)
        {
            if (m_CacheList[i].Guid == lGuid)
            {
                return true;
            }
        }
        return false;
    }

    #region ScrollView
    //列表回调 , 为背包容器设置为当前背包逻辑
    private void OnRenderWrapContent(GameObject vObj, int nIndex)
    {
        if (vObj == null)
        {
            return;
        }
        Transform vTransform = vObj.transform;
        // Rows past the end of m_BagList are drawn as blank cells, so the list can show more rows
        // than the bag fills.
        if (nIndex < m_BagList.Count)
        {
            vObj.SetActive(true);
            List<SMDTeZhiItem> vList = m_BagList[nIndex];
            // Each row object is expected to have at least BAG_COLUMNS children, one per cell, in
            // column order.
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                GameObject vTmpItem = vTransform.GetChild(j).gameObject;
                vTmpItem.SetActive(true);
                if (j < vList.Count)
                {
                    SMDTeZhiItem vBagItem = vList[j];
                    if (vBagItem != null)
                    {
                        TeZhiItemCtrl vTeZhi = CheckAndAddComp<TeZhiItemCtrl>(vTmpItem, true);
                        vTeZhi.ChangeItem(vBagItem);
                        vTeZhi.SetFenJieBtn();
                        // The highlight is taken from m_CacheList on every render, so selection
                        // survives cells being reused while scrolling.
                        if (IsContains(vBagItem.Guid))
                        {
                            vTeZhi.SetSelect(true);
                        }
                        else
                        {
                            vTeZhi.SetSelect(false);
                        }
                    }
                }
                else
                {
                    // Clears the leftover cells of a short last row, e.g. cells 2 to 5 when that
                    // row holds 2 items.
                    CheckAndAddComp<TeZhiItemCtrl>(vTmpItem, true).ChangeItem(null, false);
                }
            }
        }
        else
        {
            vObj.SetActive(true);
            //空白类型
            for (int i = 0; i < BAG_COLUMNS; i++)
            {
                GameObject vTmpItem = vTransform.GetChild(i).gameObject;
                vTmpItem.SetActive(true);
                CheckAndAddComp<TeZhiItemCtrl>(vTmpItem, true).ChangeItem(null, false);
            }
        }
    }
    //强制刷新
    private void RefreshTeZhiBagBySift(EFenJieSiftType eType, bool bIsDefault)
    {
        //获取背包
        List<SMDTeZhiItem> vBag = GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiBagList;
        //先排序
        FenJieCompare vCompare = new FenJieCompare();
        vBag.Sort(vCompare);
        // Both lists are rebuilt, so any manual picks are dropped whenever a filter is applied.
        m_CacheList.Clear();
        m_BagList.Clear();

        for (int i = 0; i < vBag.Count; i++)
        {
            SMDTeZhiItem vItem = vBag[i];
            FB_XingHunItemBase vData = FB_XingHunItemBaseProvider.Instance.GetDataById(vItem.Id);
            if (vData != null)
            {
                // Component 0 items are preselected under every filter, and each case below skips
                // them with continue so they are not added twice.
                if (vData.Component == 0)
                {
                    m_CacheList.Add(vItem);
                }
                switch (eType)
                {
                    case EFenJieSiftType.Type_All:
                        if (vData.Component == 0)
                        {
                            continue;
                        }
                        // bIsDefault is true only from Awake; then items for which IsBetter
                        // returns true are left unselected. Filter buttons pass false and select
                        // every match.
                        if (bIsDefault)
                        {
                            if (!GameManager.gameManager.PlayerDataPool.XingHunData.IsBetter(vItem.Id))
                            {
                                m_CacheList.Add(vItem);
                            }
                        }
                        else
                        {
                            m_CacheList.Add(vItem);
                        }
                        break;
                    case EFenJieSiftType.Type_Blue:
                        // Each filter takes every quality up to its limit: blue up to 2, purple up
                        // to 3, orange up to 4, red up to 5. A quality 3 item is picked by purple,
                        // orange and red but not by blue.
                        if (vData.Quality > 2 || vData.Component == 0)
                        {
                            continue;
                        }
                        if (bIsDefault)
                        {
                            if (!GameManager.gameManager.PlayerDataPool.XingHunData.IsBetter(vItem.Id))
                            {
                                m_CacheList.Add(vItem);
                            }
                        }
                        else
                        {
                            m_CacheList.Add(vItem);
                        }
                        break;
                    case EFenJieSiftType.Type_Purple:
                        if (vData.Quality > 3 || vData.Component == 0)
                        {
                            continue;
                        }
                        if (bIsDefault)
                        {
                            if (!GameManager.gameManager.PlayerDataPool.XingHunData.IsBetter(vItem.Id))
                            {
                                m_CacheList.Add(vItem);
                            }
                        }
                        else
                        {
                            m_CacheList.Add(vItem);
                        }
                        break;
                    case EFenJieSiftType.Type_Orange:
                        if (vData.Quality > 4 || vData.Component == 0)
                        {
                            continue;
                        }
                        if (bIsDefault)
                        {
                            if (!GameManager.gameManager.PlayerDataPool.XingHunData.IsBetter(vItem.Id))
                            {
                                m_CacheList.Add(vItem);
                            }
                        }
                        else
                        {
                            m_CacheList.Add(vItem);
                        }
                        break;
                    case EFenJieSiftType.Type_Red:
                        if (vData.Quality > 5 || vData.Component == 0)
                        {
                            continue;
                        }
                        if (bIsDefault)
                        {
                            if (!GameManager.gameManager.PlayerDataPool.XingHunData.IsBetter(vItem.Id))
                            {
                                m_CacheList.Add(vItem);
                            }
                        }
                        else
                        {
                            m_CacheList.Add(vItem);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        // Splits the bag into full rows plus a remainder; 14 items give nLine 2 and nSurplus 2, so
        // three rows with the last one holding 2.
        int nLine = vBag.Count / BAG_COLUMNS;
        int nSurplus = vBag.Count % BAG_COLUMNS;
        //行数
        for (int i = 0; i < nLine; i++)
        {
            List<SMDTeZhiItem> vList = new List<SMDTeZhiItem>();
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                vList.Add(vBag[i * BAG_COLUMNS + j]);
            }

            m_BagList.Add(vList);
        }
        //不足一行
        if (nSurplus > 0)
        {
            List<SMDTeZhiItem> vList = new List<SMDTeZhiItem>();
            for (int i = 0; i < nSurplus; i++)
            {
                vList.Add(vBag[nLine * BAG_COLUMNS + i]);
            }
            m_BagList.Add(vList);
        }
        // Jumps back to the top before redrawing, since the row contents were just rebuilt.
        m_WrapContentHelper.ResetScroll();
        m_WrapContentHelper.Refresh(50);
        
    }

    #endregion

    /// <summary>
    /// On add, the item is appended without a Guid check. On remove, only the first entry with the
    /// same Guid goes, and nothing changes if none matches. The total is recomputed in both cases.
    /// </summary>
    private void SelectTeZhiFenJieItem(SMDTeZhiItem vItem, bool bIsAdd)
    {
        if (bIsAdd)
        {
            m_CacheList.Add(vItem);
        }
        else
        {
            for (int i = 0; i < m_CacheList.Count; i++)
            {
                if (m_CacheList[i].Guid == vItem.Guid)
                {
                    m_CacheList.RemoveAt(i);
                    break;
                }
            }
        }

        UpdateFenJiePoint();
    }

    public void UpdateFenJiePoint()
    {
        // Sums the Exp of each selected item; items with no data add 0. Selecting items with Exp
        // 10 and 15 gives 25.
        int nTotalPoint = 0;
        for (int i = 0; i < m_CacheList.Count; i++)
        {
            FB_XingHunItemBase vData = FB_XingHunItemBaseProvider.Instance.GetDataById(m_CacheList[i].Id);
            if (vData != null)
            {
                nTotalPoint += vData.Exp;
            }
        }
        // A total of 0 or less disables the button and shows the same sprite for both normal and
        // disabled states.
        if (nTotalPoint <= 0)
        {
            m_FenJieBtn.isEnabled = false;
            m_FenJieBtn.normalSprite = "1_public_btne_0";
            m_FenJieBtn.disabledSprite = "1_public_btne_0";
        }
        else
        {
            m_FenJieBtn.isEnabled = true;
            m_FenJieBtn.normalSprite = "1_public_btne_1";
            m_FenJieBtn.disabledSprite = "1_public_btne_1";
        }
        m_FenJiePoint.text = nTotalPoint.ToString();
    }

    private void SetTeZhiSift(EFenJieSiftType eType, bool bIsDefault)
    {
        // The preference is written before the refresh, so the next Awake for this player restores
        // this filter.
        PlayerPreferenceData.TeZhiFenJieSift = (int)eType;
        SetSiftName(eType);
        RefreshTeZhiBagBySift(eType, bIsDefault);
    }

    private void SetSiftName(EFenJieSiftType eType)
    {
        switch (eType)
        {
            case EFenJieSiftType.Type_All:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662486);
                break;
            case EFenJieSiftType.Type_Blue:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662487);
                break;
            case EFenJieSiftType.Type_Purple:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662488);
                break;
            case EFenJieSiftType.Type_Orange:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662384);
                break;
            case EFenJieSiftType.Type_Red:
                m_SiftName.text = StrDictionary.GetClientDictionaryString(1662383);
                break;
        }
    }

    /// <summary>
    /// Order used to lay out the grid: items with a non-zero Component first, best quality first,
    /// and Component 0 items at the end.
    /// </summary>
    private class FenJieCompare : IComparer<SMDTeZhiItem>
    {
        public int Compare(SMDTeZhiItem x, SMDTeZhiItem y)
        {
            FB_XingHunItemBase vData_1 = FB_XingHunItemBaseProvider.Instance.GetDataById(x.Id);
            FB_XingHunItemBase vData_2 = FB_XingHunItemBaseProvider.Instance.GetDataById(y.Id);
            // When both have a Component, higher quality comes first, then lower Component.
            // Quality 5 sorts before quality 3, and at equal quality Component 2 sorts before
            // Component 4.
            if (vData_1.Component != 0 && vData_2.Component != 0)
            {
                if (vData_1.Quality != vData_2.Quality)
                {
                    return vData_2.Quality - vData_1.Quality;
                }
                if (vData_1.Component != vData_2.Component)
                {
                    return vData_1.Component - vData_2.Component;
                }

                return 0;
            }

            // Here at least one Component is 0. The higher Component comes first, so a Component 0
            // item goes after any other; two Component 0 items are ordered by quality, highest
            // first.
            if (vData_1.Component != vData_2.Component)
            {
                return vData_2.Component - vData_1.Component;
            }

            if (vData_1.Quality != vData_2.Quality)
            {
                return vData_2.Quality - vData_1.Quality;
            }

            return 0;
        }
    }

    public void ShowSfitPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_SiftPanel.SetActive(true);
        // The arrow points up at 0 degrees while the panel is open and is turned 180 degrees when
        // it closes.
        m_Arrow.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
    }

    public void CloseSfitPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_SiftPanel.SetActive(false);
        m_Arrow.transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
    }

    public void AllBtnOnClicl()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Passing false preselects every match without the IsBetter check.
        SetTeZhiSift(EFenJieSiftType.Type_All, false);
        CloseSfitPanel();
        // RefreshTeZhiBagBySift rebuilds m_CacheList but does not recompute the total, so each
        // filter button does it here.
        UpdateFenJiePoint();
    }

    public void BlueBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetTeZhiSift(EFenJieSiftType.Type_Blue, false);
        CloseSfitPanel();
        // Same steps as the other filter buttons: apply, close the panel, recompute the total.
        UpdateFenJiePoint();
    }

    public void PurpleBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetTeZhiSift(EFenJieSiftType.Type_Purple, false);
        CloseSfitPanel();
        UpdateFenJiePoint();
    }

    public void OrangeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetTeZhiSift(EFenJieSiftType.Type_Orange, false);
        CloseSfitPanel();
        UpdateFenJiePoint();
    }

    public void RedBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetTeZhiSift(EFenJieSiftType.Type_Red, false);
        CloseSfitPanel();
        UpdateFenJiePoint();
    }

    public void HelpBtnOnClick()
    {
        string strContent = StrDictionary.GetClientDictionaryString(1662489);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(1662490), strContent, NGUIText.Alignment.Left);
    }

    public void FenJieBtnOnClick()
    {
        // Sends the Guids of all selected items in one call; with nothing selected no request is
        // made.
        if (m_CacheList.Count > 0)
        {
            List<long> vList = new List<long>();
            for (int i = 0; i < m_CacheList.Count; i++)
            {
                vList.Add(m_CacheList[i].Guid);
            }
            GameManager.gameManager.PlayerDataPool.XingHunData.DecomposeTeZhiItem(vList);
        }

        // The screen closes whether or not anything was sent.
        CloseBtnOnClick();
    }

    public void CloseBtnOnClick()
    {
        UIManager.CloseUI(431);
    }
}
