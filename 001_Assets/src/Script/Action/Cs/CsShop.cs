/*
 * Runs an exchange shop panel that lists rows of the FB_CopySceneShop table for the player's
 * MenPai group, and lets the player filter them by JieLvl or pin a recommended set. Awake binds
 * the UI from AttributeList. It then fills the list in recommended or full mode according to
 * PlayerDataPool.IsSLbossRecomm, registers the event listeners and builds the JieLvl drop-down.
 * Each list rebuild hides the grid's rows, takes one row per kept table entry from itemRoot01 and
 * lets shopInfo fill it. Selection state lives in nEquipJie and IsShowAll, which SelectEquipJie
 * and SelectShopInfoBtn change before choosing which rebuild to run.
 */
using System.Collections.Generic;
using Games.Item;
using Games.Item.Logic;
using Shark;
using UnityEngine;

/// <summary>
/// 商店
/// </summary>
public class CsShop : ComponentBase
{
    private UIGrid m_CopySceneShopGrid;
    private Transform m_CopySceneShopGridTr;
    private UIScrollView m_CopySceneShopScrollView;
    private GameObject m_CopySceneShopObj;
    /// <summary>
    /// 选择阶按钮
    /// </summary>
    private GameObject m_SelectJie;
    private GameObject m_arrow;
    /// <summary>
    /// 选择按钮
    /// </summary>
    private GameObject m_SelectTag;
    private GameObject m_SelectTrue;

    /// <summary>
    /// 滑动条
    /// </summary>
    private UIScrollView m_EquipJieList;
    private UIGrid m_EquipJieGrid;

    GameObject itemRoot01; // 物品缓存节点
    GameObject itemRoot02; // 物品缓存节点

    private UILabel m_SelectJieLabel;
    /// <summary>
    /// 拥有金钱数
    /// </summary>
    private UILabel m_MoneyNum;

    /// <summary>
    /// 最大阶数
    /// </summary>
    const int MaxJie = 12;
    /// <summary>
    /// 总的进度个数
    /// </summary>
    const int TotalCount = 3;

    UICommonTitle m_title = null;


    /// <summary>
    /// 接数
    /// </summary>
    int[] JieNum = new int[12] { 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, };
    /// <summary>
    /// Scroll limit for the shop list; InitShopInfo recomputes it from the grid before using it
    /// there.
    /// </summary>
    int MaxIndex = 1378;

    /// <summary>
    /// Jie[i] is the dictionary id of the label for JieNum[i], and Init pairs the two arrays by
    /// index, so both must keep the same length and order.
    /// </summary>
    int[] Jie = new int[] { 1667067, 1667068, 1667069, 1667070, 1667071, 1667072, 1667073, 1667074, 1667075, 1667076, 1667077, 1667078 }; //阶数

    /// <summary>
    /// True while the full list is shown and false while the recommended set is pinned;
    /// SelectShopInfoBtn branches on it and Awake clears it when starting in recommended mode.
    /// </summary>
    bool IsShowAll = true;

    //选择的阶
    int nEquipJie = -1;

