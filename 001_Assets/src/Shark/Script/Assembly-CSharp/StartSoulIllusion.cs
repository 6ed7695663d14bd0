/*
 * Drives a star-soul illusion panel. It lists the star-soul table rows whose MenPai matches the
 * player's, comparing both after integer division by 10, and tracks the picked row in NowSelectId.
 * For that row it shows a rendered fake model, an effect, its attributes, a power total, and
 * either lock requirements or equip buttons. Awake binds controls from the AttributeList by fixed
 * index, seeds NowSelectId from the player's equipped id, builds the list, then calls RefreshPanel
 * and OnEnable. Selection changes arrive through Event_UpdataStarSoulHuanHua into
 * SetSelectStarSoul, and data updates arrive through Event_UpdataStarSoulPanel into RefreshPanel,
 * which re-derives the widgets from NowSelectId and the player data pool.
 */
using System.Collections.Generic;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Shark;
using UnityEngine;


public class StartSoulIllusion : ComponentBase
{
    //------------------------------ properties --------------------------------

    UIItemCtrl                  m_ExpItem;
    UIScrollView                m_ItemList;
    UIGrid                      m_ItemGrid;
    /// <summary>
    /// Created once with the component and reused: UpdateFakeObj reinitialises it for each
    /// selection, OnEnable and OnDisable show and hide it, and OnDestroy hides it with true.
    /// </summary>
    FakeObject                  FakeObj = new FakeObject();

    /// <summary>
    /// Id of the star soul being shown; -1 until Awake copies the equipped id. Every panel method
    /// looks up table data by this id, and most of them skip their widgets when no row matches.
    /// </summary>
    int                         NowSelectId = -1;                        
    GameObject                  m_Icon;                                             //每个星魂item

    /// <summary>
    /// Pool root passed to NGUITools.HideChildren and GetChild when the list is rebuilt; created
    /// lazily in InitInspector.
    /// </summary>
    GameObject                  itemRoot01;                                         //item预设

    // 界面控件
    GameObject                  m_Lock1;                                   //专职Lock
    GameObject                  m_Lock2;                                  //专精Lock
    GameObject                  m_Lock3;                                  //升级Lock
    GameObject                  m_LockPanel;                                        //Lock界面
    GameObject                  m_EquipBtn;
    GameObject                  m_YiEquipBtn;
    GameObject                  m_CombatEffectRoot;
                                
    /// <summary>
    /// Mutually exclusive markers for a locked star soul, set by InitLevelUpItem from the result of
    /// JugleCanAct.
    /// </summary>
    GameObject                  m_CanLock;
    GameObject                  m_NoCanLock;
    GameObject                  m_Eff;
    /// <summary>
    /// Path of the effect currently created under m_Eff, also used as its group name. A new effect
    /// is created only when the selection's path differs, and the old group is removed first.
    /// </summary>
    string                      effectName = "";

    UILabel                     m_Dic1;
    UILabel                     m_Dic2;
    /// <summary>
    /// Three slots each, allocated in InitInspector; InitAttPanel indexes them by attribute
    /// position.
    /// </summary>
    UILabel[]                   m_CurAttItem;
    UILabel[]                   m_AttName;
    UILabel                     m_AttrPowerByLevel;

    UITexture                   FakeTexture;                               //假角色
    UISprite                    m_ModleName;                               //星魂名字

    const int ExpItemId = 103053000;

    #region MonoBehivour

    /// <summary>
    /// Registers both panel events, shows the model, rebuilds the lock or equip area and the red
    /// dots, and reruns SetBattle and SetAct on every list entry. Awake also calls this directly at
    /// the end of setup. OnDisable must unregister the same two handlers.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataStarSoulPanel, RefreshPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdataStarSoulHuanHua, SetSelectStarSoul);

        if (null != FakeObj)
        {
            FakeObj.ShowFakeObj();
        }

