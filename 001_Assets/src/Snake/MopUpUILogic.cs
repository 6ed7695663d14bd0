/*
 * Shows the result panel after a copy scene has been swept, and provides the selectable level-tier
 * rows used elsewhere. MopLinitItem wires its button in Awake and is filled by Init or InitByCard.
 * On click it fires a clear-all event, then an update event carrying its level limit, then marks
 * itself selected. MopUpUILogic listens for the server's sweep reply while enabled.
 * InitAfterMopUpUI rebuilds widget references, works out whether another sweep is affordable
 * (m_bCanMopUp) and allowed (m_bCanJoin), and fills the reward grid. The button handlers read
 * those two flags and m_BossNum to pick which request to send or which tip or purchase UI to show.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games.GlobeDefine;
using Shark;
using UnityEngine;
using Games.Item;

/// <summary>
/// One row in a level-tier list, backed by either an FB_CopySceneMoNengFeiXu record (m_Data) or an
/// FB_XueShiBaoKu record (m_CardData). The click handler tests m_Data first, so a row given both
/// records reports the m_Data tier.
/// </summary>
public class MopLinitItem : ComponentBase
{

    UILabel m_NumLabel;
    UILabel m_LevelLabel;
    GameObject m_Select;
    GameObject m_Lock;
    UILabel m_TitleLabel;
    UISprite m_BgIcon;
    GameObject m_DianFeng;

    FB_CopySceneMoNengFeiXu m_Data;
    FB_XueShiBaoKu m_CardData;

    AttributeList list = null;
    /// <summary>
    /// Widgets are taken from the AttributeList by fixed index, so the prefab's list order must
    /// match: game objects 0-2, labels 0-2, sprite 0 and button 0.
    /// </summary>
    public override void Awake()
    {
        list = GetAttrList();
        m_Select = list.m_lstGameObj[0];
        m_Lock = list.m_lstGameObj[1];
        m_DianFeng = list.m_lstGameObj[2];
        m_NumLabel = list.m_lstLabel[0];
        m_LevelLabel = list.m_lstLabel[1];
        m_TitleLabel = list.m_lstLabel[2];
        m_BgIcon = list.m_lstSprite[0];

        list.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(LimiItemBtnOnClick)));


        OnEnable();
    }

    public void Init(int nIndex, FB_CopySceneMoNengFeiXu vData)
    {
        m_Data = vData;
        // nIndex is zero-based and only the local copy is incremented, so index 0 shows "1".
        m_NumLabel.text = (++nIndex).ToString();
        m_LevelLabel.text = vData.LevelLimit.ToString();

        // A tier is unlocked when its limit is at or below the player's level. For example, a
        // limit of 60 at level 60 is unlocked. A locked row recolours its title and level labels,
        // shows the lock and hides the number.
        if (vData.LevelLimit <= GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            m_Lock.SetActive(false);
            m_NumLabel.gameObject.SetActive(true);
        }
        else
        {
            m_TitleLabel.color = Utils.GetColorByString("FF5D6B", false, 1);
            m_LevelLabel.color = Utils.GetColorByString("FF5D6B", false, 1);
            m_Lock.SetActive(true);
            m_NumLabel.gameObject.SetActive(false);
        }
    }

    public void InitByCard(int nIndex, FB_XueShiBaoKu vData)
    {
        m_CardData = vData;
        m_NumLabel.text = (++nIndex).ToString();

        m_LevelLabel.text = m_CardData.LvlLimit.ToString();

        // Limits above 350 are displayed offset by 350 with the m_DianFeng marker shown. For
        // example, LvlLimit 380 displays "30". The lock test below still compares the raw 380 with
        // the player's level.
        if (m_CardData.LvlLimit > 350)
        {
            m_LevelLabel.text = (m_CardData.LvlLimit - 350).ToString();
            m_DianFeng.gameObject.SetActive(true);
        }

        if (vData.LvlLimit <= GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            m_Lock.SetActive(false);
            m_NumLabel.gameObject.SetActive(true);
        }
        else
        {
            m_TitleLabel.color = Utils.GetColorByString("FF5D6B", false, 1);
            m_LevelLabel.color = Utils.GetColorByString("FF5D6B", false, 1);
            m_Lock.SetActive(true);
            m_NumLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The clear-all event fires before this row selects itself. Listeners can then deselect every
    /// row, including this one, and this row still ends up selected. The update event passes the
    /// raw level limit, not the offset value shown on the label.
    /// </summary>
    public void LimiItemBtnOnClick()
    {
        if (m_Data != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetMopUpLimitAllFalse);
            CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateMopUpGift, m_Data.LevelLimit);
            SetSelectTrue();
        }
        else if (m_CardData != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetCardLimitAllFalse);
            CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateCardGift, m_CardData.LvlLimit);
            SetSelectTrue();
        }


        // The click sound plays even when neither record has been set.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// SetSelectTrue and SetSelectFalse only call SetActive when the marker's state actually
    /// differs.
    /// </summary>
    public void SetSelectTrue()
    {
        if (m_Select.activeSelf == false)
        {
            m_Select.SetActive(true);
        }
    }
    public void SetSelectFalse()
    {
        if (m_Select.activeSelf == true)
        {
            m_Select.SetActive(false);
        }
    }
}


/// <summary>
/// Sweep result panel. It is filled from a GC_MopUpCopyScene_Ret reply and decides what the
/// continue button does from the counts computed there.
/// </summary>
public class MopUpUILogic : ComponentBase
{
    UIScrollView m_MopUpScrollView;
    UIGrid m_MopUpGrid;
    // 装备物品展示的UI实例(顶预设件初始化)
    GameObject m_MopUpItemObj;
    // 有扫荡次数的面板
    GameObject m_HaveCountPanel;
    // 没有扫荡次数的面板
    GameObject m_NoHaveCountPanel;

    // 经验
    UILabel m_Exp;
    // 铜钱
    UILabel m_Money;

    UILabel m_CurLabel;
    // 花费label
    UILabel m_CostLabel;
    UIItemCtrl m_CostItem;

    GameObject itemRoot01;

    /// <summary>
    /// True when the backpack holds at least the sweep cost of the cost item. Set in
    /// InitAfterMopUpUI and checked by GoOnBtnClick.
    /// </summary>
    bool m_bCanMopUp;
    //是否可以继续挑战
    bool m_bCanJoin = false;
    //副本数据
    FB_CopySceneLimit m_CopySceneData;
    //扫荡返回的等级限制
    int m_nLevelLimit;
    //扫荡返回的固定boss数量
    int m_BossNum;
    //古玳boss数量提示
    const int BossConst = 40;
    /// <summary>
    /// Divisor that turns the DailyGuDaiBossMax mission value into a number of bosses covered by
    /// score. Each covered boss is shown as ScoreCost points, and each uncovered one costs
    /// BossConst yuanbao.
    /// </summary>
    const int ScoreCost = 400;
    //最大显示数量
    const int MaxCostNum = 9999;

    // 特效 ===================   
    GameObject m_effectRoot;
    GameObject m_effectPrefab;
    /// <summary>
    /// Computed once in Awake and passed to every UIItemCtrl.ChangeItem call for reward items.
    /// </summary>
    int m_BitNum;
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)Shark.EItemShowType.PniaoConst);
        OnEnable();
    }

    /// <summary>
    /// The reply handler is registered only while the component is enabled, paired with the
    /// unregister in OnDisable.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_MopUpCopyScene_Ret>(EEventType.Event_InitAfterMopUpUI, InitAfterMopUpUI);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_MopUpCopyScene_Ret>(EEventType.Event_InitAfterMopUpUI, InitAfterMopUpUI);
        // Hides the success effect root that InitInspector switches on.
        m_effectRoot.SetActive(false);
    }

    /// <summary>
    /// Runs on every reply rather than once, re-reading all references by AttributeList index. Game
    /// objects 0-11 and buttons 0-2 must be present in that order.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = transform.GetComponent<AttributeList>();
        List<GameObject> objList = attrList.m_lstGameObj;

        m_MopUpScrollView = objList[0].GetComponent<UIScrollView>();
        m_MopUpGrid = objList[1].GetComponent<UIGrid>();

        m_MopUpItemObj = objList[2];

        m_Exp = objList[3].GetComponent<UILabel>();
        m_Money = objList[4].GetComponent<UILabel>();
        m_CurLabel = objList[5].GetComponent<UILabel>();
        m_CostLabel = objList[6].GetComponent<UILabel>();

        m_CostItem = this.CheckAndAddComp<UIItemCtrl>(objList[7], true, null);

        m_HaveCountPanel = objList[8];
        m_NoHaveCountPanel = objList[9];


        // 按钮事件注册通过 attribute list
        EventDelegate.Add(attrList.m_lstUIButton[0].onClick, new EventDelegate.Callback(ClickCloseBtn));
        EventDelegate.Add(attrList.m_lstUIButton[1].onClick, new EventDelegate.Callback(GoOnBtnClick));
        EventDelegate.Add(attrList.m_lstUIButton[2].onClick, new EventDelegate.Callback(ClickGoOnBtn));

        // The null check creates this node only once, so the same node is reused as the pooling
        // argument of HideChildren and GetChild across replies.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        // 创建成功动画
        m_effectRoot = objList[10];
        m_effectPrefab = objList[11];
        // The root is switched off while the prefab copy is added and switched on afterwards, so
        // the new effect instance becomes active together with it.
        m_effectRoot.SetActive(false);
        NGUITools.AddChild(m_effectRoot, m_effectPrefab, false);

        m_effectRoot.SetActive(true);
    }


    private void InitAfterMopUpUI(GC_MopUpCopyScene_Ret vMsg)
    {
        InitInspector();
        // m_CopySceneData is stored even when null. GoOnBtnClick then does nothing, and the rest
        // of this handler is skipped.
        FB_CopySceneLimit copyScene = FB_CopySceneLimitProvider.Instance.GetDataById(vMsg.CopySceneId);
        m_CopySceneData = copyScene;

        m_nLevelLimit = vMsg.LevelLimit;

        if (copyScene != null)
        {
            // 活动数据
            FB_ActivityBase actData = FB_ActivityBaseProvider.Instance.GetDataById(copyScene.ActivityID);
            if (actData != null)
            {
                // 扫荡数据
                FB_MopUpBase mopData = FB_MopUpBaseProvider.Instance.GetDataById(actData.MopUpID);
                // 花费物品参数
                CItem curItemInfo = new CItem();
                curItemInfo.ItemId = mopData.ItemID;
                m_CostItem.ChangeItem(curItemInfo);
                m_CostItem.m_ShowGetPath = false;


                //现有的次数
                int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)actData.MopUpMDID);
                // The mission value is read as two parts: the part above the last two digits and a
                // count in the last two digits.
                int refreshTime = TimeCheckHelp.CheckRefreshTime(missionData, ERefreshType.EveryDay);
                //花费的次数
                int curCostNum = 0;
                // If the upper part differs from the refresh value, entry 0 of the cost list is
                // used. Otherwise the entry at the stored count is used. For example, a stored
                // value of 1234503 with a matching upper part 12345 gives GetCountMaxList(3).
                if ((missionData / 100) != refreshTime)
                {
                    curCostNum = mopData.GetCountMaxList(0);
                    m_CostLabel.text = curCostNum.ToString();
                }
                else
                {
                    curCostNum = mopData.GetCountMaxList(missionData % 100);
                    m_CostLabel.text = curCostNum.ToString();
                }

                int itemNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(mopData.ItemID);
                // Holding fewer items than the cost blocks the sweep. For example, a cost of 2
                // with 1 held gives false. The label shows the held count either way.
                if (itemNum < curCostNum)
                {
                    m_bCanMopUp = false;
                    m_CurLabel.color = Utils.GetColorByString("FFFFFF", false, 1);
                }
                else
                {
                    m_bCanMopUp = true;
                }
                m_CurLabel.text = itemNum.ToString();
            }

            //mission
            int nMDData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
            int nMDData1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
            int nCheckTime = TimeCheckHelp.CheckRefreshTime(nMDData / 100, ERefreshType.EveryDay);

            // A stale stamp on the attendance value means nothing has been used in the current
            // period, so joining is allowed and the have-count panel is shown.
            if ((nMDData / 100) != nCheckTime)
            {
                m_bCanJoin = true;

                m_HaveCountPanel.SetActive(true);
                m_NoHaveCountPanel.SetActive(false);
            }
            else
            {
                // Bought attendance (nMDData1) only counts when its stamp matches the current
                // period. For example, with Rounds 5 and 5 used, 2 bought today gives 5+2-5=2, so
                // joining is allowed. Without a purchase today, 5-5=0 blocks it.
                if ((nMDData1 / 100) != nCheckTime)
                {
                    if (actData.Rounds - (nMDData % 100) != 0)
                    {
                        m_bCanJoin = true;
                    }
                    else
                    {
                        m_bCanJoin = false;
                    }
                }
                else
                {
                    if (actData.Rounds + (nMDData1 % 100) - (nMDData % 100) != 0)
                    {
                        m_bCanJoin = true;
                    }
                    else
                    {
                        m_bCanJoin = false;
                    }
                }
                // Panel visibility uses the VIP allowance for the player's VIP level instead of
                // the bought count. For example, Rounds 5, VIP allowance 2 and 6 used gives 1, so
                // the have-count panel shows.
                FB_VIPLimit vip = FB_VIPLimitProvider.Instance.GetDataById(copyScene.VIPLimitID);
                int curVipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                if (vip != null)
                {
                    int count = actData.Rounds + vip.GetVIPList(curVipLvl) - nMDData % 100;
                    m_HaveCountPanel.SetActive(count > 0);
                    m_NoHaveCountPanel.SetActive(count <= 0);
                }
                else
                {
                    int count = actData.Rounds - nMDData % 100;
                    m_HaveCountPanel.SetActive(count > 0);
                    m_NoHaveCountPanel.SetActive(count <= 0);
                }
            }

            // 隐藏掉全部物品
            NGUITools.HideChildren(m_MopUpGrid, itemRoot01);
            //奖励显示逻辑修改
            //筛选相同
            List<int> showItemID = new List<int>();
            showItemID.AddRange(vMsg.ItemID);
            List<int> showItemNum = new List<int>();
            showItemNum.AddRange(vMsg.ItemNum);
            // There are three display paths. The GuDi scene is listed by quality. TimeScene first
            // merges duplicate IDs. Every other scene shows the reply lists as they are, followed
            // by the BenYuan entries.
            if (vMsg.CopySceneId != (int)EBinaryDataId.GuDiCopyScene_27)   //古玳不做这种处理
            {
                if (vMsg.CopySceneId == (int)EBinaryDataId.TimeScene) // 时之间的展示问题,特殊处理
                {
                    showItemID.Clear();
                    showItemNum.Clear();
                    // Duplicates are merged by summing counts into the first occurrence. For
                    // example, IDs [7,9,7] with counts [1,2,3] become [7,9] with counts [4,2].
                    for (int i = 0; i < vMsg.ItemID.Count; i++)
                    {
                        bool Repeat = false;
                        //找是否重复元素
                        int j;
                        for (j = 0; j < showItemID.Count; j++)
                        {
                            if (vMsg.ItemID[i] == showItemID[j])
                            {
                                Repeat = true;
                                showItemNum[j] += vMsg.ItemNum[i];
                            }
                        }
                        if (Repeat == false)
                        {
                            showItemID.Add(vMsg.ItemID[i]);
                            showItemNum.Add(vMsg.ItemNum[i]);
                        }
                    }
                }

                // 装备物品
                for (int i = 0; i < showItemID.Count; i++)
                {
                    GameObject item = NGUITools.GetChild(m_MopUpGrid.gameObject, itemRoot01, m_MopUpItemObj);
                    // Rewards of class EIC_MoNengFeiXu get a grid child but no UIItemCtrl content.
                    if (ItemTool.GetItemClass(showItemID[i]) != EItemClass.EIC_MoNengFeiXu)//玄晶宝库不显示
                    {
                        UIItemCtrl equItemCtrl = this.CheckAndAddComp<UIItemCtrl>(item, true, null);
                        CItem equItem = new CItem();
                        equItem.ItemId = showItemID[i];
                        equItem.ItemCount = showItemNum[i];
                        equItemCtrl.ChangeItem(equItem, m_BitNum);
                        equItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    }
                }
                //BenYuan
                for (int i = 0; i < vMsg.BenYuanList.Count; ++i)
                {
                    // BenYuan rewards reuse the same item prefab, with their button hidden, the
                    // count label blanked and the get-path switched off.
                    GameObject item = NGUITools.GetChild(m_MopUpGrid.gameObject, itemRoot01, m_MopUpItemObj);
                    BenYuanItemCtrl equItemCtrl = this.CheckAndAddComp<BenYuanItemCtrl>(item, true, null);
                    equItemCtrl.gameObject.SetActive(true);
                    equItemCtrl.IsShowBtn(false);
                    equItemCtrl.ChangeItem(vMsg.BenYuanList[i]);
                    equItemCtrl.IsShowBtn(false);
                    equItemCtrl.transform.Find("ItemCountTxt").GetComponent<UILabel>().text = "";
                    equItemCtrl.SetGetPath(false);
                }
            }
            else    //古玳处理 按品质排列
            {
                int index = 0; //计数，10物品上限
                // Qualities are walked from 5 down to 1 so the best items come first, with at most
                // 10 entries shown. Once the cap is reached, continue lets the loops finish
                // without adding anything. Items with no FB_CommonItem record, or with a quality
                // outside 1-5, never appear. For example, 12 quality-5 items show only the first
                // 10.
                for (int j = 5; j >= 1; --j)
                {
                    for (int i = 0; i < showItemID.Count; ++i)
                    {
                        if (index >= 10)
                        {
                            continue;
                        }
                        FB_CommonItem tmpItemData = FB_CommonItemProvider.Instance.GetDataById(showItemID[i]);
                        if (tmpItemData != null && tmpItemData.Quality == j)
                        {
                            index++;
                            GameObject item = NGUITools.GetChild(m_MopUpGrid.gameObject, itemRoot01, m_MopUpItemObj);
                            UIItemCtrl equItemCtrl = this.CheckAndAddComp<UIItemCtrl>(item, true, null);
                            CItem equItem = new CItem();
                            equItem.ItemId = showItemID[i];
                            equItem.ItemCount = showItemNum[i];
                            equItemCtrl.ChangeItem(equItem, m_BitNum);
                            equItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                        }
                    }
                }
            }

            // 经验装备
            if (vMsg.Exp > 0)
            {
                m_Exp.gameObject.SetActive(true);
                if (m_CopySceneData.Id >= 951 && m_CopySceneData.Id <= 956) // 古玳海战矿场场景
                {
                    m_Exp.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "gold_012"; // 不是经验值而是矿场值这里替换为金币的icon
                }
                // Exp is formatted by Utils.GetExpString. The label is hidden and cleared when the
                // reply carries no exp.
                m_Exp.text = Utils.GetExpString(vMsg.Exp);
            }
            else
            {
                m_Exp.gameObject.SetActive(false);
                m_Exp.text = string.Empty;
            }

            // 铜钱装备
            if (vMsg.MoneyNUm > 0)
            {
                // The money label is emptied in both branches, so the money amount is never
                // displayed.
                m_Money.text = string.Empty;
            }
            else
            {
                m_Money.text = string.Empty;
            }

            // m_BossNum is only overwritten when the field is present and positive. Otherwise the
            // value from an earlier reply remains and still drives the GuDi confirm flow.
            if (vMsg.BossNumSpecified && vMsg.BossNum > 0)
            {
                m_BossNum = vMsg.BossNum;
            }

            // The grid is repositioned after all children are filled, and the scroll view is reset
            // so the list starts at its top.
            m_MopUpGrid.Reposition();
            m_MopUpScrollView.ResetPosition();
        }
    }

    #region  BtnClick
    /// <summary>
    /// Both flags must be true to send a request. When the item cost cannot be met, that tip takes
    /// priority over the no-count path.
    /// </summary>
    public void GoOnBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (m_CopySceneData != null)
        {
            // 这里判断是否能去继续挑战
            if (m_bCanJoin && m_bCanMopUp)
            {
                // 判断是否为宝石副本，如果是则sendmessage
                if (m_CopySceneData.Id == 1101 || m_CopySceneData.Id == 1131)
                {
                    CG_MopUpCopyScene_Ask askMsg = new CG_MopUpCopyScene_Ask();
                    askMsg.CopySceneId = m_CopySceneData.Id;
                    // The request Type depends on the scene: 3 for ids 1101 and 1131, 2 for the
                    // GuDi scene and 0 for the rest. Only the last sends the level limit from the
                    // reply.
                    askMsg.Type = (byte)0x03;
                    NetworkSystem.Instance.SendMessage(askMsg);
                }
                else if (m_CopySceneData.Id == (int)EBinaryDataId.GuDiCopyScene_27) // 再次盈利古玳
                {
                    string str = InitMopUpTxt();
                    // When bosses were reported, a confirm box shows the InitMopUpTxt cost text
                    // and ReMopUpByGuDi runs on OK. Otherwise the request goes straight out with
                    // MoneyAdd 0.
                    if (m_BossNum != 0)
                    {
                        MessageBoxLogic.OpenOKCancelBox(str, null, ReMopUpByGuDi);
                    }
                    else
                    {
                        CG_MopUpCopyScene_Ask askMsg = new CG_MopUpCopyScene_Ask();
                        askMsg.Type = 0x02;
                        askMsg.CopySceneId = m_CopySceneData.Id;
                        askMsg.MoneyAdd = m_BossNum;
                        NetworkSystem.Instance.SendMessage(askMsg);
                    }
                }
                else
                {
                    CG_MopUpCopyScene_Ask askMsg = new CG_MopUpCopyScene_Ask();
                    askMsg.Type = 0;
                    askMsg.CopySceneId = m_CopySceneData.Id;
                    askMsg.Level = m_nLevelLimit;
                    NetworkSystem.Instance.SendMessage(askMsg);
                }

                
                // The panel closes right after the request is sent, or after the GuDi confirm box
                // is opened.
                CloseBtnOnClick();
            }
            else
            {
                // 判断背包内是否有足够的物品用来扫荡
                if (!m_bCanMopUp)
                {
                    MessageTipManager.ShowTips(24012);
                }
                // 如果没有次数则打开购买次数的ui
                else if (!m_bCanJoin)
                {
                    // Without a VIP limit record, no count can be bought, so a tip is shown
                    // instead of the purchase UI.
                    if ((FB_VIPLimitProvider.Instance.GetDataById(m_CopySceneData.VIPLimitID) == null))
                    {
                        MessageTipManager.ShowTips(24034);
                        return;
                    }
                    UIManager.ShowUI(UIInfo.PromptBuyCountUI, delegate (bool bSync, object[] vParams)
                                                          {
                                                              // The callback fires once the purchase UI is shown,
                                                              // handing it the current copy scene record to
                                                              // initialise from.
                                                              CEventManager.Instance.FireEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                                                          });
                    CloseBtnOnClick();
                }
            }
        }
    }

    /// <summary>
    /// Splits m_BossNum into bosses covered by score and bosses paid in yuanbao. For example, a
    /// DailyGuDaiBossMax value of 1000 gives 1000/400=2 covered. With 5 bosses the text shows 800
    /// points plus 3*40=120. With 1 boss, only 400 points is shown.
    /// </summary>
    public string InitMopUpTxt()
    {
        int bossNum = m_BossNum;
        int scoreNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)(EMissionDataId.DailyGuDaiBossMax))) / ScoreCost;
        if (bossNum <= scoreNum)
        {
            scoreNum = bossNum;
            bossNum = 0;
        }
        else
        {
            bossNum -= scoreNum;
        }
        // The builder comes from MyStrBuilder and is recycled after the string is taken from it,
        // so it must not be used after Recycle.
        StringBuilder str = MyStrBuilder.Get();
        str.Append(StrDictionary.GetClientDictionaryString(24051, m_BossNum));
        if (scoreNum > 0)
        {
            str.Append("[5FFFB9]");
            str.Append(scoreNum * ScoreCost);
            str.Append(StrDictionary.GetClientDictionaryString(1662035));
        }
        if (bossNum > 0)
        {
            if (scoreNum > 0)
            {
                str.Append(StrDictionary.GetClientDictionaryString(1662036));
                str.Append("[5FFFB9]");
                str.Append(bossNum * BossConst);
                str.Append(StrDictionary.GetClientDictionaryString(1662037));
            }
            else
            {
                str.Append("[5FFFB9]");
                str.Append(bossNum * BossConst);
                str.Append(StrDictionary.GetClientDictionaryString(1662037));
            }
        }
        string ret = str.ToString();
        MyStrBuilder.Recycle(str);
        return ret;
    }

    /// <summary>
    /// Uses the same split as InitMopUpTxt and returns false when the player's yuanbao is below the
    /// paid part times BossConst. For example, 3 paid bosses need at least 120 yuanbao.
    /// </summary>
    public bool JugleMopUp()
    {
        int bossNum = m_BossNum;
        int yuanbaoNum = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        int scoreNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)(EMissionDataId.DailyGuDaiBossMax))) / ScoreCost;
        if (bossNum <= scoreNum)
        {
            bossNum = 0;
        }
        else
        {
            bossNum -= scoreNum;
        }
        if (yuanbaoNum < bossNum * BossConst)
        {
            return false;
        }
        return true;
    }

    public void ReMopUpByGuDi()
    {
        if (JugleMopUp())
        {
            CG_MopUpCopyScene_Ask askMsg = new CG_MopUpCopyScene_Ask();
            askMsg.Type = 0x02;
            askMsg.CopySceneId = m_CopySceneData.Id;
            // MoneyAdd carries the full m_BossNum, not only the part left after the score-covered
            // bosses.
            askMsg.MoneyAdd = m_BossNum;
            NetworkSystem.Instance.SendMessage(askMsg);
        }
        else // 元宝不足时提示
        {
            MessageTipManager.ShowTips(1662038);
        }
    }

    private void ClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);

        CloseBtnOnClick();
    }
    /// <summary>
    /// Plays the same sound as GoOnBtnClick but only closes the panel, without sending any request.
    /// </summary>
    private void ClickGoOnBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        CloseBtnOnClick();
    }

    public void CloseBtnOnClick()
    {
        UIManager.CloseUI(UIInfo.MopUpUI);
    }
    #endregion
}
