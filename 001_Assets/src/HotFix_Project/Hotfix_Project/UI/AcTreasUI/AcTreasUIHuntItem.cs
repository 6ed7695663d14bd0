/*
 * Draws one cell of a treasure-hunt grid and turns clicks on it into explore requests. Init takes
 * a point id, the point's hunt data and a cell index, and reads the cell's value from
 * AcTreasProInfoList. A known type code picks a sprite and effect in SetHuntState. Any other value
 * is shown as a revealed reward item. On click, a cell that can be explored runs DoHunt, which
 * checks bag space and cost. If cost items are short, it converts the shortfall into a currency
 * amount and may ask for confirmation once per ID group before JudgeMoneyCost sends the same
 * search request. Before each request the cell index is stored in CurSelectedHuntItemIndex, and
 * only the cell matching it plays the explosion effect when Event_AcTreasHuntItemExplosionEffect
 * fires. Clicking the current cell moves on to the next hunt point.
 */
using Shark;
using Games;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
///  寻宝根据动态加载的item
/// </summary>
class AcTreasUIHuntItem : ComponentBase
{
    private GameObject m_ItemRoot;
    private GameObject m_SquareItemSmall;
    private GameObject m_bgBase;
    private GameObject m_EffectRoot;
    private GameObject m_EffectEnterAndExitRoot;

    private UISprite m_SprEnter;
    private UISprite m_SprExit;
    private UISprite m_SprBtnTreasItem;
    private UISprite m_SprItemLock;
    private UIButton m_BtnTreasItem;

    /// <summary>
    /// 寻宝点ID
    /// </summary>
    private int m_TreasId;

    /// <summary>
    /// 奖励的道具类型
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// 探索点类型,可以通过数值小于10000探索
    /// 0  ：curr
    /// -1 ：lock
    /// 1  ：不可探索
    /// 2  ：可探索
    /// 3  ：出口
    /// 4  ：入口
    /// </summary>
    private int m_HuntItemType;

    /// <summary>
    /// 在格子里的寻宝点索引
    /// </summary>
    private int m_HuntItemIndex;

    /// <summary>
    /// Currency amount owed for missing cost items. DoHunt computes it and JudgeMoneyCost checks
    /// it, and it is -1 before that.
    /// </summary>
    private int m_YuanBaoCount;

    /// <summary>
    /// Currency used to pay m_YuanBaoCount. DoHunt only sets it for ticket or HAXLECOIN unlock
    /// types, so other types keep the earlier value, which starts at -1.
    /// </summary>
    private MONEYTYPE m_MoneyType;

    /// <summary>
    /// The data given to Init; SetHuntState reads mBigAwPos and AcTreasBigAwStList from it.
    /// </summary>
    private AcTreasureHuntData mHuntData;

    // 光效
    private string mEffectBaseName;
    /// <summary>
    /// Only this group name is made per instance; the other group names are literals shared by
    /// every cell.
    /// </summary>
    private string mEffectBaseGroupName;
    private string mEffectExplosionName;
    private string mEffectExplosionGroupName;
    private string mEffectEnterName;
    private string mEffectEnterGroupName;
    private string mEffectExitGroupName;
    #region 方法继承

    public override void Awake()
    {
        InitInspector();
        // InitInspector has to run first because InitVar builds the base group name from
        // m_bgBase's instance id.
        InitVar();

        // Awake calls OnEnable itself so the explosion listener is registered from the start.
        OnEnable();
    }