        InitLevelUpItem();
        SetRedStarSoul();
        for (int i = 0; i < m_ItemGrid.GetChildList().Count; i++)          //加载item
        {
            this.CheckAndAddComp<IllusionItem>(m_ItemGrid.GetChildList()[i].gameObject).SetBattle();
            this.CheckAndAddComp<IllusionItem>(m_ItemGrid.GetChildList()[i].gameObject).SetAct();
        }
    }

    /// <summary>
    /// Hides the model with false here; OnDestroy passes true after calling this.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataStarSoulPanel, RefreshPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdataStarSoulHuanHua, SetSelectStarSoul);

        if (null != FakeObj)
        {
            FakeObj.HideFakeObj(false);
        }

    }

    public override void OnDestroy()
    {
        // Calls OnDisable first so both event handlers are removed before the final hide.
        OnDisable();

        if (null != FakeObj)
        {
            FakeObj.HideFakeObj(true);
        }
    }
    #endregion

    #region Private

    public int GetStarSoulLevel()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunLvl;
    }

    /// <summary>
    /// Reinitialises the shared fake object with the given model id as the main-player type, with
    /// every other numeric option set to -1. It then points FakeTexture at the render target of the
    /// active scene's fake-object camera. The id can be -1 when the selection has no table row.
    /// </summary>
    void UpdateFakeObj(int nId)
    {
        FakeObj.initFakeObject(nId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow,null);
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
    }    

    public int GetSelectId()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunSelectId;
    }

    //获得星魂经验
    public int GetStarSoulExp()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunExp;
    }

    //初始化组件
    void InitInspector()
    {
        // Binds controls by fixed positions in the AttributeList: 14 GameObjects, 9 labels, 3
        // buttons, one texture and one sprite. Reordering those lists in the prefab shifts every
        // binding. Awake runs this first because everything else reads these fields.
        AttributeList comp = GetAttrList();
        List<GameObject> gos = comp.m_lstGameObj;

        m_CurAttItem = new UILabel[3];
        m_AttName = new UILabel[3];
        m_ExpItem = this.CheckAndAddComp<UIItemCtrl>(gos[0]);
        m_ItemList = gos[1].GetComponent<UIScrollView>();
        m_ItemGrid = gos[2].GetComponent<UIGrid>();
        m_Icon = gos[3];
        m_Lock1 = gos[4];
        m_Lock2 = gos[5];
        m_Lock3 = gos[6];
        m_LockPanel = gos[7];
        m_EquipBtn = gos[8];
        m_YiEquipBtn = gos[9];
        m_CanLock = gos[10];
        m_NoCanLock = gos[11];
        m_CombatEffectRoot = gos[12];
        m_Eff = gos[13];

        //Label
        List<UILabel> lsts = comp.m_lstLabel;
        m_Dic1 = lsts[0];
        m_Dic2 = lsts[1];
        m_CurAttItem[0] = lsts[2];
        m_CurAttItem[1] = lsts[3];
        m_CurAttItem[2] = lsts[4];
        m_AttName[0] = lsts[5];
        m_AttName[1] = lsts[6];
        m_AttName[2] = lsts[7];
        m_AttrPowerByLevel = lsts[8];

        //事件
        List<UIButton> btns = comp.m_lstUIButton;
        btns[0].onClick.Add(new EventDelegate(OnClickItemCultivate));
        btns[1].onClick.Add(new EventDelegate(OnClickChangeUnit));
        btns[2].onClick.Add(new EventDelegate(OnClickZhuanJing));

        //假角色
        FakeTexture = comp.m_lstTexture[0];
        List<UISprite> sts = comp.m_lstSprite;
        m_ModleName = sts[0];

        // The pool node is made only once, so later calls keep the same root.
        if(null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    int GetShowFakeObjId()
    {
        // Returns the FakeObjId of the selected row, or -1 when NowSelectId has no row.
        int ShowId = NowSelectId;
        FB_XingHunUnitBase xingHunBase = FB_XingHunUnitBaseProvider.Instance.GetDataById(ShowId);
        if (xingHunBase != null)
        {
            return xingHunBase.FakeObjId;
        }
        
        return -1;
    }

    /// <summary>
    /// Sums Ratio times value over the selection's attributes, skipping ids with no power row and
    /// values that are not positive, and truncating each term to int. For example, ratios 1.5 and 2
    /// with values 10 and 3 give 15 + 6 = 21. The label is left untouched when the selection has no
    /// row.
    /// </summary>
    public void InitPowerByLevel()
    {
        FB_XingHunUnitBase StarSoulData = FB_XingHunUnitBaseProvider.Instance.GetDataById(NowSelectId);
        if (StarSoulData != null)
        {
            int power = 0;
            for(int i = 0;i < StarSoulData.AttrIdListLength; i++)
            {
                FB_AttrPowerBase AttrPowerData = FB_AttrPowerBaseProvider.Instance.GetDataById(StarSoulData.GetAttrIdList(i));
                if(AttrPowerData != null && StarSoulData.GetAttrValueList(i) > 0)
                {
                    power += (int)(AttrPowerData.Ratio * StarSoulData.GetAttrValueList(i)); 
                }
            }
            m_AttrPowerByLevel.text = power.ToString();
        }
    }

    /// <summary>
    /// Chooses between the lock view and the equip view. A star soul the player has not activated
    /// gets the lock panel, one requirement block per unlock type, and a can or cannot marker from
    /// JugleCanAct. An activated one hides the lock panel and shows the equipped marker when it is
    /// the player's selected id, and otherwise the equip button.
    /// </summary>
    public void InitLevelUpItem()
    {
        FB_XingHunUnitBase StarSoulData = FB_XingHunUnitBaseProvider.Instance.GetDataById(NowSelectId);

        if (!GameManager.gameManager.PlayerDataPool.XingHunData.IsActivityStarSoul(NowSelectId))           //没有激活
        {
            m_LockPanel.SetActive(true);
            m_EquipBtn.SetActive(false);
            m_YiEquipBtn.SetActive(false);

            if (StarSoulData != null)                                                                      
            {
                // All three blocks are hidden first, so only the types listed for this star soul
                // reappear.
                m_Lock1.SetActive(false);
                m_Lock2.SetActive(false);
                m_Lock3.SetActive(false);                                                                    //三种解锁显示

                for (int i = 0;i<StarSoulData.UnLockTypeListLength;i++)
                {
                    if(StarSoulData.GetUnLockTypeList(i) == (int)EXingHunUnLockType.Item)
                    {
                        // The item requirement reads the item id from param 0 and the needed count
                        // from param 1 whatever its position i, as JugleCanAct does.
                        InitItemLock(StarSoulData.GetUnLockParamList(0), StarSoulData.GetUnLockParamList(1));           //物品unlock
                    }
                    else if (StarSoulData.GetUnLockTypeList(i) == (int)EXingHunUnLockType.ZhuanJing)
                    {
                        InitZhuanJingLock(StarSoulData.GetUnLockParamList(i));
                    }
                    else if (StarSoulData.GetUnLockTypeList(i) == (int)EXingHunUnLockType.SoulLevel)
                    {
                        InitLevelUpLock(StarSoulData.GetUnLockParamList(i));
                    }
                    else if (StarSoulData.GetUnLockTypeList(i) == (int)EXingHunUnLockType.ZhuanZhi)
                    {
                        InitZhuanZhiLock();
                    }
                }


                if (JugleCanAct(NowSelectId))                  //满足解锁条件
                {
                    m_CanLock.SetActive(true);
                    m_NoCanLock.SetActive(false);
                }
                else
                {
                    m_CanLock.SetActive(false);
                    m_NoCanLock.SetActive(true);
                }
            }         
        }                                              
        else                            //已激活
        {
            m_LockPanel.SetActive(false);
            // Both buttons are cleared before exactly one of them is turned back on below.
            m_EquipBtn.SetActive(false);
            m_YiEquipBtn.SetActive(false);

            if (GetSelectId() == NowSelectId)          //穿戴着
            {
                m_YiEquipBtn.SetActive(true);
                m_EquipBtn.SetActive(false);
            }
            else
            {
                m_YiEquipBtn.SetActive(false);
                m_EquipBtn.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows m_Lock3 and fills m_ExpItem with the required item and the player's count, creating a
    /// CItem only when the slot has none. CleanUp clears the reused item before ItemId and
    /// ItemCount are written.
    /// </summary>
    public void InitItemLock(int ItemId,int NeedCount)
    {
        m_Lock3.SetActive(true);
        int ItemDataId = ItemId;
        int Count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemDataId);

        CItem item = m_ExpItem.Item;

        if (item == null)
        {
            item = new CItem();
        }

        item.CleanUp();
        item.ItemId = ItemDataId;
        item.ItemCount = Count;

        m_ExpItem.SetNeedCount(NeedCount);
        m_ExpItem.ChangeItem(item);
    }

    public void InitZhuanJingLock(int ZhuanJingId)
    {
        // Text 4318 is formatted with the ZhuanJing name: red when the player lacks that unit,
        // green when it exists. m_Lock2 is shown even when the id has no row.
        FB_XingHunZhuanJingBase ZhuanJingData = FB_XingHunZhuanJingBaseProvider.Instance.GetDataById(ZhuanJingId);
        if(ZhuanJingData != null)
        {
            string name = ZhuanJingData.Name;
            if (GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingUnit(ZhuanJingId) == null)
                m_Dic2.text = "[ff0a0aff]" + StrDictionary.GetClientDictionaryString(4318, name);
            else
                m_Dic2.text = "[00c200ff]" + StrDictionary.GetClientDictionaryString(4318, name);
        }

        m_Lock2.SetActive(true);
    }

    public void InitZhuanZhiLock()
    {
        // Writes into the same m_Dic1 and m_Lock1 that InitLevelUpLock uses, so when both types
        // are listed, whichever comes later in the unlock list sets the text.
        m_Dic1.text = StrDictionary.GetClientDictionaryString(8825);
        m_Lock1.SetActive(true);
    }

    public void InitLevelUpLock(int Level)
    {
        // The param is used both as the level-up row id and as the required star-soul level. Text
        // 4317 shows the row's Step and SubLevel, red while GetStarSoulLevel is below it and green
        // otherwise. The method returns before showing m_Lock1 when the selection has no row, but
        // still shows it when only the level row is missing.
        FB_XingHunLevelUp starSoulLevelData =  FB_XingHunLevelUpProvider.Instance.GetDataById(Level);
        if (starSoulLevelData != null)
        {
            int SubLv = starSoulLevelData.SubLevel;
            int star = starSoulLevelData.Step;
            int NeedLevel = Level;
            if (null == FB_XingHunUnitBaseProvider.Instance.GetDataById(NowSelectId))
                return;
            if (GetStarSoulLevel() < NeedLevel)
                m_Dic1.text = "[ff0a0aff]" + StrDictionary.GetClientDictionaryString(4317, star, SubLv);
            else
                m_Dic1.text = "[00c200ff]" + StrDictionary.GetClientDictionaryString(4317, star, SubLv);
        }          
       
         m_Lock1.SetActive(true);
    }

    public void InitAttPanel()
    {
        // For each attribute position of the selection, the value label is hidden for id -1;
        // otherwise the name is set and the value is prefixed [a9a9a9] when not activated or
        // [399FF6FF] when activated. Positions past the table's length keep their earlier state.
        Shark.FB_XingHunUnitBase StarSoulLevelData = FB_XingHunUnitBaseProvider.Instance.GetDataById(NowSelectId);
        if (StarSoulLevelData == null)
        {
            return;
        }

        for (int i = 0; i < StarSoulLevelData.AttrIdListLength; i++)
        {
            if (StarSoulLevelData.GetAttrIdList(i) == -1)
            {
                m_CurAttItem[i].gameObject.SetActive(false);
            }
            else
            {
                m_CurAttItem[i].gameObject.SetActive(true);
                string attrValue = UIManager.GetAttrNameById(StarSoulLevelData.GetAttrIdList(i));
                m_AttName[i].text = attrValue;
                UITool.AdjustLabelXSpace(m_AttName[i], ":");

                XingHunData data = GameManager.gameManager.PlayerDataPool.XingHunData;
                // The pooled builder goes back through Recycle right after ToString, so it must
                // not be used after that.
                System.Text.StringBuilder valueBuilder = MyStrBuilder.Get();
                if (!data.IsActivityStarSoul(NowSelectId))
                {
                    valueBuilder.Append("[a9a9a9]");
                }
                else
                {
                    valueBuilder.Append("[399FF6FF]");
                }
                valueBuilder.Append(UIManager.GetAttrValueTxt(StarSoulLevelData.GetAttrValueList(i), (EPropertyType)StarSoulLevelData.GetAttrIdList(i), 0));
                string attrNowValue = valueBuilder.ToString();
                MyStrBuilder.Recycle(valueBuilder);
                m_CurAttItem[i].text = attrNowValue;
            }
        }
    }

    public bool JugleCanAct(int nId)
    {
        // Returns false when the player's MenPai/10 differs from the star soul's; for example, 23
        // and 27 both give 2 and pass. Otherwise it checks each non-negative unlock type in order
        // and stops at the first unmet one: soul level below the param, a missing ZhuanJing unit,
        // or fewer backpack items of id param 0 than param 1. ZhuanZhi and any other type add no
        // condition here.
        FB_XingHunUnitBase xingHunUnitBase = FB_XingHunUnitBaseProvider.Instance.GetDataById(nId);

        if (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 != xingHunUnitBase.MenPai / 10)
            return false;

        if (xingHunUnitBase != null)
        {
            bool can = true;
            for (int i = 0; i < xingHunUnitBase.UnLockTypeListLength; i++)                //判断数据
            {
                int nType = xingHunUnitBase.GetUnLockTypeList(i);
                if (nType >= 0)
                {
                    switch (nType)
                    {
                        case (int)EXingHunUnLockType.SoulLevel:
                            {
                                if (GetStarSoulLevel() < xingHunUnitBase.GetUnLockParamList(i))
                                    can = false;
                                break;
                            }
                        case (int)EXingHunUnLockType.ZhuanJing:
                            {
                                if (GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingUnit(xingHunUnitBase.GetUnLockParamList(i)) == null)
                                    can = false;
                                break;
                            }
                        case (int)EXingHunUnLockType.Item:
                            {
                                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(xingHunUnitBase.GetUnLockParamList(0)) < xingHunUnitBase.GetUnLockParamList(1))
                                    can = false;
                                break;
                            }
                    }

                    if (!can)
                    {
                        return false;
                    }
                }                                      
            }

            return can;
            
        }

        return false;
    }
    #endregion

    #region 各种事件处理方法
    public override void Awake()
    {
        // Order matters: controls are bound before NowSelectId is read and the list is built. The
        // texture and model follow, then the selection's effect if its path differs from
        // effectName. RefreshPanel then fills the widgets, and OnEnable registers the events.
        InitInspector();
        NowSelectId = GetSelectId();
        InitItemList();
        // The combat-power effect is created once here under its own root and group name, separate
        // from the per-selection effect in m_Eff.
        EffectManager.Instance.CreateEffect("UIEffect/BG_ui_zhandouli_01_pop", m_CombatEffectRoot, 0, "zhandouli");
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        UpdateFakeObj(GetShowFakeObjId());

        FB_XingHunUnitBase xingHunData = FB_XingHunUnitBaseProvider.Instance.GetDataById(NowSelectId);
        if(xingHunData != null)
        {
            if(effectName != xingHunData.EffectPath)
            {
                if(!string.IsNullOrEmpty(effectName))
                {
                    EffectManager.Instance.RemoveByGroupName(effectName);
                }
                EffectManager.Instance.CreateEffect(xingHunData.EffectPath, m_Eff, 0, xingHunData.EffectPath);
                effectName = xingHunData.EffectPath;
            }

            m_Eff.SetActive(true);
        }


        RefreshPanel();
        OnEnable();
    }

    public void RefreshPanel()
    {
        // Re-derives the power, list-entry states, lock or equip area, attributes, name sprite and
        // red dots from NowSelectId and player data. The model and the effect are not touched
        // here; SetSelectStarSoul handles those.
        InitPowerByLevel();
        for (int i = 0; i < m_ItemGrid.GetChildList().Count; i++)          //加载item
        {
            this.CheckAndAddComp<IllusionItem>(m_ItemGrid.GetChildList()[i].gameObject).SetBattle();
            this.CheckAndAddComp<IllusionItem>(m_ItemGrid.GetChildList()[i].gameObject).SetAct();
        }
        InitLevelUpItem();
        InitAttPanel();
        FB_XingHunUnitBase xingHunData = FB_XingHunUnitBaseProvider.Instance.GetDataById(NowSelectId);
        if(xingHunData != null)
        {
            m_ModleName.spriteName = xingHunData.StarSoulName;
        }
        SetRedStarSoul();
    }

    public void SetSelectStarSoul(int nId)
    {
        // A repeat of the current id does nothing. Otherwise, entries whose table ID differs are
        // deselected, without setting the matching entry here. The model is rebuilt, the effect is
        // swapped only when its path changes, and the panel is refreshed.
        if (NowSelectId != nId)
        {
            NowSelectId = nId;

            for (int i = 0; i < m_ItemGrid.GetChildList().Count; i++)          //取消其他item选中
            {
                IllusionItem item = this.CheckAndAddComp<IllusionItem>(m_ItemGrid.GetChildList()[i].gameObject);
                if (item.vBase.ID != nId)
                {
                    item.setSelect(false);
                }
            }

            UpdateFakeObj(GetShowFakeObjId());

            FB_XingHunUnitBase xingHunData = FB_XingHunUnitBaseProvider.Instance.GetDataById(NowSelectId);
            if (xingHunData != null)
            {
                m_ModleName.spriteName = xingHunData.StarSoulName;
                if (effectName != xingHunData.EffectPath)
                {
                    if (!string.IsNullOrEmpty(effectName))
                    {
                        EffectManager.Instance.RemoveByGroupName(effectName);
                    }
                    EffectManager.Instance.CreateEffect(xingHunData.EffectPath, m_Eff, 0, xingHunData.EffectPath);
                    effectName = xingHunData.EffectPath;
                }

                m_Eff.SetActive(true);
            }
            RefreshPanel();
        }
    }

    //设置星魂小红点
    public void SetRedStarSoul()
    {
        // Asks every list entry to update its own red dot.
        for (int i = 0; i < m_ItemGrid.GetChildList().Count; i++)
        {
            this.CheckAndAddComp<IllusionItem>(m_ItemGrid.GetChildList()[i].gameObject).SetRed();
        }
    }

    public void InitItemList()
    {
        // Hides the existing children under the pool root, then takes a pooled entry for each row
        // whose MenPai/10 matches the player's. Each entry is initialised and marked selected when
        // it is NowSelectId. The grid and scroll view are repositioned once more after the loop.
        List<FB_XingHunUnitBase> ShowList = FB_XingHunUnitBaseProvider.Instance.ListData;

        NGUITools.HideChildren(m_ItemGrid, itemRoot01, 0); //复用item进行排版

        int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai/10;

        for (int i = 0; i < ShowList.Count; i++)
        {
            FB_XingHunUnitBase fbBase = ShowList[i];

            if (menpai == fbBase.MenPai / 10)
            {
                GameObject ItemEntry = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot01, m_Icon);
                IllusionItem itemCtrl = this.CheckAndAddComp<IllusionItem>(ItemEntry);
                itemCtrl.InitItem(fbBase);
                if (fbBase.ID == NowSelectId)
                {
                    itemCtrl.setSelect(true);
                }
                m_ItemGrid.Reposition();
            }
        }

        m_ItemGrid.Reposition();
        m_ItemList.ResetPosition();
    }

    public void OnClickChangeUnit()
    {
        // Acts only for an activated star soul with a table row: it shows tip 4319 with the name
        // and sends a Change request for NowSelectId.
        if (GameManager.gameManager.PlayerDataPool.XingHunData.IsActivityStarSoul(NowSelectId))
        {
            FB_XingHunUnitBase vItemData = FB_XingHunUnitBaseProvider.Instance.GetDataById(NowSelectId);
            if (vItemData != null)
            {
                MessageTipManager.ShowTips(4319, vItemData.Name);
                CG_ChangeXingHunUnit vData = new CG_ChangeXingHunUnit();
                vData.OptType = (int)EXingHunOptType.Change;
                vData.nId = NowSelectId;
                NetworkSystem.Instance.SendMessage(vData);
            }
        }
    }

    public void OnClickZhuanJing()
    {
        // Fires the switch event with the param of the first ZhuanJing unlock entry; nothing
        // happens when the star soul has none.
        var vItemData = FB_XingHunUnitBaseProvider.Instance.GetDataById(NowSelectId);
        if(vItemData != null)
        {
            for (int i = 0;i<vItemData.UnLockTypeListLength;i++)
            {
                if(vItemData.GetUnLockTypeList(i) == (int)EXingHunUnLockType.ZhuanJing)
                {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_SwitchToZhuanJingPanel, vItemData.GetUnLockParamList(i));
                    break;
                }
            }
        }
    }

   
    public void OnClickItemCultivate()
    {  
        // Sends an Equip request for NowSelectId whenever it has a table row; activation is not
        // checked in this method.
        FB_XingHunUnitBase vItemData = FB_XingHunUnitBaseProvider.Instance.GetDataById(NowSelectId);
        if(vItemData != null)
        {
            CG_ChangeXingHunUnit vData = new CG_ChangeXingHunUnit();
            vData.OptType = (int)EXingHunOptType.Equip;
            vData.nId = NowSelectId;
            NetworkSystem.Instance.SendMessage(vData);
        }
    }
    #endregion
}