    /// <summary>
    /// Reads the prefab's AttributeList by position, so m_lstGameObj, m_lstLabel and m_lstUIButton
    /// must stay in exactly this order or fields bind to the wrong objects. It must run before any
    /// other method, since all of them use the fields set here.
    /// </summary>
    private void InitInspector()
    {
        AttributeList param = transform.GetComponent<AttributeList>();
        List<GameObject> objs = param.m_lstGameObj;
        int index = 0;
        m_CopySceneShopGrid = objs[index++].GetComponent<UIGrid>();
        m_CopySceneShopGridTr = m_CopySceneShopGrid.transform;
        m_CopySceneShopScrollView = objs[index++].GetComponent<UIScrollView>();
        m_CopySceneShopObj = objs[index++];
        m_SelectJie = objs[index++];
        m_SelectTag = objs[index++];
        m_SelectTrue = objs[index++];
        m_EquipJieList = objs[index++].GetComponent<UIScrollView>();
        m_EquipJieGrid = objs[index++].GetComponent<UIGrid>();
        // The title component is added if missing and initialised with three money types for this
        // panel.
        m_title = CheckAndAddComp<UICommonTitle>(objs[index++]);
        m_title.Init((int)FunctionPanelID.CSSCOPE_UI, true, false, MONEYTYPE.CSSCOPE_BINDMONEY, MONEYTYPE.CSSCOPE_SCORE, MONEYTYPE.CSSCOPE_MONEY);
        m_arrow = objs[index++];

        index = 0;
        List<UILabel> listLabel = param.m_lstLabel;
        m_SelectJieLabel = listLabel[index++];
        m_MoneyNum = listLabel[index++];

        // The two cache nodes are created once and then reused: itemRoot01 backs the shop rows and
        // itemRoot02 the drop-down tags.
        if(itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if(itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }

        // Button 0 toggles the drop-down, button 1 closes it, and button 2 switches between the
        // recommended set and the full list.
        param.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickSelectJie));
        param.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCloseSelect));
        param.m_lstUIButton[2].onClick.Add(new EventDelegate(SelectShopInfoBtn));

    }

    /// <summary>
    /// Order matters here: InitInspector binds the fields used by every later step, and the list is
    /// filled before the listeners are registered and the drop-down is built.
    /// </summary>
    public override void Awake()
    {
        InitInspector();

        //金币数量
        int Money = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500061);
        m_MoneyNum.text = Money.ToString();

        //判断是否显示
        if (GameManager.gameManager.PlayerDataPool.IsSLbossRecomm)
        {
            //显示界面
            m_SelectTrue.SetActive(true);
            // The recommended mode is restored from PlayerDataPool, which SelectShopInfoBtn
            // writes, so the choice outlives this panel.
            ShowRecommendEquip();
            IsShowAll = false;
        }
        else
        {
            //初始化全部界面
            InitShopInfo();
        }

        m_title.closeCallBack = this.CloseBtn;

        // Called directly so the three listeners are registered and the money label is refreshed
        // during Awake.
        OnEnable();

        Init();
    }

    /// <summary>
    /// Registers handlers for exchange success, JieLvl selection and item selection; OnDisable
    /// removes the same three handlers, so both lists must change together.
    /// </summary>
    public override void OnEnable()
    {
        //监听
        CEventManager.Instance.RegisterEvent(EEventType.Event_CsShopEChange, this.UpdateShopInfo);
        CEventManager.Instance.RegisterEvent<int, string>(EEventType.Event_CopySceneShopJie, this.SelectEquipJie);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShopSelect, this.SelectItem);

        //金币数量
        int Money = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500061);
        m_MoneyNum.text = Money.ToString();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CsShopEChange, this.UpdateShopInfo);
        CEventManager.Instance.UnRegisterEvent<int, string>(EEventType.Event_CopySceneShopJie, this.SelectEquipJie);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShopSelect, this.SelectItem);
    }

    /// <summary>
    /// Scrolls the list to the first row whose JieLvl equals the last two digits of ItemId. It
    /// walks the grid's children in order and counts the rows before the match; with no match,
    /// count ends at the number of rows checked. Example: ItemId 1207 gives JieLvl 7, and if the
    /// match is the fourth child, count is 3 and the view moves 318 units.
    /// </summary>
    public void SelectItem(int ItemId)
    {
        int JieLvl = ItemId % 100;
        GameObject shopItemObj = null; shopInfo info;

        int count = 0;
        for (int i = 0; i < m_CopySceneShopGridTr.childCount; i++)
        {
            shopItemObj = m_CopySceneShopGridTr.GetChild(i).gameObject;
            info = CheckAndAddComp<shopInfo>(shopItemObj);
            if (info != null)
            {
                if (info.ShopInfo.JieLvl == JieLvl)
                {
                    break;
                }
                else
                {
                    count++;
                }
            }
        }

        // In NGUI a clipped panel scrolls by moving clip offset and local position by equal and
        // opposite amounts, here 106 units per counted row.
        m_CopySceneShopScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -106 * count);
        m_CopySceneShopScrollView.gameObject.transform.localPosition = new Vector3(0, 106 * count);
        m_CopySceneShopGrid.Reposition();
        m_CopySceneShopScrollView.ResetPosition();
    }


    /// <summary>
    /// Assigned as the title's close callback in Awake and does nothing itself.
    /// </summary>
    public void CloseBtn()
    {
    }

    /// <summary>
    /// 选择要兑换的阶
    /// </summary>
    public void SelectEquipJie(int nJie, string nTagName)
    {
        //阶
        nJie = nJie % 100;

        // Init gives the tags values from 200 upward, and the % 100 above maps 200 to 0, 201 to 1
        // and 205 to 5.
        nEquipJie = nJie;
        IsShowAll = true;

        //隐藏显示
        m_SelectTrue.SetActive(false);
        //兑换数据
        if (nJie != 0)
        {
            // Non-zero values are shifted down one, so 205 filters JieLvl 4, which is JieNum[0].
            // The value 201 becomes 0, which InitShopInfoSelectJie treats as no JieLvl filter.
            nEquipJie--;
            m_SelectJieLabel.text = nTagName;
            InitShopInfoSelectJie();
        }
        else
        {
            // Zero rebuilds the full list with InitShopInfo instead of the filtered list.
            nEquipJie = 0;
            m_SelectJieLabel.text = StrDictionary.GetClientDictionaryString(1671029);
            //初始化全部界面
            InitShopInfo();
        }

        // The drop-down is closed and the arrow reset on both branches.
        m_SelectJie.SetActive(false);
        m_arrow.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 点击打开选择界面
    /// </summary>
    public void OnClickSelectJie()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundID.UICommonClick, 1);

        // The arrow's Y scale is -1 while the drop-down is open and 1 while it is closed; every
        // place that opens or closes m_SelectJie keeps this pairing.
        if (m_SelectJie.activeSelf)
        {
            m_SelectJie.SetActive(false);
            m_arrow.transform.localScale = Vector3.one;
        }
        else
        {
            m_SelectJie.SetActive(true);
            m_arrow.transform.localScale = new Vector3(1, -1, 1);
        }
    }

    /// <summary>
    /// 选择结束
    /// </summary>
    public void OnCloseSelect()
    {
        m_SelectJie.SetActive(false);
        m_arrow.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// 初始化已选择的阶
    /// </summary>
    public void InitShopInfoSelectJie()
    {
        //先隐藏全部物体
        NGUITools.HideChildren(m_CopySceneShopGrid, itemRoot01);

        // 注册商店配表
        List<FB_CopySceneShop> ListData = FB_CopySceneShopProvider.Instance.ListData;

        // With a missing or empty table the rows stay hidden and the grid is left empty.
        if (ListData == null || ListData.Count <= 0)
        {
            return;
        }

        for(int i = 0; i < ListData.Count;i++)
        {
            FB_CopySceneShop data = ListData[i];
            FB_CommonItem awardItem = FB_CommonItemProvider.Instance.GetDataById(data.AwardItemId);
            if (awardItem == null)
                continue;

            //筛选符合相同阶和门派的物品
            if ((data.JieLvl == nEquipJie || nEquipJie <= 0) && GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 == awardItem.MenPaiRequire / 10)
            {
                // A row is kept when its JieLvl matches nEquipJie (or nEquipJie is 0 or below),
                // and the player's MenPai and the item's MenPaiRequire give the same integer tens,
                // e.g. 31 and 35 both give 3.
                GameObject shopItemObj = NGUITools.GetChild(m_CopySceneShopGrid.gameObject, itemRoot01, m_CopySceneShopObj);
                shopInfo info = CheckAndAddComp<shopInfo>(shopItemObj);
                info.InitItem(data);
            }
        }

        //重排
        m_CopySceneShopGrid.Reposition();
        //ScrollView归位
        m_CopySceneShopScrollView.ResetPosition();

    }

    /// <summary>
    /// 取消置顶套装
    /// </summary>
    public void NoShowRecommendEquip()
    {
        //还存选择
        if(nEquipJie > 0)
        {
            // A JieLvl filter that is still set is reapplied; otherwise the full list is rebuilt.
            InitShopInfoSelectJie();
            return;
        }

        //初始化全部界面
        InitShopInfo();
    }

    /// <summary>
    /// Toggles between the recommended set and the full list, and writes the choice to
    /// PlayerDataPool.IsSLbossRecomm so Awake can restore it.
    /// </summary>
    public void SelectShopInfoBtn()
    {
        //判断是否显示
        if (IsShowAll == true)
        {
            //显示界面
            m_SelectTrue.SetActive(true);
            m_SelectJieLabel.text = StrDictionary.GetClientDictionaryString(1671032);
            ShowRecommendEquip();
            GameManager.gameManager.PlayerDataPool.IsSLbossRecomm = true;
            IsShowAll = false;
        }
        else
        {
            m_SelectTrue.SetActive(false);
            // nEquipJie is cleared first, so NoShowRecommendEquip always falls through to
            // InitShopInfo from here.
            nEquipJie = 0;
            NoShowRecommendEquip();
            GameManager.gameManager.PlayerDataPool.IsSLbossRecomm = false;
            IsShowAll = true;
        }


        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundID.UICommonClick, 1);
    }

    /// <summary>
    /// 初始化下拉列表
    /// </summary>
    private void Init()
    {
        //隐藏物体
        NGUITools.HideChildren(m_EquipJieGrid, itemRoot02);

        //归0
        m_EquipJieList.ResetPosition();
        //显示那几阶
        for (int i = Jie.Length - 1; i >= 0; i--)
        {
            // Tags are added from the last Jie entry down to the first, then the 201 and 200 tags,
            // so the grid order is the reverse of the arrays followed by those two. Each JieLvl
            // tag gets JieNum[i] + 201, e.g. i = 0 gives 205 and i = 11 gives 216.
            GameObject jieTagObj = NGUITools.GetChild(m_EquipJieGrid.gameObject, itemRoot02, m_SelectTag);
            CopysceneShopTag copysceneShopTag = CheckAndAddComp<CopysceneShopTag>(jieTagObj);
            copysceneShopTag.Init(StrDictionary.GetClientDictionaryString(Jie[i]), (JieNum[i] + 202) - 1);
        }

        //其他
        GameObject otherTagObj = NGUITools.GetChild(m_EquipJieGrid.gameObject, itemRoot02, m_SelectTag);
        CopysceneShopTag copysceneShopTag1 = CheckAndAddComp<CopysceneShopTag>(otherTagObj);
        copysceneShopTag1.Init(StrDictionary.GetClientDictionaryString(1671029), 201);

        //全部
        GameObject allTagObj = NGUITools.GetChild(m_EquipJieGrid.gameObject, itemRoot02, m_SelectTag);
        CopysceneShopTag copysceneShopTag2 = CheckAndAddComp<CopysceneShopTag>(allTagObj);
        copysceneShopTag2.Init(StrDictionary.GetClientDictionaryString(1671030), 200);


        // Shifts the drop-down view by 450 units, with clip offset and position moved in opposite
        // directions as in NGUI scrolling.
        m_EquipJieList.GetComponent<UIPanel>().clipOffset = new Vector2(0, -450);
        m_EquipJieList.gameObject.transform.localPosition = new Vector3(78, 450);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitShopInfo()
    {
        //显示金币数量
        int Money = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500061);
        m_MoneyNum.text = Money.ToString();

        //先隐藏全部物体
        NGUITools.HideChildren(m_CopySceneShopGrid, itemRoot01);

        // 注册商店配表
        List<FB_CopySceneShop> ListData = FB_CopySceneShopProvider.Instance.ListData;

        if (ListData == null || ListData.Count <= 0 ) 
        {
            return;
        }

        // This local hides the MaxJie constant. It starts at -1, and GetRecommendMaxJie raises it
        // to the highest recommended JieLvl or leaves it at -1 when no row qualifies.
        int MaxJie = -1;
        int iShowIndex = 0;
        int MenPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;

        GetRecommendMaxJie(ref MaxJie);

        m_CopySceneShopScrollView.ResetPosition();
        for (int i = 0; i < ListData.Count; i++)
        {
            bool ShowBefore = true;
            FB_CopySceneShop data = ListData[i];
            FB_CommonItem awardItem = FB_CommonItemProvider.Instance.GetDataById(data.AwardItemId);
            if (awardItem == null)
                continue;

            // Rows outside the player's MenPai tens group are skipped entirely, so they are
            // neither shown nor counted.
            if (MenPai / 10 != awardItem.MenPaiRequire / 10)
                continue;

            // Rows above the recommended JieLvl never count toward iShowIndex; with MaxJie at -1,
            // that covers any JieLvl above -1.
            if (data.JieLvl > MaxJie)
                ShowBefore = false;

            // iShowIndex counts rows at or below MaxJie that are neither recommended nor an
            // upgrade by IsEquipTiSheng. Every row that passed the MenPai check is still added to
            // the grid.
            if ((IsRecommendEquip(MaxJie,data) && ShowBefore) || (IsEquipTiSheng(data) && ShowBefore))
            {
                ShowBefore = false;
            }
            else if (ShowBefore)
            {
                iShowIndex++;
            }


            GameObject shopItemObj = NGUITools.GetChild(m_CopySceneShopGrid.gameObject, itemRoot01, m_CopySceneShopObj);
            shopInfo info = CheckAndAddComp<shopInfo>(shopItemObj);
            info.InitItem(data);
        }
        // The scroll limit is the row count less four, times the cell height; e.g. 10 rows of
        // height 106 give 636.
        MaxIndex = (m_CopySceneShopGridTr.childCount - 4) * (int)m_CopySceneShopGrid.cellHeight;

        // The scroll is 106 units per counted row, capped at MaxIndex: 3 counted rows give 318,
        // while 8 give 848, which the 636 limit above caps.
        if (106 * iShowIndex >= MaxIndex)
        {
            m_CopySceneShopScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -MaxIndex);
            m_CopySceneShopScrollView.gameObject.transform.localPosition = new Vector3(0, MaxIndex);
        }
        else
        {
            m_CopySceneShopScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -106 * iShowIndex);
            m_CopySceneShopScrollView.gameObject.transform.localPosition = new Vector3(0, 106 * iShowIndex);
        }
        
        m_CopySceneShopGrid.Reposition();

    }

    /// <summary>
    /// Reports whether a shop row would beat the player's gear by combat value. For JieLvl 7 and
    /// above it returns true if any item in the equip pack with Component 1, 4, 5, 6 or 7 scores
    /// below the row's Score. Below 7 it compares only the item equipped in the row's own slot,
    /// found through FB_EquipAttr. An empty slot counts as 0, so any positive Score is an upgrade.
    /// Example: equipped 1200 against Score 1500 returns true.
    /// </summary>
    public bool IsEquipTiSheng(FB_CopySceneShop vShop)
    {
        FB_CommonItem eItem = FB_CommonItemProvider.Instance.GetDataById(vShop.AwardItemId);
        if (eItem == null)
            return false;

        if (vShop.JieLvl >= 7)
        {
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.EquipPack.GetList().Count; i++)
            {
                CItem eItem1 = GameManager.gameManager.PlayerDataPool.EquipPack.GetList()[i];
                if (eItem1.GetEquipAttrTab.Component == 1 || eItem1.GetEquipAttrTab.Component == 4
                    || eItem1.GetEquipAttrTab.Component == 5 || eItem1.GetEquipAttrTab.Component == 6
                    || eItem1.GetEquipAttrTab.Component == 7)
                {
                    if (eItem1.GetCombatValue() < vShop.Score)
                        return true;
                }
            }

            return false;
        }

        // 获取商城对应部位信息
        FB_EquipAttr eq = FB_EquipAttrProvider.Instance.GetDataById(vShop.AwardItemId);
        if (eq == null)
            return false;

        //获取商城部位
        int nShopId = eq.Component;
        CItem eItemData = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(nShopId);
        long nPackScore = 0;
        long nShopScore = vShop.Score;
        if (eItemData != null)
        {
            //获取背包评分
            nPackScore = eItemData.GetCombatValue();
        }

        if (nPackScore < nShopScore)
            return true;

        return false;



    }

    /// <summary>
    /// 兑换成功刷新界面
    /// </summary>
    public void UpdateShopInfo()
    {
        //刷新金钱数量
        int Money = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500061);
        m_MoneyNum.text = Money.ToString();

        // After an exchange every row rechecks its cost. OnEChangeSuccess can only grey a row, so
        // this refresh never re-enables one.
        int Num = m_CopySceneShopGrid.GetChildList().Count;
        for (int i = 0; i < Num; i++)
        {
            shopInfo shopInfo = CheckAndAddComp<shopInfo>(m_CopySceneShopGrid.GetChildList()[i].gameObject);
            shopInfo.OnEChangeSuccess();
        }
    }

    /// <summary>
    /// 获取推荐套装最大阶数
    /// </summary>
    public void GetRecommendMaxJie(ref int MaxJie)
    {
        // 注册商店配表
        List<FB_CopySceneShop> ListData = FB_CopySceneShopProvider.Instance.ListData;

        // MaxJie is only ever raised, so the caller's starting value (-1 in this file) is the
        // floor and comes back unchanged when no row qualifies.
        if (ListData == null || ListData.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < ListData.Count; i++)
        {
            FB_CopySceneShop data = ListData[i];
            FB_CommonItem awardItem = FB_CommonItemProvider.Instance.GetDataById((int)data.AwardItemId);
            if (awardItem == null)
                continue;

            //筛选符合相同阶和门派的物品
            int MyLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            int MyChangeId = GameManager.gameManager.PlayerDataPool.ChangeJobId;
            // A row qualifies when MenPaiRequire is positive, ChangeJobId is at least
            // MenPaiRequire and in the same tens group, and the player's level meets LevelLimit.
            // Example: ChangeJobId 23 accepts MenPaiRequire 21 but not 24 or 31.
            if (awardItem.MenPaiRequire > 0 && MyChangeId >= awardItem.MenPaiRequire && MyChangeId / 10 == awardItem.MenPaiRequire / 10 && MyLevel >= data.LevelLimit && data.JieLvl > MaxJie)
            {
                MaxJie = data.JieLvl;
            }
        }
    }

    /// <summary>
    /// 是否为推荐套装
    /// </summary>
    public bool IsRecommendEquip(int MaxJie,FB_CopySceneShop vData)
    {
        // Uses the same MenPai, ChangeJobId and level tests as GetRecommendMaxJie and also
        // requires JieLvl to equal MaxJie, so the two must change together or the pinned rows and
        // the computed maximum disagree.
        FB_CommonItem awardItem = FB_CommonItemProvider.Instance.GetDataById(vData.AwardItemId);
        if (awardItem == null)
            return false;

        int MyLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        int MyChangeId = GameManager.gameManager.PlayerDataPool.ChangeJobId;

        //筛选符合相同阶和门派的物品
        if (awardItem.MenPaiRequire <= 0 || MyChangeId < awardItem.MenPaiRequire || MyChangeId / 10 != awardItem.MenPaiRequire / 10 )
        {
            return false;
        }


        if (MyLevel < vData.LevelLimit)
            return false;

        if (vData.JieLvl != MaxJie)
            return false;

        return true;
    }

    
    /// <summary>
    /// 显示推荐套装
    /// </summary>
    public void ShowRecommendEquip()
    {
        //显示金币数量
        int Money = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500061);
        m_MoneyNum.text = Money.ToString();

        //先隐藏全部物体
        NGUITools.HideChildren(m_CopySceneShopGrid, itemRoot01);

        // 注册商店配表
        List<FB_CopySceneShop> ListData = FB_CopySceneShopProvider.Instance.ListData;

        if (ListData == null || ListData.Count <= 0)
        {
            return;
        }

        int MaxJie = -1;
        GetRecommendMaxJie(ref MaxJie);

        //显示 所有推荐套装
        if (MaxJie != -1)
        {
            // When MaxJie is still -1 this loop is skipped and the grid stays empty after the hide
            // above.
            for (int i = 0; i < ListData.Count; i++)
            {
                FB_CopySceneShop data = ListData[i];
                //筛选符合相同阶和门派的物品
                if (IsRecommendEquip(MaxJie, data))
                {
                    GameObject shopItemObj = NGUITools.GetChild(m_CopySceneShopGrid.gameObject, itemRoot01, m_CopySceneShopObj);
                    shopInfo info = CheckAndAddComp<shopInfo>(shopItemObj);
                    info.InitItem(data);
                }
            }
        }

        //重排
        m_CopySceneShopGrid.Reposition();
        //ScrollView归位
        m_CopySceneShopScrollView.ResetPosition();
    }
}
