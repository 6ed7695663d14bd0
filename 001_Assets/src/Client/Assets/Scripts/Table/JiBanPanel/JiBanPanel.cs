/*
 * Shows the player's JiBan entries filtered by a type picked from a dropdown, plus a combat-power
 * total built from every entry's current level attributes. Awake fills the references, then
 * OnEnable sets the power label, subscribes to the panel refresh event and selects a type.
 * Selecting a type parses the chosen child's name into selectType and rebuilds the wrapped scroll
 * list. That list is built in steps that must stay in step: InitShowListCount sizes m_ShowList,
 * InitShowList fills it, and CreateItemObj and OnGotoBack bind row objects to its ids. Level rows
 * are looked up as id * 100 + level - 1, the same scheme JiBanTableItem uses.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class JiBanPanel : ComponentBase
{
    /// <summary>
    /// 跳转后的绊页的索引，用于不同系统跳转到此panel的情况下，设置第一次加载时的身份信息。
    /// 为-1 则为不处理，正常情况下的默认值。
    /// 默认及普通（白）品质的绊为0；
    /// </summary>
    public static int JumpInSelectType = -1;
    /// <summary>
    /// When not -1 and the jumped-in type matches the entry's InitQuality, InitShowList puts this
    /// id first and keeps it out of the later passes; OnDisable resets it.
    /// </summary>
    public static int JumpInSelectId = -1;

    // 身份类型的类型品质
    private int selectType = -1;

    //总体战力、基础属性界面的属性数据list。
    private List<int> m_AllAtt = new List<int>();
    /// <summary>
    /// Parallel to m_AllAtt: entry k holds the summed value for attribute type m_AllAtt[k], and
    /// SaveAttrData rebuilds both lists together.
    /// </summary>
    private List<long> m_AllAttNum = new List<long>();

    /// <summary>
    /// Overwritten by InitShowListCount on each type selection; it sizes m_ShowList and bounds the
    /// indexes OnGotoBack accepts.
    /// </summary>
    private int MaxCount = 200;

    private GameObject m_jiBanTableItemPref;
    private UIGrid m_grid;
    private Transform m_gridTr;
    private UIScrollView m_scrollView;
    private UILabel m_combatPowerLabel;
    private CardGameData m_cardGameData;
    private UIScrollView m_TypeScrollView;
    private UIGrid m_TypeGrid;
    private Transform m_TypeGridTr;
    private GameObject m_Arrow;
    private GameObject m_SubTypePrefab;
    private GameObject m_BgIcon01;
    private UILabel m_AttLabel;
    private ItemWrapScrollViewContent WrapSVContent;
    private GameObject WrapSVContentObj; //按照策划策划需求命名设定
    private int TotalCount;

    /// <summary>
    /// Ids in display order; index i is the real index the wrap content passes to OnGotoBack.
    /// </summary>
    private int[] m_ShowList;
    /// <summary>
    /// InitCount is the number of row objects bound up front and handed to the wrap content;
    /// ItemSizeX and ItemSizeY are passed to it as the item size.
    /// </summary>
    private const int InitCount = 4;
    private const int ItemSizeX = 1152;
    private const int ItemSizeY = 245;

    /// <summary>
    /// SetAttributes runs before OnEnable because InitPanel and UpdateCombatLabel read the
    /// references it fills.
    /// </summary>
    public override void Awake()
    {
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        SetAttributes();
        OnEnable();
    }

    public override void OnEnable()
    {
        UpdateCombatLabel();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJiBanPanel, UpdateInfo);
        InitPanel();
    }

    /// <summary>
    /// panel close时会触发
    /// </summary>
    public override void OnDisable()
    {
        // Clearing the jump targets here means a later normal opening falls back to the first type
        // with no pinned entry.
        JumpInSelectType = -1;
        JumpInSelectId = -1;
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJiBanPanel, UpdateInfo);
    }

    public override void OnDestroy()
    {
        // Delegates to OnDisable so the refresh event subscription is removed when the panel is
        // destroyed.
        OnDisable();
    }

    /// <summary>
    /// 给static的prefbs 获取引用
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        // Indexes into the attribute list are positional: object 1 serves both as the grid and as
        // the wrap content host, and buttons 1 to 3 all toggle the type dropdown.
        m_jiBanTableItemPref = attrList.m_lstGameObj[0];
        m_grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_gridTr = m_grid.transform;
        m_scrollView = attrList.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_TypeScrollView = attrList.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_TypeGrid = attrList.m_lstGameObj[4].GetComponent<UIGrid>();
        m_TypeGridTr = m_TypeGrid.transform;
        m_Arrow = attrList.m_lstGameObj[5];
        m_BgIcon01 = attrList.m_lstGameObj[6];
        // 策划命名，所以一部分跟换card一样的代码    
        WrapSVContentObj = attrList.m_lstGameObj[1];
        m_combatPowerLabel = attrList.m_lstLabel[0];
        m_AttLabel = attrList.m_lstLabel[1];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OpenAllAttOnClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(TypeBtnClick));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(TypeBtnClick));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(TypeBtnClick));


        //选择身份模块的点击事件
        for (int i = 0; i < m_TypeGridTr.childCount; i++)
        {
            // Each type child's name must be an integer string, since SelectTypeBtnClick parses it
            // into selectType.
            UIEventListener.Get(m_TypeGridTr.GetChild(i).gameObject).onClick = SelectTypeBtnClick;
        }
    }

    /// <summary>
    /// 初始化panel
    /// </summary>
    private void InitPanel()
    {
        // Only positive jump types search by child name; if no child matches, the loop ends
        // without selecting anything and the list is not built. A value of 0 or -1 takes the first
        // child.
        if (JumpInSelectType > 0)
        {
            //跳转进来的，查找对应的身份
            for (int i = 0; i < m_TypeGridTr.childCount; i++)
            {
                //使用child的name获取下标
                if (m_TypeGridTr.GetChild(i).name == JumpInSelectType.ToString())
                {
                    this.SelectTypeBtnClick(m_TypeGridTr.GetChild(i).gameObject);
                    return;
                }
            }
        }
        else
        {
            this.SelectTypeBtnClick(m_TypeGridTr.GetChild(0).gameObject);
        }
    }

    private void InitLoopItemList()
    {
        // Runs on each type selection: it ensures the wrap component, recounts MaxCount for the
        // new type, reallocates m_ShowList at that size, and re-inits the wrap content with both
        // position callbacks bound to OnGotoBack before binding the first InitCount rows.
        WrapSVContent = this.CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj);
        // At least InitCount: 2 table rows give 4, 30 give 30.
        TotalCount = FB_JiBanBaseProvider.Instance.ListData.Count > InitCount ? FB_JiBanBaseProvider.Instance.ListData.Count : InitCount;
        MaxCount = InitShowListCount();
        m_ShowList = new int[ MaxCount ];
        WrapSVContent.Init(ItemSizeX, MaxCount, InitCount,
            new ItemWrapScrollViewContent.OnItemPosChange(OnGotoBack),
            new ItemWrapScrollViewContent.OnItemPosChange(OnGotoBack),
            ItemSizeY, false);
        CreateItemObj(InitCount);
    }

    /// <summary>
    /// 获取当前的显示数量
    /// </summary>
    /// <returns></returns>
    private int InitShowListCount()
    {
        // The two passes test opposite conditions on the same ids, so together they count each row
        // once: all rows for type 0, otherwise the rows whose InitQuality equals selectType. This
        // matches what InitShowList writes, so the array it sizes fits exactly.
        int showCount = 0;
        List<FB_JiBanBase> temJiBanTableList = FB_JiBanBaseProvider.Instance.ListData;
        if (selectType == 0)
        {
            for (int i = 0; i < temJiBanTableList.Count; i++)
            {
                //可升级或者可激活情况下xman表中的绊
                if (IsJiBanCanLevelUp(temJiBanTableList[i].ID))
                {
                    showCount++;
                }
            }
            //不可升级或者不可激活情况下xman表中的绊
            for (int i = 0; i < temJiBanTableList.Count; i++)
            {
                if (!IsJiBanCanLevelUp(temJiBanTableList[i].ID))
                {
                    showCount++;
                }
            }
        }
        else
        {
            for (int i = 0; i < temJiBanTableList.Count; i++)
            {
                if (temJiBanTableList[i].InitQuality == selectType)
                {
                    //可升级或者可激活情况下xman表中的绊
                    if (IsJiBanCanLevelUp(temJiBanTableList[i].ID))
                    {
                        showCount++;
                    }
                }
            }
            //不可升级或者不可激活情况下xman表中的绊
            for (int i = 0; i < temJiBanTableList.Count; i++)
            {
                if (temJiBanTableList[i].InitQuality == selectType)
                {
                    if (!IsJiBanCanLevelUp(temJiBanTableList[i].ID))
                    {
                        showCount++;
                    }
                }
            }
        }

        return showCount;
    }


    /// <summary>
    /// 排序和探索功能一样
    /// </summary>
    /// <returns></returns>
    private int InitShowList()
    {
        // Fills m_ShowList with entries that pass IsJiBanCanLevelUp first and the rest after, each
        // group in table order. For a non-zero type, a jump id with matching InitQuality goes to
        // index 0 and both later passes skip it, so it appears once; e.g. ids 5, 7, 9 with 9
        // jumped in and only 7 upgradable give 9, 7, 5. The jump id is not applied for type 0.
        int showCount = 0;
        List<FB_JiBanBase> temJiBanTableList = FB_JiBanBaseProvider.Instance.ListData;
        if (selectType == 0)
        {
            //可升级或者可激活情况下xman表中的绊
            for (int i = 0; i < temJiBanTableList.Count; i++)
            {
                if (IsJiBanCanLevelUp(temJiBanTableList[i].ID))
                {
                    m_ShowList[showCount] = temJiBanTableList[i].ID;
                    showCount++;
                }
            }

            //不可升级或者不可激活情况下xman表中的绊
            for (int i = 0; i < temJiBanTableList.Count; i++)
            {
                if (!IsJiBanCanLevelUp(temJiBanTableList[i].ID))
                {
                    m_ShowList[showCount] = temJiBanTableList[i].ID;
                    showCount++;
                }
            }
        }
        else
        {
            if (JumpInSelectId != -1)
            {
                for (int i = 0; i < temJiBanTableList.Count; i++)
                {
                    if (temJiBanTableList[i].InitQuality == selectType)
                    {
                        //可升级或者可激活情况下xman表中的绊(跳转id)
                        if (temJiBanTableList[i].ID == JumpInSelectId)
                        {
                            m_ShowList[showCount] = temJiBanTableList[i].ID;
                            showCount++;
                        }
                    }
                }
            }


            //可升级或者可激活情况下xman表中的绊
            for (int i = 0; i < temJiBanTableList.Count; i++)
            {
                if (temJiBanTableList[i].InitQuality == selectType)
                {
                    //可升级或者可激活情况下xman表中的绊
                    if (IsJiBanCanLevelUp(temJiBanTableList[i].ID) && temJiBanTableList[i].ID != JumpInSelectId)
                    {
                        m_ShowList[showCount] = temJiBanTableList[i].ID;
                        showCount++;
                    }

                }
            }

            //不可升级或者不可激活情况下xman表中的绊
            for (int i = 0; i < temJiBanTableList.Count; i++)
            {
                if (temJiBanTableList[i].InitQuality == selectType)
                {
                    //不可升级或者不可激活情况下xman表中的绊
                    if (!IsJiBanCanLevelUp(temJiBanTableList[i].ID) && temJiBanTableList[i].ID != JumpInSelectId)
                    {
                        m_ShowList[showCount] = temJiBanTableList[i].ID;
                        showCount++;
                    }
                }
            }
        }
        return showCount;
    }

    /// <summary>
    /// Binds the first nCount rows: existing grid children are reused in order, missing ones are
    /// created from the prefab, and slots past the list length are hidden. Each bound object is
    /// renamed to its id, then the wrap content recalculates its children and the grid and scroll
    /// view are reset.
    /// </summary>
    private void CreateItemObj(int nCount)
    {
        int showCount = InitShowList();
        for (int i = 0; i < nCount; i++)
        {
            if (i < showCount)
            {
                GameObject go;
                if (i < m_gridTr.childCount)
                {
                    go = m_gridTr.GetChild(i).gameObject;
                }
                else
                {
                    go = NGUITools.AddChild(m_grid.gameObject, m_jiBanTableItemPref);
                }
                this.CheckAndAddComp<JiBanTableItem>(go).Init(m_ShowList[i]);
                go.name = m_ShowList[i].ToString();
                go.SetActive(true);
            }
            else
            {
                if (i < m_gridTr.childCount)
                {
                    GameObject go = m_gridTr.GetChild(i).gameObject;
                    if (go != null)
                        go.SetActive(false);
                }
                else
                {
                    GameObject go = null;
                    if (m_gridTr.childCount >= InitCount)
                    {
                        go = m_gridTr.GetChild(i % InitCount).gameObject;
                    }
                    if (go != null)
                        go.SetActive(false);
                }
            }
        }


        WrapSVContent.CalChildForCard(WrapSVContent.transform);
        m_grid.Reposition();
        m_scrollView.ResetPosition();
    }

    /// <summary>
    /// 实现循环滑动
    /// </summary>
    /// <param name="nRealIndex"></param>
    /// <param name="go"></param>
    private void OnGotoBack(int nRealIndex, GameObject go)
    {
        // The wrap content calls this in both directions with the list index a pooled object now
        // represents; indexes outside 0 to MaxCount - 1 return here, so surplus objects are not
        // rebound.
        if (nRealIndex < 0 || nRealIndex >= MaxCount)
        {
            return;
        }
        if (!go.activeSelf)
        {
            go.SetActive(true);
        }

        go.name = m_ShowList[nRealIndex].ToString();
        this.ResetJiBanItem(go.transform, m_ShowList[nRealIndex]);
    }

    private void ResetJiBanItem(Transform trans, int id)
    {
        this.CheckAndAddComp<JiBanTableItem>(trans.gameObject).Init(id);
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdateInfo()
    {
        //是否可升级的红点信息
        SetTabRedPoint(IsCanLevelUp());
        // Refreshes the tab red point and the power total only; the row list is not rebuilt here,
        // and rows refresh through the events JiBanTableItem listens to.
        UpdateCombatLabel();
    }

    private void UpdateCombatLabel()
    {
        // Each attribute's summed value times its power ratio is truncated to int before adding:
        // 150 at ratio 2.5 adds 375, and 3 at 0.5 adds 1. Attribute types with no power row add
        // nothing.
        SaveAttrData();
        int total = 0;
        for (int i = 0; i < m_AllAtt.Count; i++)
        {
            FB_AttrPowerBase attrPowerData = FB_AttrPowerBaseProvider.Instance.GetDataById(m_AllAtt[i] );
            if (attrPowerData != null)
            {
                total += (int)(m_AllAttNum[i] * attrPowerData.Ratio);
            }
        }

        m_combatPowerLabel.text = total.ToString();
    }


    private void SaveAttrData()
    {
        // Rebuilt from scratch on each call, so repeated calls do not double count. Only entries
        // above level 0 contribute, reading row id * 100 + level - 1, so entry 12 at level 3 reads
        // 1202. A missing row is logged and that entry skipped; values of a repeated attribute
        // type are summed into the first slot holding that type.
        m_AllAtt = new List<int>();
        m_AllAttNum = new List<long>();
        int jiBanlevel = 0;
        int jiBanAttrid = 0;
        FB_JiBanAttrLevelUp temTable;
        List<FB_JiBanBase> temJiBanBaseList = FB_JiBanBaseProvider.Instance.ListData;
        for (int i = 0; i < temJiBanBaseList.Count; i++)
        {
            jiBanlevel = m_cardGameData.GetJiBanLevel(temJiBanBaseList[i].ID);
            if (jiBanlevel > 0)
            {
                jiBanAttrid = temJiBanBaseList[i].ID * 100 + jiBanlevel - 1;
                temTable = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(jiBanAttrid);
                if (temTable == null)
                {
                    LogModule.ErrorLog("JiBanAttrLevelUp表漏配，id: " + jiBanAttrid.ToString());
                    continue;
                }
                for (int j = 0; j < temTable.AttrTypeListLength; j++)
                {
                    if (m_AllAtt.Contains(temTable.GetAttrTypeList(j)))
                    {
                        for (int k = 0; k < m_AllAtt.Count; k++)
                        {
                            if (m_AllAtt[k] == temTable.GetAttrTypeList(j))
                            {
                                m_AllAttNum[k] += temTable.GetAttrValueList(j);
                                break;
                            }
                        }
                    }
                    else
                    {
                        m_AllAtt.Add(temTable.GetAttrTypeList(j));
                        m_AllAttNum.Add(temTable.GetAttrValueList(j));
                    }
                }
            }
        }
    }

    /// <summary>
    /// 是否可激活
    /// </summary>
    /// <returns></returns>
    private bool IsCanLevelUp()
    {
        //所有绊
        List<FB_JiBanBase> temJiBanBaseList = FB_JiBanBaseProvider.Instance.ListData;
        //绊列表种类
        for (int i = 0; i < temJiBanBaseList.Count; i++)
        {
            // Returns true as soon as any entry can be activated or upgraded. At level 0 the card
            // threshold is 0; otherwise it is the next row's Quality. The next row must carry the
            // same JiBanID, so the last level of one entry does not run into the next entry's
            // rows.
            int CurLevel = m_cardGameData.GetJiBanLevel(temJiBanBaseList[i].ID);//当前绊等级
            int JiBanLevelId =  temJiBanBaseList[i].ID * 100 + CurLevel;//当前绊表id

            // Levels 0 and 1 both read row id * 100 and look ahead to id * 100 + 1: entry 12 at
            // either level reads 1200 and 1201.
            if (CurLevel > 0)
            {
                JiBanLevelId--;
            }
            FB_JiBanAttrLevelUp temTable = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId);
            if (temTable != null)
            {
                FB_JiBanAttrLevelUp nextTemTable = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId + 1);
                if (nextTemTable != null && nextTemTable.JiBanID == temTable.JiBanID)
                {
                    int qualityLv = nextTemTable.Quality;
                    if (CurLevel == 0)
                    {
                        qualityLv = 0;
                    }
                    for (int j = 0; j
                        < temJiBanBaseList[i].CardIDListLength; j++)
                    {
                        //某张卡当前最新奖项和下一个星级缺少的卡牌
                        if (temJiBanBaseList[i].GetCardIDList(j) > 0)
                        {
                            // A card passes when its level minus one reaches the threshold, so
                            // threshold 2 needs card level 3 or more; the first failing card stops
                            // this entry's check.
                            if (m_cardGameData.GetCardLevel(temJiBanBaseList[i].GetCardIDList(j)) - 1 < qualityLv)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // A non-positive card id in a slot reached so far ends the whole
                            // search with true.
                            return true;
                        }
                        // Reaching the last slot with every card passing means this entry is
                        // eligible.
                        if (j == temJiBanBaseList[i].CardIDListLength - 1)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    private void SetTabRedPoint(bool isShow)
    {
        // Fires with the fixed first argument 1 and the eligibility flag.
        CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_ShowRedPointForCardPanel, 1, isShow);
    }


    public bool IsJiBanCanLevelUp(int jiBanId)
    {
        // Single-entry form of the check above, used to order the list. It returns false for an
        // unknown id, a missing current or next row, or a next row of another JiBanID.
        // Non-positive card ids are skipped rather than ending the check.
        FB_JiBanBase jiBanData = FB_JiBanBaseProvider.Instance.GetDataById(jiBanId);
        if (jiBanData == null)
        {
            return false;
        }

        int CurLevel = m_cardGameData.GetJiBanLevel(jiBanData.ID);//当前绊等级
        int JiBanLevelId = jiBanData.ID * 100 + CurLevel;//当前绊表id
        if (CurLevel > 0)
        {
            JiBanLevelId--;
        }
        FB_JiBanAttrLevelUp temTable = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId);
        if (temTable == null)
        {
            return false;
        }
        FB_JiBanAttrLevelUp nextTemTable = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId + 1);
        if (nextTemTable == null)
        {
            return false;
        }
        if (nextTemTable.JiBanID != temTable.JiBanID)
        {
            return false;
        }

        int qualityLv = nextTemTable.Quality;
        if (CurLevel == 0)
        {
            qualityLv = 0;
        }

        for (int j = 0; j < jiBanData.CardIDListLength; j++)
        {
            //某张卡当前最新奖项和下一个星级缺少的卡牌
            if (jiBanData.GetCardIDList(j) > 0 && m_cardGameData.GetCardLevel(jiBanData.GetCardIDList(j)) - 1 < qualityLv)
            {
                return false;
            }
        }
        return true;
    }

    public void OpenAllAttOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);//敲击铃铛的声音
        InitAllAtt();
    }

    public void InitAllAtt()
    {
        // Recomputes the totals so the tip reflects current levels; with no entry above level 0
        // the list is empty and a message tip is shown instead.
        SaveAttrData();
        if (m_AllAtt.Count < 1)
        {
            MessageTipManager.ShowTips(2011529);
            return;
        }

        string TipTitle = StrDictionary.GetClientDictionaryString(2011509);
        // The types and values go in as parallel lists, shown at a fixed position.
        Singleton<TipsManager>.Instance.ShowAttrTips(new Vector3(-385f, -130f, 0f), m_AllAtt, m_AllAttNum, TipTitle);
    }

    //点击打开或者关闭下拉框里的选择身份
    private void TypeBtnClick()
    {
        // Flips on the dropdown's current active state, so each of the three buttons both opens
        // and closes it.
        ChangeBtnState(!m_TypeScrollView.gameObject.activeSelf);
    }

    // 选择身份类型
    public void SelectTypeBtnClick(GameObject go)
    {
        // When the name is not a number, int.TryParse leaves selectType at 0 and nothing else
        // happens; a numeric name updates the label, closes the dropdown and rebuilds the list.
        if (int.TryParse(go.name, out selectType))
        {
            UIManager.SetLabel(m_AttLabel, go.GetComponentInChildren<UILabel>().text);
            ChangeBtnState(false);
            InitLoopItemList();
        }
    }

    private void ChangeBtnState(bool isShow)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);//敲击铃铛的声音
        // The background and the dropdown are shown together; the arrow turns 180 degrees while
        // open and resets when closed.
        m_BgIcon01.gameObject.SetActive(isShow);
        m_TypeScrollView.gameObject.SetActive(isShow);
        m_Arrow.transform.localRotation = isShow ? Quaternion.Euler(0, 0, 180) : Quaternion.Euler(Vector3.zero);

    }

}