    /// <summary>
    /// 注册爆炸光效监听
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_AcTreasHuntItemExplosionEffect, SetExplosionEffect);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AcTreasHuntItemExplosionEffect, SetExplosionEffect);
    }

    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

	#endregion
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="mTreasId"></param>
    public void Init(int mTreasId, AcTreasureHuntData mData, int mIndex)
    {
        // With null data the cell keeps type -1 and is never drawn.
        if (mData == null) { return; }

        m_TreasId = mTreasId;
        mHuntData = mData;
        // mIndex must be a valid index into AcTreasProInfoList. The value there is either a
        // point-type code or, for revealed rewards, an item id.
        m_HuntItemType = mData.AcTreasProInfoList[mIndex];
        m_HuntItemIndex = mIndex;

        m_SprEnter.enabled = (m_HuntItemType == (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_ENTRANCE);
        SetHuntState();
    }

    #region 初始化/清理

    private void InitInspector()
    {
        AttributeList mComAttr = GetAttrList();
        List<GameObject> mComGo = mComAttr.m_lstGameObj;
        List<UISprite> mComSprite = mComAttr.m_lstSprite;

        m_ItemRoot = mComGo[0];
        m_SquareItemSmall = mComGo[1];
        m_bgBase = mComGo[2];
        m_EffectRoot = mComGo[3];
        m_EffectEnterAndExitRoot = mComGo[4];

        m_SprEnter = mComSprite[0];
        m_SprExit = mComSprite[1];
        m_SprBtnTreasItem = mComSprite[2];
        m_SprItemLock = mComSprite[3];

        m_BtnTreasItem = mComAttr.m_lstUIButton[0];
        // Assigning onClick replaces any listener already set on this button through
        // UIEventListener.
        UIEventListener.Get(m_BtnTreasItem.gameObject).onClick = OnBtnTreasItem;
    }

    private void InitVar()
    {
        m_TreasId = -1;
        // Computed once per cell from show type 11600 and passed to ChangeItem when a reward item
        // is drawn.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11600); // 显示数量
        m_HuntItemType = -1;
        m_HuntItemIndex = -1;
        mHuntData = null;
        m_YuanBaoCount = -1;
        m_MoneyType = (MONEYTYPE)(-1);

        // 光效
        mEffectBaseName = "WSUIeffect/WS_UI_YJXB_01";
        mEffectBaseGroupName = "AcTreasHuntItemBaseGroupName" + m_bgBase.GetInstanceID();
        mEffectExplosionName = "WSUIeffect/WS_UI_YJXB_TB_01";
        mEffectExplosionGroupName = "AcTreasHuntItemGroupName";
        mEffectEnterName = "WSUIeffect/WS_UI_YJXB_RK_01";
        mEffectEnterGroupName = "AcTreasHuntEnterGroupName";
        mEffectExitGroupName = "AcTreasHuntExitGroupName";
    }

    private void ResetInspector()
    {
        m_ItemRoot = null;
        m_SquareItemSmall = null;
        m_bgBase = null;
        m_EffectRoot = null;
        m_EffectEnterAndExitRoot = null;
        m_SprEnter = null;
        m_SprExit = null;
        m_SprBtnTreasItem = null;
        m_SprItemLock = null;
        m_BtnTreasItem = null;
    }

    private void ResetVar()
    {
        m_TreasId = -1;
        m_BitNum = -1;
        m_HuntItemType = -1;
        m_HuntItemIndex = -1;
        mHuntData = null;
        m_YuanBaoCount = -1;
        m_MoneyType = (MONEYTYPE)(-1);

        // 光效
        mEffectBaseName = "";
        mEffectBaseGroupName = "";
        mEffectExplosionName = "";
        mEffectExplosionGroupName = "";
        mEffectEnterName = "";
        mEffectEnterGroupName = "";
        mEffectExitGroupName = "";
    }

    #endregion

    /// <summary>
    /// 按下一个寻宝点的按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnTreasItem(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        // Entrance cells and revealed reward cells only play the click sound.
        switch (m_HuntItemType)
        {
            case (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_LOCK:
                MessageTipManager.ShowTips(2120025); break; // 未升级过的格子
            case (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_CANNOT:
                MessageTipManager.ShowTips(2120026); break; // 没有开启或有只能发现的时候
            case (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_CAN_EXPLORE:
                DoHunt(); break; // 自己探索的点
            case (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_CURRENT:
                {
                    // 当前点, 找到当前点的寻宝点信息
                    int mIndex = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntIndex(m_TreasId);
                    // The next point is the one at hunt index + 1 after this point's index.
                    int mNextTreasId = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntId(mIndex + 1);
                    AcTreasureHuntData mData = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntDataById(mNextTreasId, true);
                    if (mData != null)
                    {
                        // 说明已经探索过该寻宝点
                        CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_AcTreasHuntCheckAndAddShowHunt, mNextTreasId, true, null);
                    }
                    else
                    {
                        // 没有探索过,请求下一个寻宝点的进度
                        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.CurSelectedIndex = mIndex + 1; // 选中下一个寻宝点
                        CG_OpenSearchAncientSealUI_RetHandler.Execute();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 播放爆炸的光效
    /// </summary>
    private void SetExplosionEffect()
    {
        // The event carries no payload, so every cell compares its index with
        // CurSelectedHuntItemIndex. That index is set just before each search request, so only the
        // explored cell plays the effect, with 1000 as the duration argument.
        if (GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.CurSelectedHuntItemIndex != m_HuntItemIndex) { return; }
        EffectManager.Instance.CreateEffect(mEffectExplosionName, m_EffectRoot, 0, mEffectExplosionGroupName, 1000);
    }

    /// <summary>
    /// 设置探索状态
    /// </summary>
    private void SetHuntState()
    {
        // Every call first resets the cell to the button view, clears the sprite and removes all
        // three effect groups, so re-Init starts clean.
        SetHuntVis(false);
        m_SprItemLock.enabled = (m_HuntItemType == (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_LOCK);
        // The exit sprite is shown for the current cell, not for an entrance.
        m_SprExit.enabled = (m_HuntItemType == (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_CURRENT);
        m_SprBtnTreasItem.spriteName = "";

        // 移除光效
        EffectManager.Instance.RemoveByGroupName(mEffectBaseGroupName);
        EffectManager.Instance.RemoveByGroupName(mEffectEnterGroupName);
        EffectManager.Instance.RemoveByGroupName(mEffectExitGroupName);
        switch (m_HuntItemType)
        {
            case (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_CANNOT:
                m_SprBtnTreasItem.spriteName = "pic_point3"; break;
            case (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_CURRENT:
                {
                    m_SprBtnTreasItem.spriteName = "pic_point_exit";
                    // 出口光效
                    EffectManager.Instance.CreateEffect(mEffectEnterName, m_EffectEnterAndExitRoot, 0, mEffectExitGroupName);
                }
                break;
            case (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_ENTRANCE:
                {
                    m_SprBtnTreasItem.spriteName = "pic_point_exit";
                    // 入口光效
                    EffectManager.Instance.CreateEffect(mEffectEnterName, m_EffectEnterAndExitRoot, 0, mEffectEnterGroupName);
                }
                break;
            case (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_LOCK:
            case (int)ACTTREAS_POINT_TYPE.ACTTREAS_POINT_TYPE_CAN_EXPLORE:
                {
                    // mBigAwPos is keyed by cell index; a big-prize cell shows a box and the base
                    // glow, even while it is locked.
                    if (mHuntData.mBigAwPos.ContainsKey(m_HuntItemIndex))
                    {
                        // 大奖光效
                        EffectManager.Instance.CreateEffect(mEffectBaseName, m_bgBase, 0, mEffectBaseGroupName);
                        m_SprBtnTreasItem.spriteName = "pic_box";
                    }
                    else
                    {
                        // The pooled builder is recycled right after ToString, so only the
                        // resulting string is kept.
                        StringBuilder mBuilder = MyStrBuilder.Get();
                        mBuilder.Append("pic_point");
                        // Cell parity alternates the plain sprite: index 4 gives "pic_point1" and
                        // index 7 gives "pic_point2".
                        mBuilder.Append((m_HuntItemIndex % 2 == 0) ? 1 : 2);
                        string mStr = mBuilder.ToString();
                        MyStrBuilder.Recycle(mBuilder);
                        m_SprBtnTreasItem.spriteName = mStr;
                    }
                }
                break;
            // Any value that is not a known type code is treated as a revealed reward item id.
            default:
                {
                    UIItemCtrl mComItem = CheckAndAddComp<UIItemCtrl>(m_SquareItemSmall, true);
                    Games.Item.CItem mCItem = new Games.Item.CItem();

                    mCItem.ItemId = m_HuntItemType;
                    // AcTreasBigAwStList holds pairs per cell, with the count at odd positions;
                    // index 3 reads element 7. If the list is too short, the item's default count
                    // is kept.
                    if ((m_HuntItemIndex * 2 + 1) < mHuntData.AcTreasBigAwStList.Count)
                    {
                        mCItem.ItemCount = mHuntData.AcTreasBigAwStList[m_HuntItemIndex * 2 + 1]; // 采用动态数据的数量
                    }
                    mCItem.BindFlag = true;
                    mComItem.ChangeItem(mCItem, m_BitNum);
                    mComItem.SetBtnOnClickNoneBtnAndNoneGetPath();

                    // Switches to the item view: the item root is shown and the button is hidden.
                    SetHuntVis(true);
                    if (mHuntData.mBigAwPos.ContainsKey(m_HuntItemIndex))
                    {
                        // 大奖光效
                        EffectManager.Instance.CreateEffect(mEffectBaseName, m_bgBase, 0, mEffectBaseGroupName);
                    }
                }
                break;
        }
        m_SprBtnTreasItem.MakePixelPerfect();
        // normalSprite is kept in step with the sprite just chosen, so the button's normal state
        // shows the same image.
        m_BtnTreasItem.normalSprite = m_SprBtnTreasItem.spriteName;
    }

    private void SetHuntVis(bool isDone)
    {
        // true shows the item root and hides the button, and false does the reverse; SetActive is
        // only called on a change.
        if (m_ItemRoot.activeSelf != isDone) { m_ItemRoot.SetActive(isDone); }
        if (m_BtnTreasItem.gameObject.activeSelf == isDone) { m_BtnTreasItem.gameObject.SetActive(!isDone); }
    }

    /// <summary>
    /// 开始探索
    /// </summary>
    private void DoHunt()
    {
        // At least one free bag slot is required before any cost check.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 1)
        {
            MessageTipManager.ShowTips(2120028);
            return;
        }

        FB_ActivityAncientSealSearch mData = FB_ActivityAncientSealSearchProvider.Instance.GetDataById(m_TreasId);
        if (mData == null)
        { return; }

        switch (mData.MoneyType)
        {
            case MoneyType.MONEY_TICKET:
                {
                    if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.TICKET) < mData.CostNum)
                    {
                        MessageTipManager.ShowTips(3103);
                        return;
                    }
                }
                break;
            // The HAXLECOIN cost type is checked against the HONOR balance.
            case MoneyType.MONEY_HAXLECOIN:
                {
                    if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.HONOR) < mData.CostNum)
                    {
                        MessageTipManager.ShowTips(3116);
                        return;
                    }
                }
                break;
            case MoneyType.MONEY_ITEM:
                {
                    // 判断物品是否足够
                    int mItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(mData.CcurPrice);
                    if (mItemCount < mData.CostNum)
                    {
                        int mDiff = mData.CostNum - mItemCount;
                        // For example, CostNum 3 with 1 item held and UnlcokMoneyNum 50 gives a
                        // shortfall of 2 and 100 currency.
                        m_YuanBaoCount = mDiff * mData.UnlcokMoneyNum; // 兑换钻石

                        if (mData.UnlcokMoneyType == MoneyType.MONEY_TICKET)
                        {
                            m_MoneyType = MONEYTYPE.TICKET;
                        }
                        else if (mData.UnlcokMoneyType == MoneyType.MONEY_HAXLECOIN)
                        {
                            m_MoneyType = MONEYTYPE.HONOR;
                        }

                        // 判断icon是否要弹出小弹窗
                        switch (mData.ID / 1000)
                        {
                            case 1:
                                {
                                    if (!GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected)
                                    {
                                        string mTextOK = StrDictionary.GetClientDictionaryString(2120031);
                                        string mContexString = "";
                                        FB_CommonItem mData2 = FB_CommonItemProvider.Instance.GetDataById(mData.CcurPrice);
                                        if (mData2 != null)
                                        {
                                            mContexString = StrDictionary.GetClientDictionaryString(2120030, mData2.Name, mData2.Name, m_YuanBaoCount);
                                        }
                                        // The dialog's checkbox starts from the stored flag, and
                                        // OkCallBack writes the user's choice back. Once that flag
                                        // is set, later shortfalls in group 1 go straight to
                                        // JudgeMoneyCost.
                                        MessageBoxLogic.OpenOptionOkCancelBox(mContexString, null, OkCallBack, null, mTextOK,
                                       NGUIText.Alignment.Center, -1, -1, null, null, GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected);
                                        return;
                                    }
                                    else
                                    { JudgeMoneyCost(); }
                                }
                                break;
                            case 2:
                                {
                                    if (!GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected2)
                                    {
                                        string mTextOK = StrDictionary.GetClientDictionaryString(2120031);
                                        string mContexString = "";
                                        FB_CommonItem mData2 = FB_CommonItemProvider.Instance.GetDataById(mData.CcurPrice);
                                        if (mData2 != null)
                                        {
                                            mContexString = StrDictionary.GetClientDictionaryString(2120030, mData2.Name, mData2.Name, m_YuanBaoCount);
                                        }
                                        MessageBoxLogic.OpenOptionOkCancelBox(mContexString, null, OkCallBack2, null, mTextOK,
                                       NGUIText.Alignment.Center, -1, -1, null, null, GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected2);
                                        return;
                                    }
                                    else
                                    { JudgeMoneyCost(); }
                                }
                                break;
                            case 3:
                                {
                                    if (!GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected3)
                                    {
                                        string mTextOK = StrDictionary.GetClientDictionaryString(2120031);
                                        string mContexString = "";
                                        FB_CommonItem mData2 = FB_CommonItemProvider.Instance.GetDataById(mData.CcurPrice);
                                        if (mData2 != null)
                                        {
                                            mContexString = StrDictionary.GetClientDictionaryString(2120030, mData2.Name, mData2.Name, m_YuanBaoCount);
                                        }
                                        MessageBoxLogic.OpenOptionOkCancelBox(mContexString, null, OkCallBack3, null, mTextOK,
                                       NGUIText.Alignment.Center, -1, -1, null, null, GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected3);
                                        return;
                                    }
                                    else
                                    { JudgeMoneyCost(); }
                                }
                                break;
                            case 4:
                                {
                                    if (!GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected4)
                                    {
                                        string mTextOK = StrDictionary.GetClientDictionaryString(2120031);
                                        string mContexString = "";
                                        FB_CommonItem mData2 = FB_CommonItemProvider.Instance.GetDataById(mData.CcurPrice);
                                        if (mData2 != null)
                                        {
                                            mContexString = StrDictionary.GetClientDictionaryString(2120030, mData2.Name, mData2.Name, m_YuanBaoCount);
                                        }
                                        MessageBoxLogic.OpenOptionOkCancelBox(mContexString, null, OkCallBack4, null, mTextOK,
                                       NGUIText.Alignment.Center, -1, -1, null, null, GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected4);
                                        return;
                                    }
                                    else
                                    { JudgeMoneyCost(); }
                                }
                                break;
                        }
                        // Every item-shortfall path returns here, so the request is only sent
                        // through JudgeMoneyCost. An ID outside groups 1–4 sends nothing.
                        return;
                    }
                }
                break;
        }
        // 发送请求
        int mCurTreasId = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntIndex(m_TreasId);
        // Set before the request so the later explosion event picks out this cell.
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.CurSelectedHuntItemIndex = m_HuntItemIndex;
        CG_SearchAncientSeal_RetHandler.Execute(mCurTreasId, m_HuntItemIndex);
    }

    /// <summary>
    /// 第一个小弹窗确定后回调
    /// </summary>
    /// <param name="param"></param>
    private void OkCallBack(object param)
    {
        // The dialog returns its checkbox state as a boxed bool.
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected = (bool)param;
        JudgeMoneyCost();
    }

    /// <summary>
    /// 第二个小弹窗确定后回调
    /// </summary>
    /// <param name="param"></param>
    private void OkCallBack2(object param)
    {
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected2 = (bool)param;
        JudgeMoneyCost();
    }

    /// <summary>
    /// 第三个小弹窗确定后回调
    /// </summary>
    /// <param name="param"></param>
    private void OkCallBack3(object param)
    {
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected3 = (bool)param;
        JudgeMoneyCost();
    }

    /// <summary>
    /// 第四个小弹窗确定后回调
    /// </summary>
    /// <param name="param"></param>
    private void OkCallBack4(object param)
    {
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsCheckSelected4 = (bool)param;
        JudgeMoneyCost();
    }

    /// <summary>
    /// 判断价格
    /// </summary>
    private void JudgeMoneyCost()
    {
        // Compares the balance of m_MoneyType with the shortfall cost DoHunt computed.
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)m_MoneyType) < m_YuanBaoCount)
        {
            MessageTipManager.ShowTips(2120029); // 元宝不足
            return;
        }
        // 如果处在“活动引导”当中，那么不进入二级确认提示
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)362))
        {
            // Opens UI 491 and returns without sending the search request.
            UIManager.ShowUI(491);
            return;
        }

        // Sends the same request as the end of DoHunt, once the shortfall can be paid.
        int mCurTreasId = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntIndex(m_TreasId);
        GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.CurSelectedHuntItemIndex = m_HuntItemIndex;
        CG_SearchAncientSeal_RetHandler.Execute(mCurTreasId, m_HuntItemIndex);
    }
}
