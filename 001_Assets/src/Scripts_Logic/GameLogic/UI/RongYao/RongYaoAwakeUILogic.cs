/*
 * Drives a panel where the player browses suits and their entries, awakens and levels entries by
 * spending backpack items, and applies a suit's unlocked looks to the character. Awake binds
 * widgets from the prefab's attribute lists, then InitLeft builds a two-level list of suits and
 * entries from config tables and hides those the player cannot see yet. Clicking a suit shows its
 * progress strip and the suit model; clicking an entry or a progress slot shows the right panel
 * with stars, stats, combat power and item cost. Ids are nested: entry id / 100 is the suit id,
 * and a player record's SuitID is entry id * 100 + level 1..6. Selection lives in fields such as
 * CurId, m_curSelectSuitId and LastClickGo, and the level-up event redraws every view from the
 * player's records.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Shark;

public class RongYaoAwakeUILogic : ComponentBase
{
    private UICommonTitle m_title;
    private UIScrollView m_suitScrollView;                  //左侧id滚动条（随着攻防生长变身）

    private UITable m_suitTable;                            //左侧id Table（随着攻防生长变身）

    private GameObject m_suitPrefab;                        //左侧Parent Prefab（随着攻防生长变身）

    private GameObject m_progressShowList;                  //左侧进度List（随着攻防生长变身）

    private GameObject m_progressShowRoot;                  //左侧显示列表的Root

    private GameObject m_combatPowerRoot;                   //战力显示

    private GameObject m_combatPowerPrefab;                 //战力显示prefab

    private GameObject m_itemRoot;                           //突破 / 升级道具相关显示 

    private UIItemCtrl m_itemCtrl;                          //突破 / 升级道具

    private GameObject m_itemEffectRoot;                    //道具特效

    private GameObject m_maxLevel;                          //满级字样

    private GameObject m_starRoot;                          //星星

    private GameObject m_itemDesc;                          //道具来源

    private GameObject m_attrShow;                          //左方属性显示 （随着攻防生长变身）

    private GameObject m_rightPanel;

    private GameObject m_mainFakeObj;

    private GameObject m_subFakeObj;

    private GrayUISprite m_skillIcon;                       //技能图标

    private UIButton m_jiHuoBtn;                            //激活

    private UIButton m_levelUpBtn;                          //升级

    /// <summary>
    /// Set once in Awake from Utils.GetBitNumOfItemShowTypeList and passed to every
    /// m_itemCtrl.ChangeItem call.
    /// </summary>
    private int m_BitNum = 0;

    /// <summary>
    /// Parent row that is currently expanded. OnSuitParentBtnClick sets it back to null when the
    /// same row is clicked twice, so a third click on that row rebuilds the view.
    /// </summary>
    private GameObject LastClickGo = null;                  //上个按钮

    /// <summary>
    /// Scroll step per parent row: OnSuitParentBtnClick scrolls by this value times the clicked
    /// parent's child index, e.g. index 3 scrolls by 156.
    /// </summary>
    private const int m_Offset = 52;

    /// <summary>
    /// Entry button shown as selected by being disabled; every new selection re-enables it before
    /// disabling the new one.
    /// </summary>
    private UIButton LastClickButton = null;                //上个按钮

    /// <summary>
    /// One model instance is reused for every preview; InitFakeObj creates a new one only if this
    /// became null, and OnDestroy hides it.
    /// </summary>
    private Games.FakeObject.FakeObject m_FakeObj = new Games.FakeObject.FakeObject();

    /// <summary>
    /// Column 0..5 from GetTabFakeObjIndexByMenPai. It indexes the model, awake-item and
    /// upgrade-item lists of every config row, and Awake sets it before InitLeft because the
    /// visibility checks read it.
    /// </summary>
    private int m_curFakeObjIndex = -1;                     //模型index

    private CombatShow m_combatShow = null;

    /// <summary>
    /// Id of the FB_RongYaoCollectionUpdate row shown on the right: the player's SuitID if the
    /// entry is awakened, otherwise entry id * 100 + 1. OnLevelUpBtnClick reads its cost.
    /// </summary>
    private int m_curLevelUpId = -1;                        //升级目标Id

    private UITexture m_Bg;                                 //底图

    /// <summary>
    /// Filled from GetTabDataIndexByMenPai on each new suit selection and used to pick that suit's
    /// weapon and clothes ids.
    /// </summary>
    private int m_tabDataIndex = 0;                         //配装index( 当前职业 男 女 区分)

    /// <summary>
    /// Entry id last chosen through a left entry or a progress slot. The awaken and level-up
    /// requests, the single-look button and InitFakeObj all read it; clicking a suit row does not
    /// change it.
    /// </summary>
    private int CurId = -1;

    /// <summary>
    /// Suit id of the last parent row clicked; used to Find that row in m_suitTable by name.
    /// </summary>
    private int m_curSelectSuitId = -1;   

    /// <summary>
    /// Maps each look item id of the selected suit to its ItemType slot value; cleared and rebuilt
    /// on each new suit selection.
    /// </summary>
    private Dictionary<int, int> m_suitItemsDict = new Dictionary<int, int>();

    /// <summary>
    /// Keys of m_suitItemsDict that IsUnlock accepted; only these can be applied by the two look
    /// buttons.
    /// </summary>
    private List<int> m_unlockItemList = new List<int>();

    // 表格对应内容序列
    private enum ItemType
    {
        /// <summary>
        /// Slot values stored in m_suitItemsDict. OnClickHuanHuaOneBtn maps entry id % 100 - 1 onto
        /// them, so an entry ending in 01 selects Weapon and one ending in 05 selects StarSoul.
        /// </summary>
        Weapon = 0,
        Clothes = 1,
        Wing = 2,
        Mount = 3,  
        StarSoul = 4,
    }

    /// <summary>
    /// Read from the player data pool on every access, so each check sees the latest records. Each
    /// record pairs an entry id (BaseID) with a level row id (SuitID); the code treats a SuitID of
    /// 0 or less as not awakened.
    /// </summary>
    private List<Shark.SMDWuShuangSuit> RongYaoAwakeData
    {
        get { return GameManager.gameManager.PlayerDataPool.RongYaoAwakeData; }
    }

    private StarSoulData StarSoulData
    {
        get { return GameManager.gameManager.PlayerDataPool.StarSoulData; }
    }

    private Games.Pet.PetData PlayerPetData
    {
        get { return GameManager.gameManager.PlayerDataPool.PetData; }
    }

    /// <summary>
    /// Binds widgets by position in the prefab's AttributeList: indices 0..18 of m_lstGameObj, 0..2
    /// of m_lstTexture and 0..4 of m_lstUIButton must keep this order in the prefab, or fields bind
    /// to the wrong objects.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attr = GetAttrList();
        List<GameObject> List_GO = attr.m_lstGameObj;

        m_title = CheckAndAddComp<UICommonTitle>(List_GO[0]);
        m_title.Init((int)IntDictionary_Client.RongYaoAwake, true, false, Shark.MONEYTYPE.MONEYTYPE_YUANBAO, Shark.MONEYTYPE.MONEYTYPE_LINGJING);

        m_suitScrollView = List_GO[1].GetComponent<UIScrollView>();
        m_suitTable = List_GO[2].GetComponent<UITable>();
        m_suitPrefab = List_GO[3];
        m_progressShowList = List_GO[4];
        m_combatPowerRoot = List_GO[5];
        m_combatPowerPrefab = List_GO[6];
        m_itemRoot = List_GO[7];
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(List_GO[8]);
        m_itemEffectRoot = List_GO[9];
        m_maxLevel = List_GO[10];
        m_starRoot = List_GO[11];
        m_itemDesc = List_GO[12];
        m_attrShow = List_GO[13];
        m_rightPanel = List_GO[14];
        m_mainFakeObj = List_GO[15];
        m_subFakeObj = List_GO[16];
        m_progressShowRoot = List_GO[17];
        m_skillIcon = List_GO[18].GetComponent<GrayUISprite>();

        List<UITexture> List_Texture = attr.m_lstTexture;

        // Both model views show the render texture of the FakeObjRoot camera; the click handlers
        // switch which of m_mainFakeObj and m_subFakeObj is active.
        List_Texture[0].mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        List_Texture[1].mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        m_Bg = List_Texture[2];

        List<UIButton> List_Btn = attr.m_lstUIButton;

        // The skill button passes m_skillIcon's GameObject, whose name ResetSkill sets to the
        // passive skill id for OnSkillBtnClick to parse.
        List_Btn[0].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(OnSkillBtnClick), m_skillIcon.gameObject));
        m_jiHuoBtn = List_Btn[1];
        m_jiHuoBtn.onClick.Add(new EventDelegate(OnJiHuoBtnClick));
        m_levelUpBtn = List_Btn[2];
        m_levelUpBtn.onClick.Add(new EventDelegate(OnLevelUpBtnClick));

        List_Btn[3].onClick.Add(new EventDelegate(OnClickHuanHuaAllBtn));
        List_Btn[4].onClick.Add(new EventDelegate(OnClickHuanHuaOneBtn));

        // One CombatShow is instantiated under the power root here and reused by every
        // SetCombatPowerShow call.
        GameObject show = NGUITools.AddChild(m_combatPowerRoot, m_combatPowerPrefab);
        m_combatShow = CheckAndAddComp<CombatShow>(show);

    }

    /// <summary>
    /// Order matters: the item bit number and widgets come first, the event handlers are registered
    /// through OnEnable, and m_curFakeObjIndex is set before InitLeft since the visibility checks
    /// and the default selection read it.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList (11300);
        InitInspector();    
        OnEnable();
        m_curFakeObjIndex = GetTabFakeObjIndexByMenPai();
        InitLeft();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseNewSkillTips, SetFakeShow);
        // The level-up event carries the entry id that OnLevelUpSuccess redraws.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RongYaoAwakeLevelUp, OnLevelUpSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseNewSkillTips, SetFakeShow);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RongYaoAwakeLevelUp, OnLevelUpSuccess);
    }

    public override void OnDestroy()
    {
        // Unregisters both handlers before hiding the model.
        OnDisable();
        if (null != m_FakeObj)
        {
            m_FakeObj.HideFakeObj(true);
        }
    }

    #region SetFunc

    /// <summary>
    /// Runs when the new-skill tips close and shows the preview model again if one exists.
    /// </summary>
    void SetFakeShow()
    {
        if (null != m_FakeObj)
        {
            m_FakeObj.ShowFakeObj();
        }
    }

    #region InitLeft

    /// <summary>
    /// Builds parent rows only for suits with at least one visible entry, reusing existing children
    /// of m_suitTable before instantiating m_suitPrefab. It then fills each parent's ChildList with
    /// its visible entries, selects the first row and refreshes red points.
    /// </summary>
    private void InitLeft()
    {
        int index = 0;
       
        List<Shark.FB_RongYaoSuit> list = FB_RongYaoSuitProvider.Instance.ListData;

        for (int i = 0; i < list.Count; i++)
        {
            if (IsShowConditionMainTab(list[i]))
            {
                GameObject go = null;

                if (index < m_suitTable.transform.childCount)
                {
                    go = m_suitTable.transform.GetChild(index).gameObject;
                }
                else
                {
                    go = Instantiate(m_suitPrefab, m_suitTable.transform);
                }

                ResetSuitParent(go.transform, list[i]);

                // The row name is the suit id; OnSuitParentBtnClick parses it and other methods
                // Find rows by it.
                go.name = list[i].Id.ToString();

                index++;
            }
        }

        // Suit id of the previous visible entry. An entry whose suit differs from it writes into
        // the template child 0, while later entries of the same suit clone it, so entries of one
        // suit are expected to be contiguous in ListData; a suit seen again after another would
        // overwrite its child 0.
        int sel = -1;

        List<Shark.FB_RongYaoCollectionAwake> list_cons = FB_RongYaoCollectionAwakeProvider.Instance.ListData;

        for (int i = 0; i < list_cons.Count; i++)
        {
            // Entry id / 100 gives the parent suit id, e.g. entry 1203 belongs to suit 12; entries
            // whose parent row was not built are skipped.
            Transform tran = m_suitTable.transform.Find((list_cons[i].Id / 100).ToString());

            if (null == tran)
            {
                continue;
            }

            if(false == IsShowConditionSubTab(list_cons[i]))
            {
                continue;
            }

            Transform child_tran = tran.Find("ChildList");

            if (null != child_tran)
            {
                ResetSuitItem(child_tran, list_cons[i], sel != list_cons[i].Id / 100);
            }

            // Updated only for entries that passed both checks above.
            sel = list_cons[i].Id / 100;
        }

        // Selects the first parent row by default, which expands it and fills the progress strip
        // and model view.
        Transform default_tran = m_suitTable.transform.GetChild(0);

        if (null != default_tran)
        {
            OnSuitParentBtnClick(default_tran.gameObject);
        }

        CheckLeftListRedPoint();
    }


    /// <summary>
    /// A suit is visible when any entry whose id / 100 equals the suit id passes
    /// IsShowConditionSubTab; null or no visible entry gives false.
    /// </summary>
    private bool IsShowConditionMainTab(Shark.FB_RongYaoSuit vConfig)
    {
        if (null == vConfig)
        {
            return false;
        }

        List<Shark.FB_RongYaoCollectionAwake> list_cons = FB_RongYaoCollectionAwakeProvider.Instance.ListData;

        for (int i = 0; i < list_cons.Count; i++)
        {
            if (list_cons[i].Id / 100 != vConfig.Id)
            {
                continue;
            }

            if (true == IsShowConditionSubTab(list_cons[i]))
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// An entry is visible in three cases, tested in order: TimeCheckHelp.IsAfterDays reports the
    /// server open date, cut to its day, as past the entry's OpenServerDay; the player has a record
    /// for the entry with SuitID above 0; or the backpack holds at least one of the entry's awake
    /// item for column m_curFakeObjIndex.
    /// </summary>
    private bool IsShowConditionSubTab(Shark.FB_RongYaoCollectionAwake vConfig)
    {
        if (null == vConfig)
        {
            return false;
        }

        if (Shark.TimeCheckHelp.IsAfterDays(new System.DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
        GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day), vConfig.OpenServerDay))
        {
            return true;
        }

        for (int i = 0; i < RongYaoAwakeData.Count; i++)
        {
            if (RongYaoAwakeData[i].BaseID == vConfig.Id && RongYaoAwakeData[i].SuitID > 0)
            {
                return true;
            }
        }

        int itemID = vConfig.GetAwakeItemList(m_curFakeObjIndex);

        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemID);

        if (itemCount > 0)
        {
            return true;
        }

        return false;
    }

    //初始化父亲节点
    private void ResetSuitParent(Transform trans, Shark.FB_RongYaoSuit data)
    {
        // Sets the row label to the suit name, collapses its ChildList and swaps the button's
        // click list for OnSuitParentBtnRealClick through UIEventListener, which passes the row
        // GameObject.
        if (null == data)
        {
            return;
        }

        Transform child_trans = trans.Find("Name");

        if (null != child_trans)
        {
            UIManager.SetLabel(child_trans.GetComponent<UILabel>(), data.SuitName);
        }

        child_trans = trans.Find("ChildList");

        if (null != child_trans)
        {
            child_trans.gameObject.SetActive(false);
        }

        UIButton btn = trans.GetComponent<UIButton>();

        if (null != btn)
        {
            btn.onClick.Clear();

            UIEventListener.Get(btn.gameObject).onClick = OnSuitParentBtnRealClick;
        }
    }
    
    //给父亲节点下的子节点赋值
    private void ResetSuitItem(Transform list, Shark.FB_RongYaoCollectionAwake data, bool bNew)
    {
        // bNew true reuses the ChildList's first child, false clones it into the same list. A
        // clone copies child 0's current state, so the name, label, Lock and handler are all set
        // again below; the name is the entry id.
        if (null == data)
        {
            return;
        }

        GameObject go = null;

        if (true == bNew)
        {
            go = list.GetChild(0).gameObject;
        }
        else
        { 
            go = Instantiate(list.GetChild(0).gameObject, list);
        }

        go.name = data.Id.ToString();     

        Transform child_trans = go.transform.Find("Name");

        if (null != child_trans)
        {          
            UIManager.SetLabel(child_trans.GetComponent<UILabel>(), data.DestName);
        }

        // Lock shows unless the player's record for this entry has a SuitID above entry id * 100,
        // e.g. entry 1203 unlocks at SuitID 120301 or higher. CheckSkillState later reads these
        // Lock objects.
        child_trans = go.transform.Find("Lock");

        if(null != child_trans)
        {
             child_trans.gameObject.SetActive(true);

             for (int j = 0; j < RongYaoAwakeData.Count; j++)
             {
                 if (RongYaoAwakeData[j].BaseID == data.Id)
                 {
                    if (RongYaoAwakeData[j].SuitID > data.Id * 100)
                    {
                        child_trans.gameObject.SetActive(false);
                    }
                    break;
                 }
             }
        }

        UIButton btn = go.GetComponent<UIButton>();

        if (null != btn)
        {
            btn.onClick.Clear();

            // Swaps the click list like ResetSuitParent, so the entry's GameObject reaches
            // OnSuitItemBtnClick.
            UIEventListener.Get(btn.gameObject).onClick = OnSuitItemBtnRealClick;
        }
    }

    /// <summary>
    /// Handler for a real tap: the same work as the direct call plus a click sound. InitLeft calls
    /// OnSuitParentBtnClick directly, so no sound plays while the panel opens.
    /// </summary>
    private void OnSuitParentBtnRealClick(GameObject go)
    {
        OnSuitParentBtnClick(go);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.ui_clickXinlongyao);
    }

    /// <summary>
    /// Expands the clicked suit and shows its progress strip and model, or on a second click of the
    /// same row collapses it. Every row is collapsed first and the clicked row's index is kept for
    /// scrolling; the rebuild below runs only when the row differs from LastClickGo.
    /// </summary>
    public void OnSuitParentBtnClick(GameObject go)
    {
        int Id = -1;

        if (!int.TryParse(go.name, out Id))
        {
            return;
        }

        m_curSelectSuitId = Id;

        int offset = SetAllParentChildFalse(go);
        //更换右侧Panel信息
        //生成左侧UI        
        if (LastClickGo != go) 
        {     
            // Rebuild path: re-enables the previously selected entry button and switches from the
            // right panel and sub model to the progress strip and main model.
            SetParentActive(go.transform, true);
            ResetSkill();

            if (null != LastClickButton)
            {
                LastClickButton.isEnabled = true;
            }

            if (true == m_rightPanel.activeSelf)
            {
                m_rightPanel.SetActive(false);
            }

            if (false == m_progressShowRoot.activeSelf)
            {
                m_progressShowRoot.SetActive(true);
            }

            if (true == m_subFakeObj.activeSelf)
            {
                m_subFakeObj.SetActive(false);
            }

            if (false == m_mainFakeObj.activeSelf)
            {
                m_mainFakeObj.SetActive(true);
            }

            InitMainProgress(Id);

            Shark.FB_RongYaoSuit tmp_fb = FB_RongYaoSuitProvider.Instance.GetDataById(Id);

            if (null != tmp_fb)
            {
                InitFakeObj(tmp_fb.GetTotalFakeObjIDList(m_curFakeObjIndex));
            }

            CheckSkillState();

            // Queues a load task that puts the suit's background into m_Bg.
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(tmp_fb.Background, m_Bg));
            // 5个职业不同区别.
            m_tabDataIndex = GetTabDataIndexByMenPai();

            // Rebuilds the slot map: each look id that is not -1 is added with its slot, weapon
            // and clothes by m_tabDataIndex, wing, mount and star soul from positions 0..2 of
            // GetItemIdList. Keys must be distinct, since Dictionary.Add throws on a repeated key.
            m_suitItemsDict.Clear();

            m_unlockItemList.Clear();

            var tmp_fb_fitting = tmp_fb.GetMenPaiWeaponList(m_tabDataIndex);

            if (-1 != tmp_fb_fitting)
            {
                m_suitItemsDict.Add(tmp_fb_fitting, (int)ItemType.Weapon);
            }

            tmp_fb_fitting = tmp_fb.GetMenPaiClothesList(m_tabDataIndex);

            if (-1 != tmp_fb_fitting)
            {
                m_suitItemsDict.Add(tmp_fb_fitting, (int)ItemType.Clothes);
            }

            tmp_fb_fitting = tmp_fb.GetItemIdList(0);

            if (-1 != tmp_fb_fitting)
            {
                m_suitItemsDict.Add(tmp_fb_fitting, (int)ItemType.Wing);
            }

            tmp_fb_fitting = tmp_fb.GetItemIdList(1);

            if (-1 != tmp_fb_fitting)
            {
                m_suitItemsDict.Add(tmp_fb_fitting, (int)ItemType.Mount);
            }

            tmp_fb_fitting = tmp_fb.GetItemIdList(2);

            if (-1 != tmp_fb_fitting)
            {
                m_suitItemsDict.Add(tmp_fb_fitting, (int)ItemType.StarSoul);
            }

            // Copies the keys to a list so the loop indexes a fixed sequence; each key whose slot
            // IsUnlock accepts goes into m_unlockItemList.
            var temporaryDict = new List<int>(m_suitItemsDict.Keys);

            for (int i = 0; i < temporaryDict.Count; i++)
            {
                if (true == IsUnlock(temporaryDict[i], m_suitItemsDict[temporaryDict[i]]))
                {
                    m_unlockItemList.Add(temporaryDict[i]);
                }
            }         
        }

        // The highlight moves to the clicked row. On a second click of the same row it is turned
        // off and then on again, so the collapsed row stays highlighted.
        if (null != LastClickGo)
        {
            Transform child_trans = LastClickGo.transform.Find("HeightLight");

            if (null != child_trans)
            {
                child_trans.gameObject.SetActive(false);
            }
        }

        Transform new_trans = go.transform.Find("HeightLight");

        if (null != new_trans)
        {
            new_trans.gameObject.SetActive(true);
        }

        // Repositions first so row placement reflects the expanded list, then scrolls by the row
        // index times m_Offset and keeps the view within bounds.
        m_suitTable.Reposition();
        UIManager.SetScrollViewOffset(m_suitScrollView, offset * m_Offset, true);

        // Clearing LastClickGo on a repeated click makes the next click on that row take the
        // rebuild path again.
        if (LastClickGo == go)
        {
            LastClickGo = null;
        }
        else
        {
            LastClickGo = go;
        }

        m_suitScrollView.RestrictWithinBounds(true);
    }

    /// <summary>
    /// Shows or hides a row's ChildList. Showing also repositions its UIGrid so clones made by
    /// InitLeft line up; hiding also turns off the row's highlight.
    /// </summary>
    private void SetParentActive(Transform trans, bool bActive)
    {
        Transform child_trans = trans.Find("ChildList");

        if (null != child_trans)
        {
            child_trans.gameObject.SetActive(bActive);

            if (true == bActive)
            {
                UIGrid grid = child_trans.GetComponent<UIGrid>();

                if (null != grid)
                {
                    grid.Reposition();
                }
            }
        }

        if (false == bActive)
        {
            child_trans = trans.Find("HeightLight");

            if (null != child_trans)
            {
                child_trans.gameObject.SetActive(false);
            }
        }
    }

    private void OnSuitItemBtnRealClick(GameObject go)
    {
        OnSuitItemBtnClick(go);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.ui_clickXinlongyao);
    }

    /// <summary>
    /// Selects an entry: switches to the right panel and sub model, fills the panel, loads the
    /// entry model and background, and disables the entry's button to mark it. A name that does not
    /// parse stops early; a parsed id is stored in CurId even when it has no config row.
    /// </summary>
    public void OnSuitItemBtnClick(GameObject go)
    {
        int Id = -1;

        if (!int.TryParse(go.name, out Id))
        {
            return;
        }

        CurId = Id;

        if (null == FB_RongYaoCollectionAwakeProvider.Instance.GetDataById(Id))
        {
            return;
        }

        //设置状态

        if (null != LastClickButton)
        {
            LastClickButton.isEnabled = true;
        }

        if (false == m_rightPanel.activeSelf)
        {
            m_rightPanel.SetActive(true);
        }

        if(true == m_progressShowRoot.activeSelf)
        {
            m_progressShowRoot.SetActive(false);
        }

        if(false == m_subFakeObj.activeSelf)
        {
            m_subFakeObj.SetActive(true);
        }

        if(true == m_mainFakeObj.activeSelf)
        {
            m_mainFakeObj.SetActive(false);
        }

        InitRightPanel(Id);

        Shark.FB_RongYaoCollectionAwake tmp_fb = FB_RongYaoCollectionAwakeProvider.Instance.GetDataById(Id);

        if(null != tmp_fb)
        {
            InitFakeObj(tmp_fb.GetFakeObjIDList(m_curFakeObjIndex));
        }

        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(tmp_fb.BackGroundBg, m_Bg));

        UIButton btn = go.GetComponent<UIButton>();

        if (null != btn)
        {
            btn.isEnabled = false;
            LastClickButton = btn;
        }
    }

    /// <summary>
    /// Same selection as OnSuitItemBtnClick, started from a slot of the progress strip. The slot
    /// name is the entry id set by InitMainProgress, so the matching button under the current
    /// suit's ChildList is found by that name and disabled. No background is loaded here.
    /// </summary>
    public void OnProgressItemBtnClick(GameObject go)
    {
        int Id = -1;

        if (!int.TryParse(go.name, out Id))
        {
            return;
        }

        CurId = Id;

        if (null == FB_RongYaoCollectionAwakeProvider.Instance.GetDataById(Id))
        {
            return;
        }

        Transform father = m_suitTable.transform.Find(m_curSelectSuitId.ToString());

        if(null != father)
        {
            if (null != LastClickButton)
            {
                LastClickButton.isEnabled = true;
            }

            Transform child = father.Find("ChildList");

            if(null != child)
            {
                Transform new_trans = child.Find(Id.ToString());

                if (null != new_trans)
                {
                    UIButton btn = new_trans.GetComponent<UIButton>();
                    if (null != btn)
                    {
                        btn.isEnabled = false;
                        LastClickButton = btn;
                    }
                }
            }
        }

        if (false == m_rightPanel.activeSelf)
        {
            m_rightPanel.SetActive(true);
        }

        if (true == m_progressShowRoot.activeSelf)
        {
            m_progressShowRoot.SetActive(false);
        }

        if (false == m_subFakeObj.activeSelf)
        {
            m_subFakeObj.SetActive(true);
        }

        if (true == m_mainFakeObj.activeSelf)
        {
            m_mainFakeObj.SetActive(false);
        }

        InitRightPanel(Id);

        Shark.FB_RongYaoCollectionAwake tmp_fb = FB_RongYaoCollectionAwakeProvider.Instance.GetDataById(Id);

        if (null != tmp_fb)
        {
            InitFakeObj(tmp_fb.GetFakeObjIDList(m_curFakeObjIndex));
        }
    }

    //将所有的父亲节点的子节点设置为关闭,返回当前go 的childIndex
    private int SetAllParentChildFalse(GameObject go)
    {
        // Collapses every parent row and returns the index of go among m_suitTable's children, or
        // 0 when it is not among them.
        int sel = 0;

        for (int i = 0; i < m_suitTable.transform.childCount; i++)
        {
            Transform trans = m_suitTable.transform.GetChild(i);

            if (null != trans)
            {
                SetParentActive(trans, false);
                if (trans.gameObject == go)
                {
                    sel = i;
                }
            }
        }

        return sel;       
    }


    /// <summary>
    /// Shows the selected suit's passive skill icon and renames m_skillIcon to the skill ID, the
    /// value OnSkillBtnClick parses; a missing suit or skill row leaves both icon and name as they
    /// were.
    /// </summary>
    private void ResetSkill()
    {
        Shark.FB_RongYaoSuit fb = FB_RongYaoSuitProvider.Instance.GetDataById(m_curSelectSuitId);
        if (null == fb)
        {
            return;
        }

        Shark.FB_PassiveSkillBase fbPassiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(fb.SkillID);
        if (null == fbPassiveSkill)
        {
            return;
        }

        UIManager.SetSkillIcon(m_skillIcon, fbPassiveSkill.Icon, 0);

        m_skillIcon.name = fbPassiveSkill.ID.ToString();
    }

    /// <summary>
    /// Fills the progress strip for suit id: child i maps to entry id * 100 + i + 1, e.g. suit 12
    /// gives 1201, 1202 and so on. A child with no such entry is skipped and keeps its old name and
    /// state; each found child is renamed to the entry id and wired to OnProgressItemBtnClick.
    /// </summary>
    private void InitMainProgress(int id)
    {
        for (int i = 0; i < m_progressShowList.transform.childCount; i++)
        {
            Transform trans = m_progressShowList.transform.GetChild(i);

            if (null == trans)
            {
                continue;
            }

            int new_id = id * 100 + i + 1;

            Shark.FB_RongYaoCollectionAwake fb = FB_RongYaoCollectionAwakeProvider.Instance.GetDataById(new_id);

            if (null == fb)
            {
                continue;
            }

            trans.name = fb.Id.ToString();

            UIButton btn = trans.GetComponent<UIButton>();

            if (null != btn)
            {
                btn.onClick.Clear();

                UIEventListener.Get(btn.gameObject).onClick = OnProgressItemBtnClick;
            }
          
            // Uses the same test as the Lock objects: the entry's record has SuitID above entry id
            // * 100. Normal shows while locked, Select and ProgressShow/Unlock once unlocked.
            bool Unlock = false;

            for (int j = 0; j < RongYaoAwakeData.Count; j++)
            {
                if (RongYaoAwakeData[j].BaseID == fb.Id && RongYaoAwakeData[j].SuitID > fb.Id * 100)
                {
                    Unlock = true;
                }
            }

            Transform child_trans = trans.Find("Normal");

            if(null != child_trans)
            {
                child_trans.gameObject.SetActive(!Unlock);
            }

            child_trans = trans.Find("Select");

            if (null != child_trans)
            {
                child_trans.gameObject.SetActive(Unlock);
            }

            child_trans = trans.Find("ProgressShow/Unlock");

            if(null != child_trans)
            {
                child_trans.gameObject.SetActive(Unlock);
            }
        }
    }

    /// <summary>
    /// Draws the right panel for entry id. The shown row is the player's SuitID when awakened, else
    /// the level-1 row id * 100 + 1 as a preview, and id * 100 + 6 counts as max. Example: entry
    /// 1203 with SuitID 120304 shows row 120304's stats and its level-up cost; with no record it
    /// previews 120301 with the awake cost.
    /// </summary>
    private void InitRightPanel(int id)
    {
        bool Unlock = false;

        int new_id = id * 100 + 1;

        for (int i = 0; i < RongYaoAwakeData.Count; i++)
        {
            if (RongYaoAwakeData[i].BaseID == id)
            {
                if (RongYaoAwakeData[i].SuitID <= 0)
                {
                    break;
                }

                Unlock = true;

                new_id = RongYaoAwakeData[i].SuitID;

                break;
            }
        }

        m_curLevelUpId = new_id;

        bool IsMaxLevel = (new_id == id * 100 + 6);

        SetCombatPowerShow(new_id);

        // The last two digits are the level. When unlocked, stars 0..level-2 are lit, so level 4
        // lights three stars and level 1 none; when locked no star is lit.
        int star_num = new_id % 100;

        for (int i = 0; i < m_starRoot.transform.childCount; i++)
        {
            if (true == Unlock)
            {
                if (i <= star_num - 2)
                {
                    m_starRoot.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    m_starRoot.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
                }
            }
            else
            { 
                m_starRoot.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }


        Shark.FB_RongYaoCollectionUpdate fb_update = FB_RongYaoCollectionUpdateProvider.Instance.GetDataById(new_id);

        if (null != fb_update)
        {
            // Attribute pairs with both id and value non-negative fill labels in order, with no
            // gaps for invalid pairs: valid pairs 0 and 2 fill labels 0 and 1 and labels from 2 on
            // are hidden. Without an update row the labels keep their earlier content.
            int sel_attr = 0;

            for (int i = 0; i < fb_update.AttrIDListLength; i++)
            {
                if (fb_update.GetAttrIDList(i) >= 0 && fb_update.GetAttrValueList(i) >= 0)
                {
                    Transform trans = m_attrShow.transform.GetChild(sel_attr);

                    if (null != trans)
                    {
                        if(false == trans.gameObject.activeSelf)
                        {
                            trans.gameObject.SetActive(true);
                        }

                        trans.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(fb_update.GetAttrIDList(i));

                       Transform child_trans = trans.GetChild(0);

                       if(null != child_trans)
                       {
                            child_trans.GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(fb_update.GetAttrValueList(i), (Shark.EPropertyType)fb_update.GetAttrIDList(i));
                       }                      
                    }

                    sel_attr ++;
                }
            }

            for (int i = sel_attr; i< m_attrShow.transform.childCount; i++)
            {
                m_attrShow.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        // Max level hides the cost and both buttons. Otherwise an awakened entry shows the
        // level-up button with the current row's upgrade item, and a locked one shows m_jiHuoBtn
        // with the entry's awake item; each is enabled only when the backpack holds at least the
        // needed count for column m_curFakeObjIndex.
        if (true == IsMaxLevel)
        {
            m_maxLevel.SetActive(true);
            m_itemRoot.SetActive(false);
            m_jiHuoBtn.gameObject.SetActive(false);
            m_levelUpBtn.gameObject.SetActive(false);
        }
        else
        {
            m_maxLevel.SetActive(false);
            m_itemRoot.SetActive(true);

            if (true == Unlock)
            {
                m_itemDesc.SetActive(false);
                m_jiHuoBtn.gameObject.SetActive(false);
                m_levelUpBtn.gameObject.SetActive(true);

                Games.Item.CItem item = new Games.Item.CItem();

                if(null != fb_update)
                {
                    item.ItemId = fb_update.GetUpdateItemList(m_curFakeObjIndex);

                    int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item.ItemId);

                    if (itemCount < fb_update.GetUpdateItemNumList(m_curFakeObjIndex))
                    {
                        m_levelUpBtn.isEnabled = false;
                    }
                    else
                    {
                        m_levelUpBtn.isEnabled = true;
                    }

                    // The item widget shows the owned count against the needed count, with its
                    // button click turned off.
                    item.ItemCount = itemCount ;
                    m_itemCtrl.SetNeedCount(fb_update.GetUpdateItemNumList(m_curFakeObjIndex));
                    m_itemCtrl.ChangeItem(item, m_BitNum);                       
                    m_itemCtrl.SetBtnOnClickNoneBtn();
                }
            }
            else
            {
                m_itemDesc.SetActive(true);
                m_jiHuoBtn.gameObject.SetActive(true);
                m_levelUpBtn.gameObject.SetActive(false);

                Games.Item.CItem item = new Games.Item.CItem();

                Shark.FB_RongYaoCollectionAwake fb_awake = FB_RongYaoCollectionAwakeProvider.Instance.GetDataById(id);

                if (null != fb_awake)
                {
                    item.ItemId = fb_awake.GetAwakeItemList(m_curFakeObjIndex);

                    int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item.ItemId);

                    if (itemCount < fb_awake.GetAwakeItemNumList(m_curFakeObjIndex))
                    {
                        m_jiHuoBtn.isEnabled = false;
                    }
                    else
                    {
                        m_jiHuoBtn.isEnabled = true;
                    }

                    item.ItemCount = itemCount;
                    m_itemCtrl.SetNeedCount(fb_awake.GetAwakeItemNumList(m_curFakeObjIndex));
                    m_itemCtrl.ChangeItem(item, m_BitNum);
                    m_itemCtrl.SetBtnOnClickNoneBtn();
                }
            }
        }
    }

    /// <summary>
    /// Sums each attribute value times its FB_AttrPowerBase ratio, cutting every product to a whole
    /// number before adding: values 100 and 7 with ratios 1.5 and 0.5 give 150 + 3 = 153.
    /// Attributes without a ratio row add nothing, and a missing update row shows 0.
    /// </summary>
    private void SetCombatPowerShow(int id)
    {
        float sum_power = 0;

        Shark.FB_RongYaoCollectionUpdate fb_update = FB_RongYaoCollectionUpdateProvider.Instance.GetDataById(id);

        if (null != fb_update)
        {
            for (int i = 0; i < fb_update.AttrValueListLength; i++)
            {
                Shark.FB_AttrPowerBase fb = FB_AttrPowerBaseProvider.Instance.GetDataById(fb_update.GetAttrIDList(i));

                if (null != fb)
                {
                    sum_power += (long)(fb_update.GetAttrValueList(i) * fb.Ratio);
                }    
            }
        }

        if (null != m_combatShow)
        {
            m_combatShow.SetCombat((long)sum_power);
        }
    }

    private void InitFakeObj(int fakeObjId)
    {
        if (null == m_FakeObj)
        {
            m_FakeObj = new Games.FakeObject.FakeObject();
        }

        // Loads fakeObjId into the shared model as the main player for UI display. When CurId ends
        // in 03 the model also gets DramaActionType.SkillAction4; as CurId is the last chosen
        // entry, this also holds after a suit click if that entry ended in 03.
        if(CurId % 100 == 3)
        {
            m_FakeObj.initFakeObject(fakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans,
            Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, (int)DramaActionType.SkillAction4, -1, -1, -1,
            -1, -1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);
        }
        else
        {
            m_FakeObj.initFakeObject(fakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans,
            Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1,
            -1, -1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);
        }
    }

    /// <summary>
    /// Maps MenPai and sex to a column: ZHENWU 0, YINLONG 1, JIUYOU 2 for man and 3 otherwise,
    /// XIAOYAO 4 for man and 5 otherwise; any other MenPai gives 0.
    /// </summary>
    public int GetTabFakeObjIndexByMenPai()
    {
        int tabIndex = 0;

        switch (Singleton<ObjManager>.Instance.MainPlayer.MenPai)
        {
            case (int)MENPAI.MENPAI_ZHENWU:
                tabIndex = 0;
                break;
            case (int)MENPAI.MENPAI_YINLONG:
                tabIndex = 1;
                break;
            case (int)MENPAI.MENPAI_JIUYOU:
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == (int)E_Sex.E_Sex_MAN)
                {
                    tabIndex = 2;
                }
                else
                {
                    tabIndex = 3;
                }
                break;
            case (int)MENPAI.MENPAI_XIAOYAO:
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == (int)E_Sex.E_Sex_MAN)
                {
                    tabIndex = 4;
                }
                else
                {
                    tabIndex = 5;
                }
                break;
        }

        return tabIndex;
    }

    /// <summary>
    /// Handles the level-up event for entry id: resets that entry's Lock by the same SuitID test as
    /// ResetSuitItem, then redraws the progress strip of suit id / 100, the right panel for id, the
    /// skill state, red points and the unlocked looks. CheckSkillState runs after the Lock update
    /// because it reads the Lock objects.
    /// </summary>
    private void OnLevelUpSuccess(int id)
    {
        List<Shark.FB_RongYaoCollectionAwake> list_cons = FB_RongYaoCollectionAwakeProvider.Instance.ListData;

        for (int i = 0; i < list_cons.Count; i++)
        {
            if(list_cons[i].Id != id)
            {
                continue;
            }

            Transform tran = m_suitTable.transform.Find((list_cons[i].Id / 100).ToString());

            if (null == tran)
            {
                continue;
            }

            Transform child_tran = tran.Find("ChildList");

            if (null != child_tran)
            {
                GameObject go = child_tran.Find(id.ToString()).gameObject;
                if(null != go)
                {
                    Transform grandson_tran = go.transform.Find("Lock");

                    if(null != grandson_tran)
                    {
                        grandson_tran.gameObject.SetActive(true);

                        for (int j = 0; j < RongYaoAwakeData.Count; j++)
                        {
                            if (RongYaoAwakeData[j].BaseID == list_cons[i].Id)
                            {
                                if (RongYaoAwakeData[j].SuitID > list_cons[i].Id * 100)
                                {
                                    grandson_tran.gameObject.SetActive(false);
                                }
                                break;
                            }
                        }
                    }
                }                
            }
        }

        // Suit id / 100 is redrawn even if a different suit is selected, since the event names the
        // entry directly.
        InitMainProgress(id / 100);
        InitRightPanel(id);
        CheckSkillState();
        CheckLeftListRedPoint();

        Shark.FB_RongYaoSuit suitData = FB_RongYaoSuitProvider.Instance.GetDataById(m_curSelectSuitId);
        if (null != suitData)
        {
            UpdateSuitData(suitData);
        }

    }
    /// <summary>
    /// Adds slot keys that IsUnlock now accepts to m_unlockItemList, checking Contains so no key
    /// appears twice; the slot map itself is left as it is.
    /// </summary>
    private void UpdateSuitData(Shark.FB_RongYaoSuit data)
    {
        var temporaryDict = new List<int>(m_suitItemsDict.Keys);

        for (int i = 0; i < temporaryDict.Count; i++)
        {
            if (IsUnlock(temporaryDict[i], m_suitItemsDict[temporaryDict[i]]) && false == m_unlockItemList.Contains(temporaryDict[i]))
            {
                m_unlockItemList.Add(temporaryDict[i]);
            }
        }
    }

    
    /// <summary>
    /// The skill icon is shown in color only when no entry under the selected suit's ChildList has
    /// an active Lock, gray otherwise; if the suit row or its ChildList is missing it stays in
    /// color.
    /// </summary>
    private void CheckSkillState()
    {
        bool Unlock = true;

        Transform tran = m_suitTable.transform.Find(m_curSelectSuitId.ToString());

        if (null != tran)
        {
            Transform tran_child = tran.Find("ChildList");

            if (null != tran_child)
            {
                for (int i = 0; i < tran_child.childCount; i++)
                {
                    GameObject go = tran_child.GetChild(i).gameObject;

                    if (null != go)
                    {
                        Transform tran_grandson = go.transform.Find("Lock");

                        if(null != tran_grandson)
                        {
                            if(true == tran_grandson.gameObject.activeSelf)
                            {
                                Unlock = false;
                            }               
                        }
                    }
                }
            }
        }
            
        if (true == Unlock)
        {
            m_skillIcon.ClearGray();
        }
        else
        {
            m_skillIcon.SetGray();
        }
    }

    /// <summary>
    /// For each entry row, derives the current row id as InitRightPanel does and lights its
    /// RedPoint when not at max and the backpack holds enough for the next step: the upgrade item
    /// if awakened, the awake item if not. A parent's RedPoint shows when any of its entries lit
    /// one; rows whose names do not parse are skipped.
    /// </summary>
    private void CheckLeftListRedPoint()
    {
        for (int i = 0; i < m_suitTable.transform.childCount; i++)
        {
            Transform tran = m_suitTable.transform.GetChild(i);
            if (null != tran)
            {
                Transform tran_child = tran.Find("ChildList");

                if (null != tran_child)
                {
                    bool Flag = false;

                    for (int j = 0; j < tran_child.childCount; j++)
                    {
                        Transform tran_grandson = tran_child.GetChild(j);

                        if (null != tran_grandson)
                        {
                            int Id = -1;

                            if (!int.TryParse(tran_grandson.gameObject.name, out Id))
                            {
                                continue;
                            }

                            bool Unlock = false;

                            int new_id = Id * 100 + 1;

                            for (int k = 0; k < RongYaoAwakeData.Count; k++)
                            {
                                if (RongYaoAwakeData[k].BaseID == Id)
                                {
                                    if (RongYaoAwakeData[k].SuitID <= 0)
                                    {
                                        break;
                                    }

                                    Unlock = true;

                                    new_id = RongYaoAwakeData[k].SuitID;

                                    break;
                                }
                            }

                            // E.g. entry 1203 with SuitID 120306 is max and gets no red point;
                            // with no record it checks the awake cost of entry 1203.
                            bool IsMaxLevel = (new_id == Id * 100 + 6);

                            Transform tran_temp = tran_grandson.Find("RedPoint");
                            tran_temp.gameObject.SetActive(false);

                            if (IsMaxLevel == false)
                            {
                                if (true == Unlock)
                                {
                                    Shark.FB_RongYaoCollectionUpdate fb_update = FB_RongYaoCollectionUpdateProvider.Instance.GetDataById(new_id);

                                    if (null != fb_update)
                                    {
                                        int itemId = fb_update.GetUpdateItemList(m_curFakeObjIndex);

                                        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);

                                        if (itemCount >= fb_update.GetUpdateItemNumList(m_curFakeObjIndex))
                                        {
                                            Flag = true;
                                            tran_temp.gameObject.SetActive(true);
                                        }
                                    }
                                }
                                else
                                {
                                    Shark.FB_RongYaoCollectionAwake fb_awake = FB_RongYaoCollectionAwakeProvider.Instance.GetDataById(Id);

                                    if (null != fb_awake)
                                    {
                                        int itemId = fb_awake.GetAwakeItemList(m_curFakeObjIndex);

                                        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);

                                        if (itemCount >= fb_awake.GetAwakeItemNumList(m_curFakeObjIndex))
                                        {
                                            Flag = true;
                                            tran_temp.gameObject.SetActive(true);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    tran = tran.Find("RedPoint");
                    tran.gameObject.SetActive(Flag);
                }
            }
        }
    }

    #endregion
    #endregion

    /// <summary>
    /// go is m_skillIcon, whose name ResetSkill set to the skill id; a name that is not a number
    /// opens nothing.
    /// </summary>
    public void OnSkillBtnClick(GameObject go)
    {
        int Id = -1;

        if (!int.TryParse(go.name, out Id))
        {
            return;
        }     

        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.ui_clickXinlongyao);

        Singleton<TipsManager>.Instance.ShowNewSkillTips(SkillTipType.NewSkillTips, Id);
    }

    /// <summary>
    /// Checks the awake cost of entry CurId for the current column and sends
    /// CG_RongYaoStarUpdate_Ask with CurId only when the backpack holds enough, without relying on
    /// the button state.
    /// </summary>
    private void OnJiHuoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.ui_clickqiangxia);

        Shark.FB_RongYaoCollectionAwake data = FB_RongYaoCollectionAwakeProvider.Instance.GetDataById(CurId);

        if (null == data)
        {
            return;
        }

        int itemId = data.GetAwakeItemList(m_curFakeObjIndex);
        int itemNum = data.GetAwakeItemNumList(m_curFakeObjIndex);

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) < itemNum)
        {
            return;
        }

        Shark.CG_RongYaoStarUpdate_Ask vAsk = new Shark.CG_RongYaoStarUpdate_Ask();
        vAsk.Id = CurId;

        Shark.NetworkSystem.Instance.SendMessage(vAsk);
    }

    /// <summary>
    /// Checks the cost from the update row m_curLevelUpId picked by InitRightPanel, then sends the
    /// same request type with CurId as its id.
    /// </summary>
    private void OnLevelUpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.ui_clickqiangxia);

        Shark.FB_RongYaoCollectionUpdate data = FB_RongYaoCollectionUpdateProvider.Instance.GetDataById(m_curLevelUpId);

        if (null == data)
        {
            return;
        }

        int itemId = data.GetUpdateItemList(m_curFakeObjIndex);
        int itemNum = data.GetUpdateItemNumList(m_curFakeObjIndex);

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) < itemNum)
        {
            return;
        }

        Shark.CG_RongYaoStarUpdate_Ask vAsk = new Shark.CG_RongYaoStarUpdate_Ask();
        vAsk.Id = CurId;

        Shark.NetworkSystem.Instance.SendMessage(vAsk);
    }

    /// <summary>
    /// Applies the single look matching the selected entry, with slot = CurId % 100 - 1, so entry
    /// 1203 picks Wing. A slot item not in m_unlockItemList shows a tip and stops. Weapon and
    /// clothes find their fitting row by TypeID, wing and mount by ItemID; star soul sends
    /// CG_ShowStarSoulModel when StarSoulData.CanChangeModel allows. No matching slot or row does
    /// nothing.
    /// </summary>
    private void OnClickHuanHuaOneBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.ui_clickqiangxia);

        List<Shark.FB_FittingBase> listFittingBase = FB_FittingBaseProvider.Instance.ListData;

        List<int> temporaryDict = new List<int>(m_suitItemsDict.Keys);

        int selIndex = CurId % 100 - 1;

        // 注意，此处使用表格.
        for (int i = 0; i < temporaryDict.Count; i++)
        {
            if (m_suitItemsDict[temporaryDict[i]] == selIndex)
            {
                if (false == m_unlockItemList.Contains(temporaryDict[i]))
                {
                    MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2000154));
                    return;
                }

                switch ((RongYaoAwakeUILogic.ItemType)m_suitItemsDict[temporaryDict[i]])
                {
                    case RongYaoAwakeUILogic.ItemType.Weapon:
                    case RongYaoAwakeUILogic.ItemType.Clothes:
                        {
                            for (int j = 0; j < listFittingBase.Count; j++)
                            {
                                if (temporaryDict[i] == listFittingBase[j].TypeID)
                                {
                                    HuanHuaFunc(listFittingBase[j]);
                                    return;
                                }
                            }
                        }
                        return;
                    case RongYaoAwakeUILogic.ItemType.Wing:
                    case RongYaoAwakeUILogic.ItemType.Mount:
                        {
                            for (int j = 0; j < listFittingBase.Count; j++)
                            {
                                if (temporaryDict[i] == listFittingBase[j].ItemID)
                                {
                                    HuanHuaFunc(listFittingBase[j]);
                                    return;
                                }
                            }
                        }
                        return;
                    case RongYaoAwakeUILogic.ItemType.StarSoul:
                        {
                            if (StarSoulData.CanChangeModel(temporaryDict[i]) == false)
                                return;

                            Shark.CG_ShowStarSoulModel vMsg = new Shark.CG_ShowStarSoulModel();
                            vMsg.m_Index = temporaryDict[i];
                            Shark.NetworkSystem.Instance.SendMessage(vMsg);
                        }
                        return;
                    default:
                        return;
                }
            }
        }
    }

    /// <summary>
    /// Applies every unlocked look of the selected suit with the same matching as the single
    /// button, moving to the next slot after each match; with no unlocked look it shows the tip and
    /// stops.
    /// </summary>
    private void OnClickHuanHuaAllBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.ui_clickqiangxia);

        if (m_unlockItemList.Count <= 0)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2000154));
            return;
        }

        List<Shark.FB_FittingBase> listFittingBase = FB_FittingBaseProvider.Instance.ListData;

        List<int> temporaryDict = new List<int>(m_suitItemsDict.Keys);

        for (int i = 0; i < temporaryDict.Count; i++)
        {
            if (true == m_unlockItemList.Contains(temporaryDict[i]))
            {
                switch ((RongYaoAwakeUILogic.ItemType)m_suitItemsDict[temporaryDict[i]])
                {
                    case RongYaoAwakeUILogic.ItemType.Wing:
                    case RongYaoAwakeUILogic.ItemType.Mount:
                        {
                            for (int j = 0; j < listFittingBase.Count; j++)
                            {
                                if (temporaryDict[i] == listFittingBase[j].ItemID)
                                {
                                    HuanHuaFunc(listFittingBase[j]);
                                    break;
                                }
                            }
                        }
                        break;
                    case RongYaoAwakeUILogic.ItemType.Weapon:
                    case RongYaoAwakeUILogic.ItemType.Clothes:
                        {
                            for (int j = 0; j < listFittingBase.Count; j++)
                            {
                                if (temporaryDict[i] == listFittingBase[j].TypeID)
                                {
                                    HuanHuaFunc(listFittingBase[j]);
                                    break;
                                }
                            }
                        }
                        break;
                    case RongYaoAwakeUILogic.ItemType.StarSoul:
                        {
                            if (StarSoulData.CanChangeModel(temporaryDict[i]) == false)
                                return;

                            Shark.CG_ShowStarSoulModel vMsg = new Shark.CG_ShowStarSoulModel();
                            vMsg.m_Index = temporaryDict[i];
                            Shark.NetworkSystem.Instance.SendMessage(vMsg);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Pet fittings go through SendFittingMountMsg; every other type, listed or not, sends
    /// CG_SetAvatar_Ask through SendFittingMsg. Null does nothing.
    /// </summary>
    private void HuanHuaFunc(Shark.FB_FittingBase vFittingBase)
    {
        if (null != vFittingBase)
        {
            switch ((Shark.EFittingType)vFittingBase.Type)
            {
                case Shark.EFittingType.EFittingType_Ride:
                case Shark.EFittingType.EFittingType_Weapon:
                case Shark.EFittingType.EFittingType_MinNiClothing:
                case Shark.EFittingType.EFittingType_Katana:
                    {
                        SendFittingMsg(vFittingBase);
                    }
                    break;
                case Shark.EFittingType.EFittingType_Pet:
                    {
                        SendFittingMountMsg(vFittingBase);
                    }
                    break;
                default:
                    {
                        SendFittingMsg(vFittingBase);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// The request carries the fitting row's type and id.
    /// </summary>
    private void SendFittingMsg(Shark.FB_FittingBase vFittingBase)
    {
        if (null != vFittingBase)
        {
            Shark.CG_SetAvatar_Ask vMsg = new Shark.CG_SetAvatar_Ask();
            vMsg.FittingType = vFittingBase.Type;
            vMsg.FittingId = vFittingBase.Id;
            Shark.NetworkSystem.Instance.SendMessage(vMsg);
        }
    }


    /// <summary>
    /// Uses the fitting id as a mount index and sends CG_PetSetSelMountIdx_Ask only when that mount
    /// is active and not already selected, so a repeat press sends nothing.
    /// </summary>
    private void SendFittingMountMsg(Shark.FB_FittingBase vFittingBase)
    {
        if (null == PlayerPetData)
        {
            return;
        }

        int index = (int)vFittingBase.Id;

        if (PlayerPetData.IsActiveMount(index) == false)
        {
            return;
        }

        if (PlayerPetData.SelMountIdx == index)
        {
            return;
        }

        Shark.CG_PetSetSelMountIdx_Ask vMsg = new Shark.CG_PetSetSelMountIdx_Ask();
        vMsg.Index = index;
        Shark.NetworkSystem.Instance.SendMessage(vMsg);
    }

    /// <summary>
    /// Same MenPai and sex mapping as GetTabFakeObjIndexByMenPai, but static; OnSuitParentBtnClick
    /// stores its result in m_tabDataIndex.
    /// </summary>
    public static int GetTabDataIndexByMenPai()
    {
        int tabIndex = 0;

        switch (Singleton<ObjManager>.Instance.MainPlayer.MenPai)
        {
            case (int)MENPAI.MENPAI_ZHENWU:
                tabIndex = 0;
                break;
            case (int)MENPAI.MENPAI_YINLONG:
                tabIndex = 1;
                break;
            case (int)MENPAI.MENPAI_JIUYOU:
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == (int)E_Sex.E_Sex_MAN)
                {
                    tabIndex = 2;
                }
                else
                {
                    tabIndex = 3;
                }
                break;
            case (int)MENPAI.MENPAI_XIAOYAO:
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == (int)E_Sex.E_Sex_MAN)
                {
                    tabIndex = 4;
                }
                else
                {
                    tabIndex = 5;
                }
                break;
        }

        return tabIndex;
    }

    /// <summary>
    /// Tells whether the player owns look itemId in slot itemIndex. Weapon and clothes need a
    /// fitting row of that type with matching TypeID and an avatar unit; wing needs a Katana row
    /// with matching ItemID and a wing unit; mount needs a Pet row with matching ItemID whose id is
    /// an active mount; star soul needs a level of 0 or more. Unknown slots give false.
    /// </summary>
    public bool IsUnlock(int itemId, int itemIndex)
    {
        switch ((RongYaoAwakeUILogic.ItemType)itemIndex)
        {
            case RongYaoAwakeUILogic.ItemType.Weapon:
                {
                    List<Shark.FB_FittingBase> listFittingBase = FB_FittingBaseProvider.Instance.ListData;

                    for (int i = 0; i < listFittingBase.Count; i++)
                    {
                        if ((int)Shark.EFittingType.EFittingType_Weapon == listFittingBase[i].Type
                            && itemId == listFittingBase[i].TypeID)
                        {
                            var itemInfo = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnit((int)listFittingBase[i].Id);

                            if (itemInfo != null)
                            {
                                // Any nonzero ExpireTime counts as owned; the value is not
                                // compared with the current time.
                                if (itemInfo.ExpireTime != 0)
                                    return true;
                            }
                        }
                    }
                }
                return false;
            case RongYaoAwakeUILogic.ItemType.Clothes:
                {
                    List<Shark.FB_FittingBase> listFittingBase = FB_FittingBaseProvider.Instance.ListData;

                    for (int i = 0; i < listFittingBase.Count; i++)
                    {
                        if ((int)Shark.EFittingType.EFittingType_MinNiClothing == listFittingBase[i].Type
                            && itemId == listFittingBase[i].TypeID)
                        {
                            var itemInfo = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnit((int)listFittingBase[i].Id);

                            if (itemInfo != null)
                            {
                                if (itemInfo.ExpireTime != 0)
                                    return true;
                            }
                        }
                    }
                }
                return false;
            case RongYaoAwakeUILogic.ItemType.Wing:
                {
                    List<Shark.FB_FittingBase> listFittingBase = FB_FittingBaseProvider.Instance.ListData;

                    for (int i = 0; i < listFittingBase.Count; i++)
                    {
                        if ((int)Shark.EFittingType.EFittingType_Katana == listFittingBase[i].Type
                            && itemId == listFittingBase[i].ItemID)
                        {
                            var itemInfo = GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit((int)listFittingBase[i].Id);

                            if (itemInfo != null)
                            {
                                if (itemInfo.ExpireTime != 0)
                                    return true;
                            }
                        }
                    }
                }
                return false;
            case RongYaoAwakeUILogic.ItemType.Mount:
                {
                    List<Shark.FB_FittingBase> listFittingBase = FB_FittingBaseProvider.Instance.ListData;

                    for (int i = 0; i < listFittingBase.Count; i++)
                    {
                        if ((int)Shark.EFittingType.EFittingType_Pet == listFittingBase[i].Type
                            && itemId == listFittingBase[i].ItemID
                            && GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount((int)listFittingBase[i].Id))
                        {
                            return true;
                        }
                    }
                }
                return false;
            case RongYaoAwakeUILogic.ItemType.StarSoul:
                {
                    if (this.StarSoulData.GetStarSoulLevel(itemId) >= 0)
                        return true;
                }
                return false;
            default:
                return false;
        }
    }
}
