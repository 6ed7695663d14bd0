/*
 * Drives the star-craft ranking panel, which has three tabs: racing and XingTu (server boards) and
 * a personal score board. Pressing a tab sets curRankType, updates the titles and button
 * highlight, and sends a rank request. The view is rebuilt only when Event_UpdateXingYuRankData
 * fires; UpdateRankList then copies the manager's lists for whichever tab is current. Server
 * boards are built as a plain grid with one RacingRankItemLogic per entry. The score board uses
 * ItemWrapScrollViewContent to reuse a few rows through OnGotoBack. A separate row under
 * m_MyRankRoot shows the player's own entry along with its index in the list.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class RacingRankLogic : ComponentBase
{
    #region 控件
    private UIScrollView m_Scroll_RankList;
    private UIGrid m_Grid_RankList;
    private GameObject m_MyRankRoot;
    private GameObject m_RankItem;

    private GameObject m_UICommonItem;
    /// <summary>
    /// Tab buttons in RankType order; SetBtnSelect indexes this list with (int)curRankType - 1.
    /// </summary>
    private List<GameObject> m_BtnList;

    private UILabel m_HintLabel;
    private UILabel m_MyHintLabel;
    private UILabel m_TitleLabel;
    private UILabel m_TitleLabel1;

    private ItemWrapScrollViewContent WrapSVContent;
    /// <summary>
    /// Starting values only. For the score tab, InitLoopItemList sets ShowCount to the total row
    /// count and InitCount to the number of pooled row objects, at most 5.
    /// </summary>
    private int InitCount = 5;
    private int ShowCount = 20;
    /// <summary>
    /// Row size passed to the wrap content for the score board.
    /// </summary>
    private const int ItemSizeX = 810; //预制体的大小
    private const int ItemSizeY = 100; //预制体的大小
    #endregion

    #region 数据
    /// <summary>
    /// Values start at 1 so that each tab's value minus one is its index in m_BtnList; Default is
    /// used only before the first tab is chosen.
    /// </summary>
    public enum RankType
    {
        Default = -1,
        Racing = 1,
        XingTu = 2,
        Score = 3,
    }
    private RankType curRankType = RankType.Default;
    private List<SMDStarCraftServerRankUnit> allServerRankUnits;
    private SMDStarCraftServerRankUnit myServerRankUnit;

    private List<SMDStarCraftUserRankUnit> allUserRankUnits;
    private SMDStarCraftUserRankUnit myRankUnit;
    #endregion

    private XingYuRacingManager XingYuRacingManager
    {
        get
        {
            return GameManager.gameManager.XingYuRacingManager;
        }
    }

    /// <summary>
    /// Widgets are bound first, the update event is registered next, and only then does InitInfo
    /// pick a tab and send the first request.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        OnEnable();
        InitInfo();
    }

    public override void OnEnable()
    {
        // Registered in OnEnable and removed in OnDisable, so a hidden panel does not rebuild its
        // rows.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateXingYuRankData, UpdateRankList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateXingYuRankData, UpdateRankList);
    }

    private void InitInspector()
    {
        var attList = GetAttrList();

        this.m_Scroll_RankList = attList.m_lstGameObj[0].GetComponent<UIScrollView>();
        this.m_Grid_RankList = attList.m_lstGameObj[1].GetComponent<UIGrid>();
        this.m_MyRankRoot = attList.m_lstGameObj[2];
        this.m_RankItem = attList.m_lstGameObj[3];
        this.m_UICommonItem = attList.m_lstGameObj[4];

        this.m_HintLabel = attList.m_lstLabel[0];
        this.m_MyHintLabel = attList.m_lstLabel[1];
        this.m_TitleLabel = attList.m_lstLabel[2];
        this.m_TitleLabel1 = attList.m_lstLabel[3];

        UICommonTitle uICommonTitle = this.CheckAndAddComp<UICommonTitle>(m_UICommonItem);
        uICommonTitle.Init((int)ItemIdEnum.XingYuRacingItem, true, false, MONEYTYPE.MONEYTYPE_XingYuPaiZhao, MONEYTYPE.MONEYTYPE_XingYuJifen, MONEYTYPE.MONEYTYPE_XingJia, MONEYTYPE.MONEYTYPE_MAX);

        // Button order in the attribute list must match RankType order, because the same indexes
        // also fill m_BtnList.
        attList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnChangeRacingRankBtnClick));
        attList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnChangeXingTuRankBtnClick));
        attList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnChangeScoreRankBtnClick));

        m_BtnList = new List<GameObject>();
        m_BtnList.Add(attList.m_lstUIButton[0].gameObject);
        m_BtnList.Add(attList.m_lstUIButton[1].gameObject);
        m_BtnList.Add(attList.m_lstUIButton[2].gameObject);
        
        // The wrap content sits on the rank grid itself; only the score tab initializes it.
        WrapSVContent = this.CheckAndAddComp<ItemWrapScrollViewContent>(m_Grid_RankList.gameObject);
    }

    private void InitInfo()
    {
        // On first open the racing tab is selected, which also sends the first rank request.
        if (curRankType == RankType.Default)
        {
            OnChangeRacingRankBtnClick();
        }

        // UpdateRankList clears and refills these lists, so they must be allocated before any
        // update event is handled.
        allServerRankUnits = new List<SMDStarCraftServerRankUnit>();
        myServerRankUnit = null;

        allUserRankUnits = new List<SMDStarCraftUserRankUnit>();
        myRankUnit = null;
    }

    /// <summary>
    /// Each tab handler sets its titles and curRankType, refreshes the button highlight, then asks
    /// the server for that board. The old rows stay until the update event arrives.
    /// </summary>
    private void OnChangeRacingRankBtnClick()
    {
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662941);
        m_TitleLabel1.text = StrDictionary.GetClientDictionaryString(1662940);
        curRankType = RankType.Racing;
        SetBtnSelect();

        RequestRankData(EStarCraftRankType.EStarCraftRankType_Racing);
    }

    private void OnChangeXingTuRankBtnClick()
    {
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662962);
        m_TitleLabel1.text = StrDictionary.GetClientDictionaryString(1662940);
        curRankType = RankType.XingTu;
        SetBtnSelect();

        RequestRankData(EStarCraftRankType.EStarCraftRankType_XingTu);
    }

    private void OnChangeScoreRankBtnClick()
    {
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662963);
        m_TitleLabel1.text = StrDictionary.GetClientDictionaryString(1662966);
        curRankType = RankType.Score;
        SetBtnSelect();

        RequestRankData(EStarCraftRankType.EStarCraftRankType_Personal);
    }

    /// <summary>
    /// Resets every button to its unselected look (child 0 hidden, child 1 shown), then flips both
    /// children on the current tab. Each button therefore needs at least two children.
    /// </summary>
    private void SetBtnSelect()
    {
        for (int i = 0; i < m_BtnList.Count; i++)
        {
            var sign = m_BtnList[i].transform.GetChild(0).gameObject;
            if (sign.activeSelf)
            {
                sign.SetActive(false);
            }

            var name = m_BtnList[i].transform.GetChild(1).gameObject;
            if (!name.activeSelf)
            {
                name.SetActive(true);
            }
        }

        // Racing (1) selects button 0, XingTu (2) button 1, and Score (3) button 2.
        GameObject sign2 = m_BtnList[(int)curRankType - 1].transform.GetChild(0).gameObject;
        if (!sign2.activeSelf)
        {
            sign2.SetActive(true);
        }
        GameObject name2 = m_BtnList[(int)curRankType - 1].transform.GetChild(1).gameObject;
        if (name2.activeSelf)
        {
            name2.SetActive(false);
        }
    }

    /// <summary>
    /// Only sends the request; the panel redraws when Event_UpdateXingYuRankData fires.
    /// </summary>
    private void RequestRankData(EStarCraftRankType type)
    {
        CG_XingYuRank_Ask ask = new CG_XingYuRank_Ask();
        ask.XingYuRankType = (int)type;
        NetworkSystem.Instance.SendMessage(ask);
    }

    /// <summary>
    /// Event handler. Which manager list it reads depends on curRankType at the moment the event
    /// arrives, so switching tabs quickly shows whatever data the manager holds for the current
    /// tab's list type.
    /// </summary>
    private void UpdateRankList()
    {
        bool hasData = false;
        switch (curRankType)
        {
            case RankType.Racing:
            case RankType.XingTu:
                allServerRankUnits.Clear();
                // Copied into a local list, so later indexing uses this snapshot and is unaffected
                // if the manager's list changes afterward.
                allServerRankUnits.AddRange(XingYuRacingManager.AllServerRankUnits);
                myServerRankUnit = XingYuRacingManager.MyServerRankUnit;

                hasData = allServerRankUnits.Count > 0;
                this.m_MyHintLabel.text = StrDictionary.GetClientDictionaryString(1662952);
                break;
            case RankType.Score:
                allUserRankUnits.Clear();
                allUserRankUnits.AddRange(XingYuRacingManager.AllUserRankUnits);
                myRankUnit = XingYuRacingManager.MyRankUnit;

                hasData = allUserRankUnits.Count > 0;
                this.m_MyHintLabel.text = StrDictionary.GetClientDictionaryString(1662953);
                break;
        }

        // With data, the list is shown and the empty hint hidden. m_MyHintLabel is hidden later
        // only if the player's own entry exists.
        if (hasData)
        {
            if (!this.m_Scroll_RankList.gameObject.activeSelf)
            {
                this.m_Scroll_RankList.gameObject.SetActive(true);
            }
            if (this.m_HintLabel.gameObject.activeSelf)
            {
                this.m_HintLabel.gameObject.SetActive(false);
            }

            InitLoopItemList();
            SetMyRankInfo();
        }
        else
        {
            // Without data, both hints are shown and the list is hidden; m_MyRankRoot keeps its
            // previous state.
            if (this.m_Scroll_RankList.gameObject.activeSelf)
            {
                this.m_Scroll_RankList.gameObject.SetActive(false);
            }
            if (!this.m_HintLabel.gameObject.activeSelf)
            {
                this.m_HintLabel.gameObject.SetActive(true);
            }
            if (!this.m_MyHintLabel.gameObject.activeSelf)
            {
                this.m_MyHintLabel.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the player's own entry under m_MyRankRoot, reusing its first child or cloning
    /// m_RankItem. Rows are drawn with isSelf true, so they get the self background and show a
    /// number even in the top three.
    /// </summary>
    private void SetMyRankInfo()
    {
        switch (curRankType)
        {
            case RankType.Racing:
            case RankType.XingTu:
                if (myServerRankUnit == null)
                {
                    if (m_MyRankRoot.activeSelf)
                    {
                        m_MyRankRoot.SetActive(false);
                    }
                }
                else
                {
                    if (this.m_MyHintLabel.gameObject.activeSelf)
                    {
                        this.m_MyHintLabel.gameObject.SetActive(false);
                    }
                    if (!m_MyRankRoot.activeSelf)
                    {
                        m_MyRankRoot.SetActive(true);
                    }

                    GameObject itemGameObject;
                    if (m_MyRankRoot.transform.childCount > 0)
                    {
                        itemGameObject = m_MyRankRoot.transform.GetChild(0).gameObject;
                    }
                    else
                    {
                        itemGameObject = NGUITools.AddChild(m_MyRankRoot, m_RankItem);
                    }
                    if (itemGameObject != null)
                    {
                        RacingRankItemLogic racingRankItemLogic = this.CheckAndAddComp<RacingRankItemLogic>(itemGameObject);
                        if (racingRankItemLogic != null)
                        {
                            // The index is -1 when the player's server is not in the copied list,
                            // which makes the row show the not-ranked text.
                            var myServerRankIndex = GetMyServerRankIndex();
                            if (curRankType == RankType.Racing)
                            {
                                racingRankItemLogic.SetRacingRankInfo(myServerRankUnit, myServerRankIndex, true);
                            }
                            else if (curRankType == RankType.XingTu)
                            {
                                racingRankItemLogic.SetXingTuRankInfo(myServerRankUnit, myServerRankIndex, true);
                            }
                        }
                    }
                }
                break;
            case RankType.Score:
                if (myRankUnit == null)
                {
                    if (m_MyRankRoot.activeSelf)
                    {
                        m_MyRankRoot.SetActive(false);
                    }
                }
                else
                {
                    if (this.m_MyHintLabel.gameObject.activeSelf)
                    {
                        this.m_MyHintLabel.gameObject.SetActive(false);
                    }
                    if (!m_MyRankRoot.activeSelf)
                    {
                        m_MyRankRoot.SetActive(true);
                    }

                    GameObject itemGameObject;
                    if (m_MyRankRoot.transform.childCount > 0)
                    {
                        itemGameObject = m_MyRankRoot.transform.GetChild(0).gameObject;
                    }
                    else
                    {
                        itemGameObject = NGUITools.AddChild(m_MyRankRoot, m_RankItem);
                    }
                    if (itemGameObject != null)
                    {
                        RacingRankItemLogic racingRankItemLogic = this.CheckAndAddComp<RacingRankItemLogic>(itemGameObject);
                        if (racingRankItemLogic != null)
                        {
                            var myScoreRankIndex = GetMyScoreRankIndex();
                            racingRankItemLogic.SetScoreRankInfo(myRankUnit, myScoreRankIndex, true);
                        }
                    }
                }
                break;
        } 
    }

    /// <summary>
    /// Server boards draw every entry directly in the grid. The score board hands the row count to
    /// the wrap content and creates only InitCount row objects, which are then refilled through
    /// OnGotoBack as the list scrolls.
    /// </summary>
    private void InitLoopItemList()
    {
        switch (curRankType)
        {
            case RankType.Racing:
            case RankType.XingTu:
                if (WrapSVContent != null)
                {
                    WrapSVContent.isResetting = true;
                }
                UpdateServerRankList(curRankType);
                break;
            case RankType.Score:
                // For example, 37 users give ShowCount 37 and InitCount 5, while 3 users give
                // ShowCount 3 and InitCount 3.
                ShowCount = allUserRankUnits.Count;
                InitCount = allUserRankUnits.Count > 5 ? 5 : allUserRankUnits.Count;
                WrapSVContent.isResetting = false;
                // OnGotoBack is passed for both callbacks, so rows are refilled the same way
                // whichever direction the list scrolls.
                WrapSVContent.Init(ItemSizeX, ShowCount, InitCount, OnGotoBack, OnGotoBack, ItemSizeY);
                CreateItemObj();
                break;
        }
    }

    /// <summary>
    /// Builds one row for each server entry, reusing grid children by index and cloning m_RankItem
    /// for the rest. It then hides any extra children and resets layout and scroll position. The
    /// index passed to each row is its zero-based position in the list.
    /// </summary>
    private void UpdateServerRankList(RankType rankType)
    {
        // The grid is switched on so that Reposition below arranges the children.
        this.m_Grid_RankList.enabled = true;

        for (int i = 0; i < allServerRankUnits.Count; i++)
        {
            GameObject itemGameObject;
            if (i < this.m_Grid_RankList.transform.childCount)
            {
                itemGameObject = this.m_Grid_RankList.transform.GetChild(i).gameObject;
            }
            else
            {
                // 新建
                itemGameObject = NGUITools.AddChild(this.m_Grid_RankList.gameObject, m_RankItem);
            }

            if (!itemGameObject.activeSelf)
            {
                itemGameObject.SetActive(true);
            }
            RacingRankItemLogic racingRankItemLogic = this.CheckAndAddComp<RacingRankItemLogic>(itemGameObject);
            if (racingRankItemLogic != null)
            {
                if (rankType == RankType.Racing)
                {
                    racingRankItemLogic.SetRacingRankInfo(allServerRankUnits[i], i);
                }
                else if (rankType == RankType.XingTu)
                {
                    racingRankItemLogic.SetXingTuRankInfo(allServerRankUnits[i], i);
                }
            }
            
        }

        // Hides rows left over from a longer previous list.
        if (allServerRankUnits.Count < this.m_Grid_RankList.transform.childCount)
        {
            for (int i = allServerRankUnits.Count; i < this.m_Grid_RankList.transform.childCount; i++)
            {
                var itemTransform = this.m_Grid_RankList.transform.GetChild(i).gameObject;
                if (itemTransform.activeSelf)
                {
                    itemTransform.SetActive(false);
                }
            }
        }

        this.m_Grid_RankList.Reposition();
        this.m_Scroll_RankList.ResetPosition();
    }

    /// <summary>
    /// Creates or reuses the first InitCount children for the score board and fills them with rows
    /// 0 to InitCount-1. It then hides every child beyond InitCount and lets the wrap content
    /// register the children before the grid is laid out.
    /// </summary>
    private void CreateItemObj()
    {
        int cnt = allUserRankUnits.Count;
        for (int i = 0; i < InitCount; i++)
        {
            if (i < cnt)
            {
                GameObject itemGameObject = null;
                if (i < this.m_Grid_RankList.transform.childCount)
                {
                    itemGameObject = this.m_Grid_RankList.transform.GetChild(i).gameObject;
                }
                else
                {
                    itemGameObject = NGUITools.AddChild(this.m_Grid_RankList.gameObject, m_RankItem);
                }

                if (!itemGameObject.activeSelf)
                {
                    itemGameObject.SetActive(true);
                }
                // Each child is named after its data index; OnGotoBack renames children the same
                // way when it assigns a new index.
                itemGameObject.name = i.ToString();

                RacingRankItemLogic racingRankItemLogic = this.CheckAndAddComp<RacingRankItemLogic>(itemGameObject);
                if (racingRankItemLogic != null)
                {
                    racingRankItemLogic.SetScoreRankInfo(allUserRankUnits[i], i);
                }
                continue;
            }

            if (i < this.m_Grid_RankList.transform.childCount)
            {
                var itemTransform = this.m_Grid_RankList.transform.GetChild(i).gameObject;
                if (!itemTransform.activeSelf)
                {
                    itemTransform.SetActive(false);
                }
            }
            else
            {
                GameObject itemObj = null;

                if (this.m_Grid_RankList.transform.childCount >= 4)
                {
                    itemObj = this.m_Grid_RankList.transform.GetChild(i % 4).gameObject;
                }

                if (itemObj)
                {
                    itemObj.SetActive(false);
                }
            }
        }

        // Hides children left over from a server board or an earlier, longer score list.
        for (int j = InitCount; j < this.m_Grid_RankList.transform.childCount; j++)
        {
            this.m_Grid_RankList.transform.GetChild(j).gameObject.SetActive(false);
        }

        WrapSVContent.CalChildForCard(WrapSVContent.transform);
        this.m_Grid_RankList.Reposition();
    }

    /// <summary>
    /// Wrap-content callback giving the data index a reused row object should now show. Indexes
    /// outside allUserRankUnits are ignored, so the object is left as it was.
    /// </summary>
    private void OnGotoBack(int nRealIndex, GameObject go)
    {
        if (nRealIndex >= 0 && nRealIndex < allUserRankUnits.Count)
        {
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            go.name = nRealIndex.ToString();
            var trans = go.transform;

            ResetRankItem(trans, nRealIndex);
        }
    }

    /// <summary>
    /// No null check follows, so the row object must be able to take a RacingRankItemLogic.
    /// </summary>
    private void ResetRankItem(Transform trans, int index)
    {
        RacingRankItemLogic racingRankItemLogic = this.CheckAndAddComp<RacingRankItemLogic>(trans.gameObject);
        racingRankItemLogic.SetScoreRankInfo(allUserRankUnits[index], index);
    }

    /// <summary>
    /// Finds the player's server in the copied list by ServerID and returns its zero-based
    /// position; returns -1 if either value is missing or there is no match.
    /// </summary>
    private int GetMyServerRankIndex()
    {
        if (allServerRankUnits != null && myServerRankUnit != null)
        {
            for (int i = 0; i < allServerRankUnits.Count; i++)
            {
                if (myServerRankUnit.ServerID == allServerRankUnits[i].ServerID)
                {
                    return i;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Same as GetMyServerRankIndex, but matches on UserGuid in the user list.
    /// </summary>
    private int GetMyScoreRankIndex()
    {
        if (allUserRankUnits != null && myRankUnit != null)
        {
            for (int i = 0; i < allUserRankUnits.Count; i++)
            {
                if (myRankUnit.UserGuid == allUserRankUnits[i].UserGuid)
                {
                    return i;
                }
            }
        }

        return -1;
    }
}
