/*
 * Lets the player buy several painting levels at once. It shows the current and target level, the
 * MT_MONEY cost and the rewards those levels would grant, then sends the purchase request. Awake
 * binds the inspector objects, registers two events and draws once. After that, every change to
 * the chosen count goes through UpdateInfo, which clamps the count and rebuilds the reward grid; a
 * change can come from the buttons, the number board or Event_UpdateBuyLevelPanel. CurLevelUpNum
 * and MaxLevelUpNum are the shared state that every handler reads and writes.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

class BuyPaintLevelPanel : ComponentBase
{
    UIScrollView m_ScrollView;
    UIGrid m_Grid;
    GameObject m_itemPref;
    UITexture m_texture;

    /// <summary>
    /// Parent node passed together with m_Grid to NGUITools.HideChildren and GetChild; it must
    /// exist before the first UpdateInfo call, which is why Awake creates it first.
    /// </summary>
    GameObject itemRoot01;

    UILabel m_CountLabel;
    NumBoardUI m_NumBoard;
    UILabel m_curLevel;
    UILabel m_targetLevel;
    UILabel m_moneyCostLabel;
    UISprite m_icon;

    /// <summary>
    /// Number of levels the player wants to buy. The handlers keep it at 1 or more, but UpdateInfo
    /// lowers it to MaxLevelUpNum even when that is 0.
    /// </summary>
    int CurLevelUpNum;
    /// <summary>
    /// Levels still available below the cap of 120, recomputed on every UpdateInfo.
    /// </summary>
    int MaxLevelUpNum;
    /// <summary>
    /// Display flag bits for the RoundMiddle show type, passed to every UIItemCtrl.ChangeItem call.
    /// </summary>
    int m_BitNum = 0;

    /// <summary>
    /// Read again from the player data pool on each access, so changed level or pay state shows up
    /// on the next UpdateInfo without caching.
    /// </summary>
    SMDZhanJiaPainting ZhanJiaPaintingData
    {
        get { return GameManager.gameManager.PlayerDataPool.ZhanJiaData.ZhanJiaPaintingData; }
    }

    #region 初始化
    /// <summary>
    /// Binds widgets and buttons by index, so the order of m_lstGameObj and m_lstUIButton in the
    /// prefab must match these indices. The number board starts hidden and is shown only by
    /// OnItemCountBtnClick.
    /// </summary>
    void InitInspector()
    {
        AttributeList attr = GetAttrList();
        List<GameObject> goList = attr.m_lstGameObj;
        List<UIButton> btnList = attr.m_lstUIButton;

        m_ScrollView = goList[0].GetComponent<UIScrollView>();
        m_Grid = goList[1].GetComponent<UIGrid>();
        m_itemPref = goList[2];
        m_texture = goList[3].GetComponent<UITexture>();

        m_CountLabel = goList[4].GetComponent<UILabel>();
        m_NumBoard = this.CheckAndAddComp<NumBoardUI>(goList[5]);
        m_NumBoard.gameObject.SetActive(false);

        m_curLevel = goList[6].GetComponent<UILabel>();
        m_targetLevel = goList[7].GetComponent<UILabel>();
        m_moneyCostLabel = goList[8].GetComponent<UILabel>();

        m_icon = goList[9].GetComponent<UISprite>();

        btnList[0].onClick.Add(new EventDelegate(OnItemCountBtnClick));
        btnList[1].onClick.Add(new EventDelegate(OnSubBtnClick));
        btnList[2].onClick.Add(new EventDelegate(OnAddBtnClick));
        btnList[3].onClick.Add(new EventDelegate(OnMaxBtnClick));
        btnList[4].onClick.Add(new EventDelegate(OnBuyBtnClick));
        btnList[5].onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    /// <summary>
    /// Order matters here: itemRoot01 and m_BitNum are used by UpdateInfo, and InitInspector must
    /// fill the widget fields before Init draws anything.
    /// </summary>
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.RoundMiddle);

        InitInspector();
        OnEnable();
        Init();

        m_texture.type = UIBasicSprite.Type.Sliced;
    }
    #endregion

    #region 监听事件
    /// <summary>
    /// UpdateNumBoardWrite takes numbers sent with Event_ChoseNumBoard; UpdateInfo redraws the
    /// panel whenever Event_UpdateBuyLevelPanel is raised.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ChoseNumBoard, UpdateNumBoardWrite);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBuyLevelPanel, UpdateInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ChoseNumBoard, UpdateNumBoardWrite);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBuyLevelPanel, UpdateInfo);
    }

    /// <summary>
    /// Removes both event handlers when the panel is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    #endregion

    #region 绘制界面

    /// <summary>
    /// Resets the chosen count to 1 and picks the icon by whether a paid tier is owned
    /// (PaintingPayId above 0), then does the first draw.
    /// </summary>
    void Init()
    {
        CurLevelUpNum = 1;

        if (ZhanJiaPaintingData.PaintingPayId > 0)
        {
            m_icon.spriteName = "paint_19";
        }
        else
        {
            m_icon.spriteName = "paint_18";
        }

        UpdateInfo();
    }

    void UpdateInfo()
    {
        // Example: at level 115 MaxLevelUpNum is 5; at level 120 it is 0, so the count becomes 0,
        // the reward loop is empty and the cost shows 0.
        MaxLevelUpNum = 120 - ZhanJiaPaintingData.PaintingLevel;
        if (CurLevelUpNum > MaxLevelUpNum)
        {
            CurLevelUpNum = MaxLevelUpNum;
        }
        m_CountLabel.text = CurLevelUpNum.ToString();
        m_curLevel.text = ZhanJiaPaintingData.PaintingLevel.ToString();
        m_targetLevel.text = (ZhanJiaPaintingData.PaintingLevel + CurLevelUpNum).ToString();
        long nMoneyCost = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)EMoneyType.MT_MONEY);
        // Cost is 20 per level, e.g. 7 levels cost 140. The player's balance only picks the label
        // color here and does not stop the buy button.
        int needMoney = 20 * CurLevelUpNum;
        if (nMoneyCost < needMoney)
        {
            m_moneyCostLabel.text = "[FF5D6B]" + needMoney.ToString() + "[-]";
        }
        else
        {
            m_moneyCostLabel.text = "[2d303c]" + needMoney.ToString() + "[-]";
        }

        // Reward rows are keyed by season parity and level: odd seasons use the level number
        // itself, even seasons add 1000. Example: at level 5, buying 3 levels in an even season
        // reads ids 1006 to 1008.
        int SeasonState = GetCurrSeasonId() % 2 == 1 ? 0 : 1000;
        int paintLevel = ZhanJiaPaintingData.PaintingLevel;
        // Entries from the previous draw are hidden first, so a smaller count leaves no stale
        // rewards visible.
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);
        for (int i = SeasonState + paintLevel + 1; i <= SeasonState + paintLevel + CurLevelUpNum; i++)
        {
            FB_ShenWangZhanJiaPaintingReward temp = FB_ShenWangZhanJiaPaintingRewardProvider.Instance.GetDataById(i);
            if (temp != null)
            {
                // Equipment-class rewards use the ZhanJiaItem sub-object with ZhanJiaItemCtrl;
                // every other item uses SquareItemBig with UIItemCtrl. The other sub-object is
                // deactivated so that a reused entry shows only one view. A missing table row
                // skips that reward.
                if (ItemTool.GetItemClass(temp.ItemId) == EItemClass.EIC_SHENWANGZHANJIA)
                {
                    FB_ShenWangZhanJiaEquip tmpDic = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(temp.ItemId);
                    if (tmpDic == null)
                    {
                        continue;
                    }
                    GameObject obj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_itemPref);
                    Transform trans1 = obj.transform.Find("SquareItemBig");
                    trans1.gameObject.SetActive(false);
                    Transform trans2 = obj.transform.Find("ZhanJiaItem");
                    GameObject itemObj = trans2.gameObject;
                    itemObj.SetActive(true);
                    SMDShenWangEquip info = new SMDShenWangEquip();
                    info.TabId = temp.ItemId;
                    info.Component = tmpDic.Component;
                    ZhanJiaItemCtrl itemComp = this.CheckAndAddComp<ZhanJiaItemCtrl>(itemObj);
                    itemComp.IsShowBtn(false);
                    itemComp.IsEquiped(false);
                    itemComp.IsShowCombat(false);
                    itemComp.SetItem(info);
                    itemComp.SetNoneBtnOnClick();
                    // Names the entry from the item's quality, e.g. quality 4 gives "6".
                    obj.name = (10 - tmpDic.Quality).ToString();
                }
                else
                {
                    FB_CommonItem tmpDic = FB_CommonItemProvider.Instance.GetDataById(temp.ItemId);
                    if (tmpDic == null)
                    {
                        continue;
                    }
                    GameObject obj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_itemPref);
                    Transform trans1 = obj.transform.Find("ZhanJiaItem");
                    trans1.gameObject.SetActive(false);
                    Transform trans2 = obj.transform.Find("SquareItemBig");
                    GameObject itemObj = trans2.gameObject;
                    itemObj.SetActive(true);
                    CItem itemInfo = new CItem();
                    itemInfo.ItemId = temp.ItemId;
                    itemInfo.ItemCount = temp.ItemNum;
                    UIItemCtrl itemComp = this.CheckAndAddComp<UIItemCtrl>(itemObj);
                    itemComp.ChangeItem(itemInfo, m_BitNum);
                    itemComp.SetBtnOnClickNoneBtnAndNoneGetPath();
                    obj.name = (10 - tmpDic.Quality).ToString();
                }

                // Players who own a paid tier also see each level's pay-item rewards. These are
                // built the same way from the parallel id and count lists of the same row.
                if (ZhanJiaPaintingData.PaintingPayId > 0)
                {
                    for (int i1 = 0; i1 < temp.PayItemIdListLength; i1++)
                    {
                        if (ItemTool.GetItemClass(temp.GetPayItemIdList(i1)) == EItemClass.EIC_SHENWANGZHANJIA)
                        {
                            FB_ShenWangZhanJiaEquip tmpDic = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(temp.GetPayItemIdList(i1));
                            if (tmpDic != null)
                            {
                                GameObject obj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_itemPref);
                                Transform trans1 = obj.transform.Find("SquareItemBig");
                                trans1.gameObject.SetActive(false);
                                Transform trans2 = obj.transform.Find("ZhanJiaItem");
                                GameObject itemObj = trans2.gameObject;
                                itemObj.SetActive(true);
                                SMDShenWangEquip info = new SMDShenWangEquip();
                                info.TabId = temp.GetPayItemIdList(i1);
                                info.Component = tmpDic.Component;
                                ZhanJiaItemCtrl itemComp = this.CheckAndAddComp<ZhanJiaItemCtrl>(itemObj);
                                itemComp.IsShowBtn(false);
                                itemComp.IsEquiped(false);
                                itemComp.IsShowCombat(false);
                                itemComp.SetItem(info);
                                itemComp.SetNoneBtnOnClick();
                                obj.name = (10 - tmpDic.Quality).ToString();
                            }
                        }
                        else
                        {
                            FB_CommonItem tmpDic = FB_CommonItemProvider.Instance.GetDataById(temp.GetPayItemIdList(i1));
                            if (tmpDic != null)
                            {
                                GameObject obj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_itemPref);
                                Transform trans1 = obj.transform.Find("ZhanJiaItem");
                                trans1.gameObject.SetActive(false);
                                Transform trans2 = obj.transform.Find("SquareItemBig");
                                GameObject itemObj = trans2.gameObject;
                                itemObj.SetActive(true);
                                CItem itemInfo = new CItem();
                                itemInfo.ItemId = temp.GetPayItemIdList(i1);
                                itemInfo.ItemCount = temp.GetPayItemNunList(i1);
                                UIItemCtrl itemComp = this.CheckAndAddComp<UIItemCtrl>(itemObj);
                                itemComp.ChangeItem(itemInfo, m_BitNum);
                                itemComp.SetBtnOnClickNoneBtnAndNoneGetPath();
                                obj.name = (10 - tmpDic.Quality).ToString();
                            }
                        }
                    }
                }
            }
        }
        // Lays out the rebuilt entries and scrolls back to the start.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }


    int GetCurrSeasonId()
    {
        return GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
    }
    #endregion

    #region 点击事件

    /// <summary>
    /// Caps the number-board value at MaxLevelUpNum first and only then raises anything below 1 to
    /// 1, so the floor of 1 is applied last.
    /// </summary>
    void UpdateNumBoardWrite(int nNum)
    {
        if (nNum >= MaxLevelUpNum)
        {
            nNum = MaxLevelUpNum;
        }

        if (nNum <= 1)
        {
            nNum = 1;
        }

        CurLevelUpNum = nNum;
        UpdateInfo();
    }

    void OnAddBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.TYPE_SE_CLICK);
        // At the cap, a tip is shown and the count stays unchanged.
        if (CurLevelUpNum >= MaxLevelUpNum)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000050));
            return;
        }
        CurLevelUpNum += 1;

        UpdateInfo();
    }

    void OnSubBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.TYPE_SE_CLICK);
        // At exactly 1, a tip is shown instead of decreasing.
        if (CurLevelUpNum == 1)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000051));
            return;
        }
        CurLevelUpNum -= 1;
        UpdateInfo();
    }

    void OnMaxBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.TYPE_SE_CLICK);
        // Jumps straight to all remaining levels, then redraws.
        CurLevelUpNum = MaxLevelUpNum;
        UpdateInfo();
    }

    void OnItemCountBtnClick()
    {
        // Places the number board by the count label and gives it that label and the current count
        // as its starting value.
        m_NumBoard.transform.localPosition = new Vector3(-34, 142, 0f);
        m_NumBoard.gameObject.SetActive(true);
        m_NumBoard.mLabel = m_CountLabel;
        m_NumBoard.Num = CurLevelUpNum;

        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.TYPE_SE_NUMBOARD);
    }

    void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.TYPE_SE_CLOSE);
        UIManager.CloseUI(600);
    }

    void OnBuyBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.TYPE_SE_CLICK);
        //请求战纹升级
        CG_BuyPaintingLevel proto = new CG_BuyPaintingLevel();
        // Level carries the number of levels to buy, not the target level.
        proto.Level = CurLevelUpNum;
        NetworkSystem.Instance.SendMessage(proto);
    }

    #endregion
}
