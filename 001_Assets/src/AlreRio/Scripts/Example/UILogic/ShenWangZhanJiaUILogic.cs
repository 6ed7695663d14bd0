/*
 * Drives a Unity NGUI screen for a seasonal equipment set: six component slots plus a core slot, a
 * filtered bag list, a season countdown and summed attribute rows. Awake binds every widget from
 * the attribute list by fixed index, builds the season and stage filter buttons, then registers
 * the data events; it must run in that order, because the bag setup looks up the filter entries
 * named "-1" that binding creates. Equip, unequip, add, remove and training events all lead back
 * to the same refreshes: the main slots, the bag slots when the bag is open, the attribute rows
 * and the red points. The bag, training and history sub-panels each carry a boolean that stops a
 * second open while one is showing. The 3D model scene is loaded or shown through ZhanJiaManager
 * on Awake and destroyed in OnDestroy unless the get-path button has cleared m_isNeedDeleteScene.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
namespace Shark
{
    public class ShenWangZhanJiaUILogic : ComponentBase
    {
        /// <summary>
        /// Main-panel controls for components 2..7, where slot i holds component i + 2; component
        /// 1, the core, is kept apart in m_Core.
        /// </summary>
        private ZhanJiaItemCtrl[] EquipedList;
        private ZhanJiaItemCtrl m_Core;
        /// <summary>
        /// Bag-panel copies of the equipped slots, using the same i + 2 component mapping, with
        /// m_BagCore as the core; the bag panel binds these with double-click to unequip.
        /// </summary>
        private ZhanJiaItemCtrl[] BagEquipList;
        private ZhanJiaItemCtrl m_BagCore;
        private GameObject WrapSVContentObj;
        private ItemWrapScrollViewContent WrapSVContent;
        private GameObject BagPanel;
        private UIGrid BagItemList;
        private UIScrollView BagItemScrollView;
        private GameObject BagItemUnit;
        private GameObject BagEffectRoot;
        private UIScrollView SeasonScrollView;
        private Transform SeasonMaskList;
        private UILabel BagSeasonLabel;
        private GameObject SelectSeasonPanel;
        private UIScrollView QualityScrollView;
        private Transform QualityMaskList;
        private UILabel BagQualityLabel;
        private GameObject SelectQualityPanel;
        private UIScrollView JieScrollView;
        private Transform JieMaskList;
        private UILabel BagJieLabel;
        private GameObject SelectJiePanel;
        private GameObject m_seasonArrow;
        private GameObject m_seasonArrowOpened;
        private GameObject m_qualityArrow;
        private GameObject m_qualityArrowOpened;
        private GameObject m_jieArrow;
        private GameObject m_jieArrowOpened;
        private GameObject m_SeasonItemUnit;
        private GameObject m_JieItemUnit;
        private GameObject m_zhanJiaTrainPanel;
        private GameObject m_decomposeBtnRedPoint;
        private GameObject m_bagBtnRedPoint;
        private GameObject m_trainBtnRedPoint;
        private GameObject m_historyBtnRedPoint;
        /// <summary>
        /// Re-entry guards for the three sub-panels; each Show method returns at once while its
        /// flag is set, and the close handlers clear it.
        /// </summary>
        private bool m_isShowingEquipBag;
        private bool m_isShowingEquipTrain;
        private bool m_isShowingHistroyPanel;
        private GameObject m_attrRoot;
        private GameObject m_noAttr;
        private UILabel m_zhanJiaAttrLabel;
        private List<Transform> attrList;
        private List<Transform> zhanjiaAttrList;
        private List<SMDShenWangEquip> BagList;
        private GameObject m_HistroyPanel;
        private GameObject m_MainPanel;
        private UILabel m_DescLabel;
        private UIPanel m_seasonMaskPanel;
        private UIScrollView m_seasonMaskScrollView;
        private UISprite m_seasonBg;

        /// <summary>
        /// Wrap-list settings passed to ItemWrapScrollViewContent.Init: row size 82, at most 500
        /// logical indexes (OnGotoBack ignores any index outside 0..499), and 35 pooled row objects
        /// created by CreateItemObj.
        /// </summary>
        private int nItemSize = 82;
        private int nTotleCount = 500;
        private int nActualCount = 35;
        /// <summary>
        /// Bag filters; any value above zero keeps only matching items, and -1 (or 0, which
        /// int.TryParse yields when a button name does not parse) means no filter.
        /// </summary>
        private int SeasonMask = -1;
        private int QualityMask = -1;
        private int JieMask = -1;
        /// <summary>
        /// Read by OnDestroy; only OnGetPathBtnClick clears it, and only Awake sets it back to
        /// true.
        /// </summary>
        private bool m_isNeedDeleteScene = true;

        /// <summary>
        /// Shortcut to the shared player data; every lookup of the current season and of the
        /// equipped and bag items goes through it.
        /// </summary>
        private ZhanJiaData ZhanJiaData
        {
            get
            {
                return GameManager.gameManager.PlayerDataPool.ZhanJiaData;
            }
        }

        /// <summary>
        /// The order here matters: the arrays and lists must exist before InitBind fills them, and
        /// InitBind must run before OnEnable, because InitBagPanel finds the "-1" children that
        /// InitBind instantiates.
        /// </summary>
        public override void Awake()
        {
            m_isNeedDeleteScene = true;

            // Both slot arrays are sized 6 to match components 2..7; InitBind fills every index,
            // and later loops use Length, so this size and the binding indexes must change
            // together.
            EquipedList = new ZhanJiaItemCtrl[6];
            BagEquipList = new ZhanJiaItemCtrl[6];

            attrList = new List<Transform>();
            zhanjiaAttrList = new List<Transform>();
            BagList = new List<SMDShenWangEquip>();

            // OnEnable is called by hand here, so the event registrations and the first bag fill
            // happen during Awake.
            InitBind();
            OnEnable();
            InitEquipList();
            UpdateAttrRoot();
            UpdateBtnRedPoint();
            // The model scene is loaded only when ZhanJiaManager reports it is not loaded;
            // ShowBoss then runs from LoadFinish after the load, or right away when the scene is
            // already present.
            if(!GameManager.gameManager.ZhanJiaManager.IsLoaded)
            {
                GameManager.gameManager.ZhanJiaManager.LoadModelScene(LoadFinish);
            }
            else
            {
                GameManager.gameManager.ZhanJiaManager.ShowBoss();
            }
            // Update below only refreshes the season countdown text, and UpdateEndTime skips the
            // label write unless the shown second has changed.
            CreateUpdateTimer(UpdateTimerType.OneThousand);
        }

        private void LoadFinish()
        {
            GameManager.gameManager.ZhanJiaManager.ShowBoss();
        }

        /// <summary>
        /// Binds widgets purely by position in attr.m_lstGameObj (0..59) and attr.m_lstUIButton
        /// (0..16), so reordering the prefab lists silently rebinds everything. It also builds the
        /// season and stage filter lists at runtime from the config tables.
        /// </summary>
        public void InitBind()
        {
            AttributeList attr = GetAttrList();

            // Index 0 is the core and indexes 1..6 fill EquipedList[0..5], that is components
            // 2..7.
            m_Core = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[0]);
            EquipedList[0] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[1]);
            EquipedList[1] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[2]);
            EquipedList[2] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[3]);
            EquipedList[3] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[4]);
            EquipedList[4] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[5]);
            EquipedList[5] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[6]);

            // Indexes 8..13 are closed/open arrow pairs for the three filter drop-downs; the show
            // and close handlers switch each pair so that exactly one arrow of a pair is active.
            BagPanel = attr.m_lstGameObj[7];

            m_seasonArrow = attr.m_lstGameObj[8];
            m_seasonArrowOpened = attr.m_lstGameObj[9];
            m_qualityArrow = attr.m_lstGameObj[10];
            m_qualityArrowOpened = attr.m_lstGameObj[11];
            m_jieArrow = attr.m_lstGameObj[12];
            m_jieArrowOpened = attr.m_lstGameObj[13];

            SeasonScrollView = attr.m_lstGameObj[14].GetComponent<UIScrollView>();
            SeasonMaskList = attr.m_lstGameObj[15].transform;
            BagSeasonLabel = attr.m_lstGameObj[16].GetComponent<UILabel>();
            SelectSeasonPanel = attr.m_lstGameObj[17];

            QualityScrollView = attr.m_lstGameObj[18].GetComponent<UIScrollView>();
            QualityMaskList = attr.m_lstGameObj[19].transform;
            BagQualityLabel = attr.m_lstGameObj[20].GetComponent<UILabel>();
            SelectQualityPanel = attr.m_lstGameObj[21];

            JieScrollView = attr.m_lstGameObj[22].GetComponent<UIScrollView>();
            JieMaskList = attr.m_lstGameObj[23].transform;
            BagJieLabel = attr.m_lstGameObj[24].GetComponent<UILabel>();
            SelectJiePanel = attr.m_lstGameObj[25];

            // BagItemList and WrapSVContentObj are the same object (index 26), which is why
            // CreateItemObj can compare BagItemList's child count and then fetch the child from
            // WrapSVContent.
            BagItemList = attr.m_lstGameObj[26].GetComponent<UIGrid>();
            WrapSVContentObj = attr.m_lstGameObj[26];
            BagItemUnit = attr.m_lstGameObj[27];

            // Indexes 28..34 mirror the main-slot layout for the bag panel: 28 is the core and
            // 29..34 are components 2..7.
            m_BagCore = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[28]);
            BagEquipList[0] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[29]);
            BagEquipList[1] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[30]);
            BagEquipList[2] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[31]);
            BagEquipList[3] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[32]);
            BagEquipList[4] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[33]);
            BagEquipList[5] = CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[34]);

            m_SeasonItemUnit = attr.m_lstGameObj[35];
            m_JieItemUnit = attr.m_lstGameObj[36];

            // Six general attribute rows and two rows for the separately summed attributes;
            // UpdateAttrRoot shows at most this many entries and hides the unused rows.
            attrList.Clear();
            attrList.Add(attr.m_lstGameObj[37].transform);
            attrList.Add(attr.m_lstGameObj[38].transform);
            attrList.Add(attr.m_lstGameObj[39].transform);
            attrList.Add(attr.m_lstGameObj[40].transform);
            attrList.Add(attr.m_lstGameObj[41].transform);
            attrList.Add(attr.m_lstGameObj[42].transform);

            zhanjiaAttrList.Clear();
            zhanjiaAttrList.Add(attr.m_lstGameObj[43].transform);
            zhanjiaAttrList.Add(attr.m_lstGameObj[44].transform);
            m_attrRoot = attr.m_lstGameObj[45];
            m_noAttr = attr.m_lstGameObj[46];
            m_zhanJiaAttrLabel = attr.m_lstGameObj[47].GetComponent<UILabel>();

            m_zhanJiaTrainPanel = attr.m_lstGameObj[48];
            CheckAndAddComp<ZhanJiaTrainPanel>(m_zhanJiaTrainPanel, false);

            m_HistroyPanel = attr.m_lstGameObj[49];
            CheckAndAddComp<ZhanJiaHistroyPanel>(m_HistroyPanel, false);

            m_MainPanel = attr.m_lstGameObj[50];

            m_decomposeBtnRedPoint = attr.m_lstGameObj[51];
            m_bagBtnRedPoint = attr.m_lstGameObj[52];
            m_trainBtnRedPoint = attr.m_lstGameObj[53];
            m_historyBtnRedPoint = attr.m_lstGameObj[54];

            BagEffectRoot = attr.m_lstGameObj[55];

            m_DescLabel = attr.m_lstGameObj[56].GetComponent<UILabel>();

            BagItemScrollView = attr.m_lstGameObj[57].GetComponent<UIScrollView>();
            m_seasonMaskPanel = attr.m_lstGameObj[58].GetComponent<UIPanel>();
            m_seasonMaskScrollView = attr.m_lstGameObj[58].GetComponent<UIScrollView>();
            m_seasonBg = attr.m_lstGameObj[59].GetComponent<UISprite>();


            // Buttons 0 and 1 and 9..16 use NGUI EventDelegate lists, while 2..8 overwrite
            // UIEventListener.onClick, so a second bind replaces those handlers rather than
            // stacking them.
            attr.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseBtnOnClick));
            attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCloseBagPanelBtnClick));

            UIEventListener.Get(attr.m_lstUIButton[2].gameObject).onClick = OnShowSeasonBtnClick;
            // Season buttons are created newest-first by walking the table backwards, and only for
            // ids not later than the current season. Each button's name is its season id, so
            // OnSeasonBtnClick can parse the filter value back out of the GameObject name.
            List<FB_ShenWangZhanJiaBase> seasonList = FB_ShenWangZhanJiaBaseProvider.Instance.ListData;
            int count = 0;
            // count counts only the real season buttons; the "all" entry added below is not
            // included when the clip area is sized.
            for(int i = seasonList.Count - 1;i >= 0;i--)
            {
                if(seasonList[i].Id <= ZhanJiaData.CurrSeasonId)
                {
                    GameObject unit = UnityEngine.Object.Instantiate(m_SeasonItemUnit, SeasonMaskList) as GameObject;
                    unit.name = seasonList[i].Id.ToString();
                    unit.transform.Find("Label").GetComponent<UILabel>().text = seasonList[i].Tag;
                    unit.SetActive(true);
                    UIEventListener.Get(unit).onClick = OnSeasonBtnClick;
                    count += 1;
                }
            }
            // The "all seasons" entry is named "-1", which parses to -1 and so turns the filter
            // off; InitBagPanel also reads its label by that name to reset the header text.
            GameObject allSeason = UnityEngine.Object.Instantiate(m_SeasonItemUnit, SeasonMaskList) as GameObject;
            allSeason.name = "-1";
            allSeason.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1150070);
            allSeason.SetActive(true);
            UIEventListener.Get(allSeason).onClick = OnSeasonBtnClick;
            SeasonMaskList.GetComponent<UIGrid>().Reposition();

            // Sizes the drop-down for the number of season entries, for example 2 seasons gives a
            // clip height of 146.
            UpdateSeasonMaskListSize(count);

            UIEventListener.Get(attr.m_lstUIButton[3].gameObject).onClick = OnCloseSeasonBtnClick;

            UIEventListener.Get(attr.m_lstUIButton[4].gameObject).onClick = OnShowQualityBtnClick;
            // The quality drop-down is not built here: it uses the first six children already
            // under QualityMaskList, whose names are parsed as the quality filter, and one of them
            // must be named "-1" for InitBagPanel.
            for (int i = 0;i < 6;i++)
            {
                UIEventListener.Get(QualityMaskList.GetChild(i).gameObject).onClick = OnQualityBtnClick;
            }
            UIEventListener.Get(attr.m_lstUIButton[5].gameObject).onClick = OnCloseQualityBtnClick;

            UIEventListener.Get(attr.m_lstUIButton[6].gameObject).onClick = OnShowJieBtnClick;
            // The highest Stage in the equipment table sets how many stage buttons are created;
            // for example a maximum of 4 yields buttons named 4, 3, 2, 1, followed by "-1" for all
            // stages.
            List<FB_ShenWangZhanJiaEquip> zhanjiaEquipList = FB_ShenWangZhanJiaEquipProvider.Instance.ListData;
            int maxStage = 0;
            for(int i = 0;i < zhanjiaEquipList.Count;i++)
            {
                if(zhanjiaEquipList[i].Stage > maxStage)
                {
                    maxStage = zhanjiaEquipList[i].Stage;
                }
            }
            // Stages are listed from highest to lowest; the label is the number followed by a
            // dictionary suffix, and the name stays the bare number for parsing.
            for(int i = maxStage;i > 0;i --)
            {
                GameObject unit = UnityEngine.Object.Instantiate(m_JieItemUnit, JieMaskList) as GameObject;
                unit.name = i.ToString();
                unit.transform.Find("Label").GetComponent<UILabel>().text = i.ToString() + StrDictionary.GetClientDictionaryString(60000045);
                UIEventListener.Get(unit).onClick = OnJieBtnClick;
                unit.SetActive(true);
            }
            // The "all stages" entry, named "-1" like the season one, is appended last and then
            // the grid is repositioned so the new children are laid out.
            GameObject allJie = UnityEngine.Object.Instantiate(m_JieItemUnit, JieMaskList) as GameObject;
            allJie.name = "-1";
            allJie.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1150072);
            allJie.SetActive(true);
            UIEventListener.Get(allJie).onClick = OnJieBtnClick;
            JieMaskList.GetComponent<UIGrid>().Reposition();

            UIEventListener.Get(attr.m_lstUIButton[7].gameObject).onClick = OnCloseJieBtnClick;

            UIEventListener.Get(attr.m_lstUIButton[8].gameObject).onClick = OnGetPathBtnClick;
            attr.m_lstUIButton[9].onClick.Add(new EventDelegate(OnNullBtnClick));
            attr.m_lstUIButton[10].onClick.Add(new EventDelegate(OnDecomposeBtnClick));
            attr.m_lstUIButton[11].onClick.Add(new EventDelegate(OnTrainBtnClick));
            attr.m_lstUIButton[12].onClick.Add(new EventDelegate(OnCloseTrainPanelBtnClick));
            attr.m_lstUIButton[13].onClick.Add(new EventDelegate(OnHistroyBtnClick));
            attr.m_lstUIButton[14].onClick.Add(new EventDelegate(OnCloseHistroyPanelBtnClick));
            attr.m_lstUIButton[15].onClick.Add(new EventDelegate(MainPanelMoreInfo));
            attr.m_lstUIButton[16].onClick.Add(new EventDelegate(HistoryMoreInfo));
        }

        /// <summary>
        /// Picks one of four fixed layouts for the season drop-down: 1, 2 or 3 entries give clip
        /// heights 100, 146 and 184 with panel offsets -43, -19 and 2, and any other count,
        /// including 0, uses 236 with offset 24. The background sprite's height and collider follow
        /// the clip height, and the scroll view is reset so the list starts at its top.
        /// </summary>
        private void UpdateSeasonMaskListSize(int count)
        {
            switch(count)
            {
                case 1:
                    m_seasonMaskPanel.baseClipRegion = new Vector4(0,0,140,100);
                    m_seasonMaskPanel.clipOffset = new Vector2(0,0);
                    m_seasonMaskPanel.transform.localPosition = new Vector3(0,-43,0);
                    m_seasonBg.height = 100;
                    m_seasonBg.ResizeCollider();
                    m_seasonMaskScrollView.ResetPosition();
                    break;
                case 2:
                    m_seasonMaskPanel.baseClipRegion = new Vector4(0,0,140,146);
                    m_seasonMaskPanel.clipOffset = new Vector2(0,0);
                    m_seasonMaskPanel.transform.localPosition = new Vector3(0,-19,0);
                    m_seasonBg.height = 146;
                    m_seasonBg.ResizeCollider();
                    m_seasonMaskScrollView.ResetPosition();
                    break;
                case 3:
                    m_seasonMaskPanel.baseClipRegion = new Vector4(0,0,140,184);
                    m_seasonMaskPanel.clipOffset = new Vector2(0,0);
                    m_seasonMaskPanel.transform.localPosition = new Vector3(0,2,0);
                    m_seasonBg.height = 184;
                    m_seasonBg.ResizeCollider();
                    m_seasonMaskScrollView.ResetPosition();
                    break;
                default:
                    m_seasonMaskPanel.baseClipRegion = new Vector4(0,0,140,236);
                    m_seasonMaskPanel.clipOffset = new Vector2(0,0);
                    m_seasonMaskPanel.transform.localPosition = new Vector3(0,24,0);
                    m_seasonBg.height = 236;
                    m_seasonBg.ResizeCollider();
                    m_seasonMaskScrollView.ResetPosition();
                    break;
            }
        }

        /// <summary>
        /// Calls OnDisable to unregister the event handlers, then destroys the model scene unless
        /// the get-path button asked for it to be kept.
        /// </summary>
        public override void OnDestroy()
        {
            OnDisable();
            if(m_isNeedDeleteScene)
            {
                GameManager.gameManager.ZhanJiaManager.DestroyScene();
            }
        }

        /// <summary>
        /// Refills the bag (filters reset to all) and then subscribes to eight data events;
        /// OnDisable removes the same eight with matching generic signatures, and any handler added
        /// here needs its pair added there.
        /// </summary>
        public override void OnEnable()
        {
            InitBagPanel();
            CEventManager.Instance.RegisterEvent(EEventType.Event_AddorDeleteZhanJiaItem, OnAddOrRemove);
            CEventManager.Instance.RegisterEvent<bool,long>(EEventType.Event_EquipZhanJiaItem, OnEquipedOrUnEquiped);
            CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowZhanJiaTrainPanel, ShowTrainPanel);
            CEventManager.Instance.RegisterEvent<SMDShenWangEquip>(EEventType.Event_ShowZhanJiaBagPanel, ShowBagPanel);
            CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowZhanJiaHistroyPanel, ShowHistroyPanel);
            CEventManager.Instance.RegisterEvent(EEventType.Event_ZhanJiaTrainUpdateMain, ZhanJiaTrainUpdate);
            CEventManager.Instance.RegisterEvent(EEventType.Event_ZhanJiaDecomposeSuccess, OnDecomposeSuccess);
            CEventManager.Instance.RegisterEvent(EEventType.Event_CheckZhanJiaRedPoint, UpdateBtnRedPoint);
        }

        /// <summary>
        /// Unregisters exactly what OnEnable registered and then tells AutoEquip to drop its look
        /// at this equipment.
        /// </summary>
        public override void OnDisable()
        {
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddorDeleteZhanJiaItem, OnAddOrRemove);
            CEventManager.Instance.UnRegisterEvent<bool,long>(EEventType.Event_EquipZhanJiaItem, OnEquipedOrUnEquiped);
            CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowZhanJiaTrainPanel, ShowTrainPanel);
            CEventManager.Instance.UnRegisterEvent<SMDShenWangEquip>(EEventType.Event_ShowZhanJiaBagPanel, ShowBagPanel);
            CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowZhanJiaHistroyPanel, ShowHistroyPanel);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_ZhanJiaTrainUpdateMain, ZhanJiaTrainUpdate);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_ZhanJiaDecomposeSuccess, OnDecomposeSuccess);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckZhanJiaRedPoint, UpdateBtnRedPoint);

            // Also reached from OnDestroy, so this runs whether the screen is disabled or
            // destroyed.
            GameManager.gameManager.PlayerDataPool.AutoEquip.RemoveLookZhanJia();
        }

        public override void Update()
        {
            UpdateEndTime();
        }

        /// <summary>
        /// Second component of the last countdown written; -1 makes the first check always write
        /// the label.
        /// </summary>
        int m_lastSecond = -1;

        /// <summary>
        /// Shows the time left until 23:59:59 on the current season's end day, or the ended text
        /// once that moment has passed. It returns without touching the label when the season row
        /// is missing or either time is -1.
        /// </summary>
        private void UpdateEndTime()
        {
            FB_ShenWangZhanJiaBase seasonData = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(ZhanJiaData.CurrSeasonId);
            if(seasonData == null)
            {
                return;
            }
            // A start or end of -1 marks a season without a time window, so no countdown is shown.
            if(seasonData.StartTime == -1 || seasonData.EndTime == -1)
            {
                return;
            }
            int endTime = seasonData.EndTime;
            // EndTime is a packed decimal YYYYMMDD: integer division by 10000 gives the year,
            // (value / 100) % 100 gives the month and value % 100 gives the day. Invalid digits
            // would make the DateTime constructor throw.
            DateTime end = new DateTime(endTime / 10000,(endTime / 100) % 100,endTime % 100,23,59,59);
            // DateTime(long) takes 100-nanosecond ticks, so multiplying by 10000 reads
            // CurServerTime as milliseconds counted from DateTime's zero point (year 1).
            DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
            if(end > now)
            {
                TimeSpan span = end - now;
                // The text is rebuilt only when the seconds part changes, about once a second,
                // even in the day format where seconds are not shown.
                if(m_lastSecond != span.Seconds)
                {
                    StringBuilder strTime = MyStrBuilder.Get();

                    // Only the largest non-zero unit and the next two are shown: 1 day 3 h 5 min 9
                    // s shows days, hours and minutes; 2 h 0 min 7 s shows hours, minutes and
                    // seconds; below a minute only seconds appear.
                    if(span.Days != 0)
                    {
                        strTime.Append(span.Days);
                        strTime.Append(Utils.Day);
                        strTime.Append(span.Hours);
                        strTime.Append(Utils.Hour);
                        strTime.Append(span.Minutes);
                        strTime.Append(Utils.Minute);
                    }
                    else if(span.Hours != 0)
                    {
                        strTime.Append(span.Hours);
                        strTime.Append(Utils.Hour);
                        strTime.Append(span.Minutes);
                        strTime.Append(Utils.Minute);
                        strTime.Append(span.Seconds);
                        strTime.Append(Utils.Second);
                    }
                    else if(span.Minutes != 0)
                    {
                        strTime.Append(span.Minutes);
                        strTime.Append(Utils.Minute);
                        strTime.Append(span.Seconds);
                        strTime.Append(Utils.Second);
                    }
                    else
                    {
                        strTime.Append(span.Seconds);
                        strTime.Append(Utils.Second);
                    }

                    string timeText = strTime.ToString();
                    MyStrBuilder.Recycle(strTime);

                    m_lastSecond = span.Seconds;
                    m_DescLabel.text = StrDictionary.GetClientDictionaryString(1160021,timeText);
                }
            }
            else
            {
                m_DescLabel.text = StrDictionary.GetClientDictionaryString(30007025);
            }
        }

        /// <summary>
        /// Training changes levels that feed the attributes, so this refreshes the main slots and
        /// the attribute rows, and the bag slots only while the bag panel is open.
        /// </summary>
        private void ZhanJiaTrainUpdate()
        {
            if(BagPanel.activeSelf)
            {
                ResetBagEquipPanel();
            }
            InitEquipList();
            UpdateAttrRoot();
        }

        /// <summary>
        /// Adds up attributes from every equipped item of the current season, from four tables per
        /// item, into two id/value lists: ids 319 and 320 go to the two-row list and everything
        /// else to the six-row list. Equal ids are summed into a single entry by linear search, so
        /// the order of first appearance sets the row order.
        /// </summary>
        private void UpdateAttrRoot()
        {
            List<int> attrIdList = new List<int>();
            List<Int64> attrValueList = new List<Int64>();

            List<int> zhanjiaAttrIdList = new List<int>();
            List<Int64> zhanjiaAttrValueList = new List<Int64>();

            // The second argument 2 selects the same equipped record that OnTrainBtnClick and
            // OnEquipedOrUnEquiped query, whereas the bag listing uses 1. With no equipped items,
            // the no-attribute hint replaces the attribute block.
            SMDSeasonData seasonData = ZhanJiaData.GetSMDSeasonDataBySeasonId(ZhanJiaData.CurrSeasonId, 2);
            if(seasonData == null || seasonData.EquipList.Count <= 0)
            {
                m_attrRoot.SetActive(false);
                m_noAttr.SetActive(true);
                return;
            }
            m_noAttr.SetActive(false);

            FB_ShenWangZhanJiaBase infoData = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(ZhanJiaData.CurrSeasonId);
            if(infoData == null)
            {
                return;
            }
            // Season scaling in parts per ten thousand: AttrRatio 7500 gives 0.75, so an equipment
            // value of 200 adds (int)(150.0) = 150. The cast truncates, so 3 at 0.75 adds 2.
            float ratio = infoData.AttrRatio / 10000.0f;

            for(int i = 0;i < seasonData.EquipList.Count;i++)
            {
                SMDShenWangEquip item = seasonData.EquipList[i];
                if(item == null)
                {
                    continue;
                }
                FB_ShenWangZhanJiaEquip zhanjiaEquip = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(item.TabId);
                if(zhanjiaEquip != null)
                {
                    for(int j = 0;j < zhanjiaEquip.AttrIdListLength;j++)
                    {
                        // Each table's attribute list ends at the first negative id; later slots
                        // are not read.
                        if(zhanjiaEquip.GetAttrIdList(j) < 0)
                        {
                            break;
                        }
                        // Ids 319 and 320 replace this scaled value with the raw table value in
                        // the next branch, so only the other ids are scaled by the season ratio.
                        int addValue = (int)(zhanjiaEquip.GetAttrValueList(j) * ratio);

                        // The same split is repeated for make-level attributes below; legend and
                        // practice attributes go only to the general list and are never scaled.
                        if(zhanjiaEquip.GetAttrIdList(j) == 319 || zhanjiaEquip.GetAttrIdList(j) == 320)
                        {
                            addValue = zhanjiaEquip.GetAttrValueList(j);
                            if(zhanjiaAttrIdList.Contains(zhanjiaEquip.GetAttrIdList(j)))
                            {
                                for(int k = 0;k < zhanjiaAttrIdList.Count;k++)
                                {
                                    if(zhanjiaAttrIdList[k] == zhanjiaEquip.GetAttrIdList(j))
                                    {
                                        zhanjiaAttrValueList[k] += addValue;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                zhanjiaAttrIdList.Add(zhanjiaEquip.GetAttrIdList(j));
                                zhanjiaAttrValueList.Add(addValue);
                            }
                        }
                        else
                        {
                            if(attrIdList.Contains(zhanjiaEquip.GetAttrIdList(j)))
                            {
                                for(int k = 0;k < attrIdList.Count;k++)
                                {
                                    if(attrIdList[k] == zhanjiaEquip.GetAttrIdList(j))
                                    {
                                        attrValueList[k] += addValue;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                attrIdList.Add(zhanjiaEquip.GetAttrIdList(j));
                                attrValueList.Add(addValue);
                            }
                        }
                    }
                }

                // Legend bonuses are keyed by season and table id: season 3 with TabId 4021 looks
                // up 3 * 100000 + 4021 = 304021, which assumes TabId stays below 100000.
                FB_ShenWangZhanJiaLegendAttr legendData = FB_ShenWangZhanJiaLegendAttrProvider.Instance.GetDataById(seasonData.SeasonId * 100000 + item.TabId);
                if(legendData != null)
                {
                    for(int j = 0;j < legendData.AttrIdListLength;j++)
                    {
                        if(legendData.GetAttrIdList(j) < 0)
                        {
                            break;
                        }
                        if(attrIdList.Contains(legendData.GetAttrIdList(j)))
                        {
                            for(int k = 0;k < attrIdList.Count;k++)
                            {
                                if(attrIdList[k] == legendData.GetAttrIdList(j))
                                {
                                    attrValueList[k] += legendData.GetAttrValueList(j);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            attrIdList.Add(legendData.GetAttrIdList(j));
                            attrValueList.Add(legendData.GetAttrValueList(j));
                        }
                    }
                }

                // Make-level rows are keyed by component and level regardless of season, for
                // example component 4 at level 12 gives 4012; levels must stay below 1000.
                int makeLevelId = item.Component * 1000 + ZhanJiaData.GetLevelByComponent(seasonData.MakeLevelData,item.Component);
                FB_ShenWangZhanJiaMakeLevelUp makeData = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(makeLevelId);
                if(makeData != null)
                {
                    for(int j = 0;j < makeData.AttrIdListLength;j++)
                    {
                        if(makeData.GetAttrIdList(j) < 0)
                        {
                            break;
                        }
                        int addValue = (int)(makeData.GetAttrValueList(j) * ratio);

                        if(makeData.GetAttrIdList(j) == 319 || makeData.GetAttrIdList(j) == 320)
                        {
                            addValue = makeData.GetAttrValueList(j);
                            if(zhanjiaAttrIdList.Contains(makeData.GetAttrIdList(j)))
                            {
                                for(int k = 0;k < zhanjiaAttrIdList.Count;k++)
                                {
                                    if(zhanjiaAttrIdList[k] == makeData.GetAttrIdList(j))
                                    {
                                        zhanjiaAttrValueList[k] += addValue;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                zhanjiaAttrIdList.Add(makeData.GetAttrIdList(j));
                                zhanjiaAttrValueList.Add(addValue);
                            }
                        }
                        else
                        {
                            if(attrIdList.Contains(makeData.GetAttrIdList(j)))
                            {
                                for(int k = 0;k < attrIdList.Count;k++)
                                {
                                    if(attrIdList[k] == makeData.GetAttrIdList(j))
                                    {
                                        attrValueList[k] += addValue;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                attrIdList.Add(makeData.GetAttrIdList(j));
                                attrValueList.Add(addValue);
                            }
                        }
                    }
                }

                // Practice rows add the season in front of the component key: season 3, component
                // 4, level 12 gives 300000 + 4000 + 12 = 304012.
                int practiceLevelId = seasonData.SeasonId * 100000 + item.Component * 1000 + ZhanJiaData.GetLevelByComponent(seasonData.PracticeLevelData,item.Component);
                FB_ShenWangZhanJiaPracticeLevelUp practiceData = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(practiceLevelId);
                if(practiceData != null)
                {
                    for(int j = 0;j < practiceData.AttrIdListLength;j++)
                    {
                        if(practiceData.GetAttrIdList(j) < 0)
                        {
                            break;
                        }
                        if(attrIdList.Contains(practiceData.GetAttrIdList(j)))
                        {
                            for(int k = 0;k < attrIdList.Count;k++)
                            {
                                if(attrIdList[k] == practiceData.GetAttrIdList(j))
                                {
                                    attrValueList[k] += practiceData.GetAttrValueList(j);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            attrIdList.Add(practiceData.GetAttrIdList(j));
                            attrValueList.Add(practiceData.GetAttrValueList(j));
                        }
                    }
                    // A practice row also carries a separate legend attribute list, summed
                    // unscaled into the general list like the other unscaled sources.
                    for(int j = 0;j < practiceData.LegendAttrIdListLength;j++)
                    {
                        if(practiceData.GetLegendAttrIdList(j) < 0)
                        {
                            break;
                        }
                        if(attrIdList.Contains(practiceData.GetLegendAttrIdList(j)))
                        {
                            for(int k = 0;k < attrIdList.Count;k++)
                            {
                                if(attrIdList[k] == practiceData.GetLegendAttrIdList(j))
                                {
                                    attrValueList[k] += practiceData.GetLegendAttrValueList(j);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            attrIdList.Add(practiceData.GetLegendAttrIdList(j));
                            attrValueList.Add(practiceData.GetLegendAttrValueList(j));
                        }
                    }
                }
            }

            // Rows past the number of collected ids are hidden; any ids past the sixth are summed
            // but have no row to appear in.
            for(int i = 0;i < attrList.Count;i++)
            {
                if(i < attrIdList.Count)
                {
                    attrList[i].gameObject.SetActive(true);
                    attrList[i].Find("Attr").GetComponent<UILabel>().text = UIManager.GetAttrNameById(attrIdList[i]);
                    UITool.AdjustLabelXSpace(attrList[i].Find("Attr").GetComponent<UILabel>(), "：");
                    attrList[i].Find("Cur").GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(attrValueList[i], (EPropertyType)attrIdList[i]);
                }
                else
                {
                    attrList[i].gameObject.SetActive(false);
                }
            }

            // Same fill for the two rows holding ids 319 and 320.
            for(int i = 0;i < zhanjiaAttrList.Count;i++)
            {
                if(i < zhanjiaAttrIdList.Count)
                {
                    zhanjiaAttrList[i].gameObject.SetActive(true);
                    zhanjiaAttrList[i].Find("Attr").GetComponent<UILabel>().text = UIManager.GetAttrNameById(zhanjiaAttrIdList[i]);
                    UITool.AdjustLabelXSpace(zhanjiaAttrList[i].Find("Attr").GetComponent<UILabel>(), "：");
                    zhanjiaAttrList[i].Find("Cur").GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(zhanjiaAttrValueList[i], (EPropertyType)zhanjiaAttrIdList[i]);
                }
                else
                {
                    zhanjiaAttrList[i].gameObject.SetActive(false);
                }
            }

            m_zhanJiaAttrLabel.text = StrDictionary.GetClientDictionaryString(1150011,infoData.Info);
            m_attrRoot.SetActive(true);
        }

        /// <summary>
        /// Fills the main-panel slots with the current season's equipped item per component (or
        /// null for an empty slot). Empty and filled slots both open the bag through
        /// OnNullBtnClick, and ResetUnit redraws the quality frame and glow.
        /// </summary>
        private void InitEquipList()
        {
            for(int i = 0;i < EquipedList.Length;i++)
            {
                SMDShenWangEquip item = ZhanJiaData.GetEquipedZhanJiaByComponent(ZhanJiaData.CurrSeasonId, i + 2);
                EquipedList[i].SetItem(item, i + 2, OnNullBtnClick, ZhanJiaData.CurrSeasonId);
                EquipedList[i].IsShowBtn(true);
                EquipedList[i].IsEquiped(true);
                this.ResetUnit(EquipedList[i], item, i + 2);
            }

            SMDShenWangEquip coreItem = ZhanJiaData.GetEquipedZhanJiaByComponent(ZhanJiaData.CurrSeasonId, 1);
            m_Core.SetItem(coreItem, 1, OnNullBtnClick, ZhanJiaData.CurrSeasonId);
            m_Core.IsShowBtn(true);
            m_Core.IsEquiped(true);
            this.ResetUnit(m_Core, coreItem, 1);
        }

        /// <summary>
        /// Redraws a slot's quality sprite and glow effect. Effects are grouped by name, for
        /// example layer 2 and component 5 give "Quality1_2_5", so the main panel (layer 1) and bag
        /// panel (layer 2) keep separate effects for the same component, and each redraw removes
        /// the old effect before any new one is made.
        /// </summary>
        private void ResetUnit(ZhanJiaItemCtrl ctrl, SMDShenWangEquip nItem, int component, int layer = 1)
        {
            StringBuilder SgroupName = MyStrBuilder.Get();
            SgroupName.Append("Quality1_");
            SgroupName.Append(layer);
            SgroupName.Append("_");
            SgroupName.Append(component);
            string groupName = SgroupName.ToString();
            MyStrBuilder.Recycle(SgroupName);

            Transform group = ctrl.transform;
            // Removal comes first so that clearing a slot or changing quality never leaves the
            // previous glow behind.
            EffectManager.Instance.RemoveByGroupName(groupName);

            // An empty slot clears the quality sprite and gets no effect; an item whose table row
            // is missing keeps its previous sprite.
            if(nItem == null)
            {
                group.Find("QualityIcon").GetComponent<UISprite>().spriteName = "";
                return;
            }
            FB_ShenWangZhanJiaEquip data = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(nItem.TabId);
            if(data != null)
            {
                group.Find("QualityIcon").GetComponent<UISprite>().spriteName = "quality_" + data.Quality;
                Transform effectRoot = group.Find("EffectRoot");
                string effectName = GetQualityString(data.Quality, layer);

                EffectManager.Instance.CreateEffect(effectName, effectRoot.gameObject, 0, groupName, -1);
            }
        }

        /// <summary>
        /// Maps quality 2..5 to an effect path, with a "_tip" variant for layer 2; other qualities
        /// or layers give an empty name.
        /// </summary>
        private string GetQualityString(int quality, int layer)
        {
            string effectName = "";
            if(layer == 1)
            {
                switch(quality)
                {
                    case 2:
                        effectName = "WSUIeffect/WS_UI_SWzhanjia_02_lan";
                        break;
                    case 3:
                        effectName = "WSUIeffect/WS_UI_SWzhanjia_02_zi";
                        break;
                    case 4:
                        effectName = "WSUIeffect/WS_UI_SWzhanjia_02_cheng";
                        break;
                    case 5:
                        effectName = "WSUIeffect/WS_UI_SWzhanjia_02_hong";
                        break;
                }
            }
            else if(layer == 2)
            {
                switch(quality)
                {
                    case 2:
                        effectName = "WSUIeffect/WS_UI_SWzhanjia_02_lan_tip";
                        break;
                    case 3:
                        effectName = "WSUIeffect/WS_UI_SWzhanjia_02_zi_tip";
                        break;
                    case 4:
                        effectName = "WSUIeffect/WS_UI_SWzhanjia_02_cheng_tip";
                        break;
                    case 5:
                        effectName = "WSUIeffect/WS_UI_SWzhanjia_02_hong_tip";
                        break;
                }
            }
            return effectName;
        }

        private void OnNullBtnClick()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
            ShowBagPanel();
        }

        /// <summary>
        /// Opens the bag with its pop animation unless it is already open. With an item, it goes to
        /// compare tips for that item; without one, the bag slots and the filtered list are
        /// refreshed.
        /// </summary>
        private void ShowBagPanel(SMDShenWangEquip vItem = null)
        {
            if(m_isShowingEquipBag)
            {
                return;
            }

            m_isShowingEquipBag = true;
            UIAnimationUtil.AddPopUIAnimation(1, BagPanel, false);
            if(vItem != null)
            {
                AutoSelectItem(vItem);
            }
            else
            {
                ResetBagEquipPanel();
                UpdateItemList();
            }
        }

        /// <summary>
        /// Stores the item as the current tip item and, only when the same component already has an
        /// equipped item, opens the compare tips for the two.
        /// </summary>
        private void AutoSelectItem(SMDShenWangEquip vItem)
        {
            if(vItem == null)
            {
                return;
            }
            SMDShenWangEquip equipedItem = ZhanJiaData.GetEquipedZhanJiaByComponent(ZhanJiaData.CurrSeasonId,vItem.Component);

            GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem = vItem;
            if(equipedItem != null)
            {
                Singleton<TipsManager>.Instance.ShowZhanJiaCompareTips(equipedItem,vItem);
            }
        }

        /// <summary>
        /// Resets all three filters to -1 and their header labels to the "-1" entries' text,
        /// refills the bag and closes every drop-down. It depends on InitBind having created the
        /// "-1" children of the season and stage lists.
        /// </summary>
        private void InitBagPanel()
        {
            QualityMask = -1;
            JieMask = -1;
            SeasonMask = -1;

            // Find returns null if no child is named "-1", and the chained calls then fail; the
            // quality list depends on that name coming from the prefab.
            UIManager.SetLabel(BagSeasonLabel, SeasonMaskList.Find("-1").Find("Label").GetComponent<UILabel>().text);
            UIManager.SetLabel(BagQualityLabel, QualityMaskList.Find("-1").Find("Label").GetComponent<UILabel>().text);
            UIManager.SetLabel(BagJieLabel, JieMaskList.Find("-1").Find("Label").GetComponent<UILabel>().text);

            ResetBagEquipPanel();
            InitLoopItemList();

            SelectSeasonPanel.SetActive(false);
            m_seasonArrow.SetActive(true);
            m_seasonArrowOpened.SetActive(false);
            SelectQualityPanel.SetActive(false);
            m_qualityArrow.SetActive(true);
            m_qualityArrowOpened.SetActive(false);
            SelectJiePanel.SetActive(false);
            m_jieArrow.SetActive(true);
            m_jieArrowOpened.SetActive(false);
        }

        //创建循环列表
        private void InitLoopItemList()
        {
            // Builds BagList from every season in the bag with the current filters, sorts it, and
            // initialises the wrap content with the pooled rows. UpdateItemList repeats the same
            // filtering but only resets the scroll position, so this should run once per enable,
            // while UpdateItemList serves filter and data changes.
            BagList.Clear();
            for(int i = 0;i < ZhanJiaData.ZhanJiaBagList.Count;i++)
            {
                List<SMDShenWangEquip> zhanjiaList = ZhanJiaData.GetSMDShenWangEquip(ZhanJiaData.ZhanJiaBagList[i].SeasonId, 1);
                for(int j = 0;j < zhanjiaList.Count;j++)
                {
                    FB_ShenWangZhanJiaEquip data = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(zhanjiaList[j].TabId);
                    if(data != null)
                    {
                        // Component 100 entries with a count of zero or less are not listed.
                        if(zhanjiaList[j].Component == 100 && zhanjiaList[j].Num <= 0)
                        {
                            continue;
                        }
                        // Filters combine with AND: for example SeasonMask 3 with QualityMask 4
                        // keeps only quality-4 items from season 3, while any mask of 0 or below
                        // is ignored.
                        if(SeasonMask > 0 && SeasonMask != ZhanJiaData.ZhanJiaBagList[i].SeasonId)
                        {
                            continue;
                        }
                        if(QualityMask > 0 && QualityMask != data.Quality)
                        {
                            continue;
                        }
                        if(JieMask > 0 && JieMask != data.Stage)
                        {
                            continue;
                        }
                        BagList.Add(zhanjiaList[j]);
                    }
                }
            }
            // The sort comes from ZhanJiaData, so the bag order is decided there and not in this
            // class.
            BagList.Sort(ZhanJiaData.SortBagItem);
            WrapSVContent = CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj);
            // The same callback serves both scroll directions; it receives the logical index and
            // the pooled row to fill.
            WrapSVContent.Init(nItemSize, nTotleCount, nActualCount, OnGotoBack, OnGotoBack);
            CreateItemObj(nActualCount);
        }

        /// <summary>
        /// Rebuilds the filtered, sorted BagList and resets the wrap view to its first index; the
        /// rows read the new list through OnGotoBack.
        /// </summary>
        private void UpdateItemList()
        {
            BagList.Clear();
            for(int i = 0;i < ZhanJiaData.ZhanJiaBagList.Count;i++)
            {
                List<SMDShenWangEquip> zhanjiaList = ZhanJiaData.GetSMDShenWangEquip(ZhanJiaData.ZhanJiaBagList[i].SeasonId, 1);
                for(int j = 0;j < zhanjiaList.Count;j++)
                {
                    FB_ShenWangZhanJiaEquip data = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(zhanjiaList[j].TabId);
                    if(data != null)
                    {
                        if(zhanjiaList[j].Component == 100 && zhanjiaList[j].Num <= 0)
                        {
                            continue;
                        }
                        if(SeasonMask > 0 && SeasonMask != ZhanJiaData.ZhanJiaBagList[i].SeasonId)
                        {
                            continue;
                        }
                        if(QualityMask > 0 && QualityMask != data.Quality)
                        {
                            continue;
                        }
                        if(JieMask > 0 && JieMask != data.Stage)
                        {
                            continue;
                        }
                        BagList.Add(zhanjiaList[j]);
                    }
                }
            }
            BagList.Sort(ZhanJiaData.SortBagItem);
            Reposition();
        }

        /// <summary>
        /// Fills nCount pooled rows for logical indexes 0..nCount-1, reusing existing children by
        /// index and instantiating only the missing ones under the wrap content with identity
        /// transform. Indexes past BagList.Count get a null item and a click handler that does
        /// nothing.
        /// </summary>
        private void CreateItemObj(int nCount)
        {
            for(int i = 0;i < nCount;i++)
            {
                //加载动态数据
                SMDShenWangEquip dtItem = null;
                if(i < BagList.Count)
                {
                    dtItem = BagList[i];
                }

                //处理显示
                GameObject gObj = null;

                //获取显示对象(由于直接删除节点，导致Transform的count数一直在变化)
                if(i < BagItemList.transform.childCount)
                {
                    // Safe to index WrapSVContent here because it sits on the same object as
                    // BagItemList, whose child count was just checked.
                    gObj = WrapSVContent.transform.GetChild(i).gameObject;
                }
                else
                {
                    gObj = UnityEngine.Object.Instantiate(BagItemUnit) as GameObject;

                    gObj.name = i.ToString();
                    gObj.transform.parent = WrapSVContent.transform;
                    gObj.transform.localPosition = Vector3.zero;
                    gObj.transform.localRotation = Quaternion.identity;
                    gObj.transform.localScale = Vector3.one;
                    gObj.SetActive(true);
                }

                //赋值
                ZhanJiaItemCtrl ctrl = CheckAndAddComp<ZhanJiaItemCtrl>(gObj);
                // The row control is fetched or added on each pass, so a reused row keeps its
                // control and only gets new data.
                ctrl.SetItem(dtItem);
                if(dtItem != null)
                {
                    // Items whose season record (type 1) is not the current season have their
                    // combat display turned off. GetSMDSeasonDataByGuid is dereferenced directly,
                    // so each listed item is expected to have a season record.
                    if(ZhanJiaData.GetSMDSeasonDataByGuid(1, dtItem.Guid).SeasonId != ZhanJiaData.CurrSeasonId)
                    {
                        ctrl.IsShowCombat(false);
                        ctrl.UpdateCombat();
                    }
                    ctrl.IsShowBtn(true);
                    ctrl.IsEquiped(false);
                    ctrl.SetEquipDoubleClick();
                }
                else
                {
                    ctrl.SetBtnOnClickNone();
                }
            }

            // Run after all rows exist so the wrap content can pick up its children.
            WrapSVContent.CalChild(WrapSVContent.transform);
        }

        /// <summary>
        /// Wrap callback: fills the pooled row go for logical index nRealIndex. Valid indexes
        /// 0..499 are activated; those inside BagList show that item as in CreateItemObj, and those
        /// past it show an empty row with no click action.
        /// </summary>
        private void OnGotoBack(int nRealIndex, GameObject go)
        {
            // Indexes outside 0..nTotleCount-1 are ignored and the row is left as it was.
            if(nRealIndex >= 0 && nRealIndex < nTotleCount)
            {
                if(!go.activeSelf)
                {
                    go.SetActive(true);
                }

                ZhanJiaItemCtrl ctrl = CheckAndAddComp<ZhanJiaItemCtrl>(go);
                // Rows can hold items from older seasons, which get the same combat-display
                // handling as in CreateItemObj.
                if(nRealIndex < BagList.Count)
                {
                    SMDShenWangEquip dtItem = BagList[nRealIndex];
                    ctrl.SetItem(dtItem);

                    if(dtItem != null)
                    {
                        if(ZhanJiaData.GetSMDSeasonDataByGuid(1, dtItem.Guid).SeasonId != ZhanJiaData.CurrSeasonId)
                        {
                            ctrl.IsShowCombat(false);
                            ctrl.UpdateCombat();
                        }
                        ctrl.IsShowBtn(true);
                        ctrl.IsEquiped(false);
                        ctrl.SetEquipDoubleClick();
                    }
                }
                else
                {
                    ctrl.SetItem((SMDShenWangEquip)null);
                    ctrl.SetBtnOnClickNone();
                }
            }
        }

        /// <summary>
        /// Scrolls back to logical index 0 after BagList changes, so the view never points past the
        /// end of a shorter filtered list.
        /// </summary>
        private void Reposition()
        {
            WrapSVContent.ResetPosition(0);
        }

        /// <summary>
        /// Bag-panel version of InitEquipList: it uses the SetItem(component, item) overload, binds
        /// double-click to unequip and draws effects on layer 2 so they do not clash with the main
        /// panel's layer 1 groups.
        /// </summary>
        private void ResetBagEquipPanel()
        {
            for(int i = 0;i < BagEquipList.Length;i++)
            {
                SMDShenWangEquip item = ZhanJiaData.GetEquipedZhanJiaByComponent(ZhanJiaData.CurrSeasonId, i + 2);
                BagEquipList[i].SetItem(i + 2, item);
                BagEquipList[i].IsShowBtn(true);
                BagEquipList[i].IsEquiped(true);
                BagEquipList[i].SetUnEquipDoubleClick();
                this.ResetUnit(BagEquipList[i], item, i + 2, 2);
            }

            SMDShenWangEquip coreItem = ZhanJiaData.GetEquipedZhanJiaByComponent(ZhanJiaData.CurrSeasonId, 1);
            m_BagCore.SetItem(1, coreItem);
            m_BagCore.IsShowBtn(true);
            m_BagCore.IsEquiped(true);
            m_BagCore.SetUnEquipDoubleClick();
            this.ResetUnit(m_BagCore, coreItem, 1, 2);
        }

        /// <summary>
        /// Handles the add/delete event: the bag is refreshed only while it is open, and the main
        /// slots, attributes and red points every time.
        /// </summary>
        private void OnAddOrRemove()
        {
            if(BagPanel.activeSelf)
            {
                ResetBagEquipPanel();
                UpdateItemList();
            }
            InitEquipList();
            UpdateAttrRoot();
            UpdateBtnRedPoint();
        }

        /// <summary>
        /// Handles equip and unequip. On equip with a positive guid, a one-shot effect plays on the
        /// bag slot the item went into: components 2..7 map to BagEquipList[Component - 2] and
        /// component 1 to the core. Then the same refreshes as OnAddOrRemove run.
        /// </summary>
        private void OnEquipedOrUnEquiped(bool isUnEquip, Int64 guid = -1)
        {
            if(BagPanel.activeSelf)
            {
                if(isUnEquip == false && guid > 0)
                {
                    SMDShenWangEquip equip = ZhanJiaData.GetZhanJiaByGuid(ZhanJiaData.CurrSeasonId, 2, guid);
                    if(equip != null)
                    {
                        // The range check keeps Component - 2 within 0..5; components outside 1..7
                        // get no effect.
                        if(equip.Component >= 2 && equip.Component <= 7)
                        {
                            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_SWzhanjia_01", BagEquipList[equip.Component - 2].gameObject, 0, "WS_UI_SWzhanjia_01", 1000);
                        }
                        else if(equip.Component == 1)
                        {
                            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_SWzhanjia_01", m_BagCore.gameObject.gameObject, 0, "WS_UI_SWzhanjia_01", 1000);
                        }
                    }
                }

                ResetBagEquipPanel();
                UpdateItemList();
            }
            InitEquipList();
            UpdateAttrRoot();
            UpdateBtnRedPoint();
        }

        /// <summary>
        /// Used as both the effect path suffix and its group name.
        /// </summary>
        string DECOMPOSE_EFFECT_NAME = "WS_ui_shenwen_06";

        private void OnDecomposeSuccess()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(23050);
            EffectManager.Instance.CreateEffect("WSUIeffect/" + DECOMPOSE_EFFECT_NAME, BagEffectRoot, 0, DECOMPOSE_EFFECT_NAME, 1000);
        }

        /// <summary>
        /// Each red point reflects one ZhanJiaData check; this runs on every data change handled
        /// here and on the explicit red-point event.
        /// </summary>
        private void UpdateBtnRedPoint()
        {
            bool decomposeSign = ZhanJiaData.IsShowDecomposeRedPoint();
            bool bagSign = ZhanJiaData.IsShowBagRedPoint();
            bool trainSign = ZhanJiaData.IsShowTrainRedPoint();
            bool historySign = ZhanJiaData.IsShowAllHistoryTabRedPoint();

            m_decomposeBtnRedPoint.SetActive(decomposeSign);
            m_bagBtnRedPoint.SetActive(bagSign);
            m_trainBtnRedPoint.SetActive(trainSign);
            m_historyBtnRedPoint.SetActive(historySign);
        }

        /// <summary>
        /// Opens a help box; the dictionary text stores line breaks as the two characters backslash
        /// and n, which are turned into real newlines here.
        /// </summary>
        private void MainPanelMoreInfo()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
            string title = StrDictionary.GetClientDictionaryString(1150052);
            HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(1150053).Replace("\\n", "\n"), title);
        }

        private void HistoryMoreInfo()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
            string title = StrDictionary.GetClientDictionaryString(1150048);
            HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(1150049).Replace("\\n", "\n"), title);
        }

        /// <summary>
        /// Closes this screen by UI id; OnDestroy then handles event removal and the model scene.
        /// </summary>
        private void CloseBtnOnClick()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
            UIManager.CloseUI(586);
        }

        /// <summary>
        /// The flag is cleared right away, not just when the close animation ends, so the bag can
        /// be reopened during the animation; OnCloseBagPanel clears it again and hides the panel.
        /// </summary>
        public void OnCloseBagPanelBtnClick()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
            UIAnimationUtil.CommonCloseUI(BagPanel, OnCloseBagPanel);
            m_isShowingEquipBag = false;
        }

        private void OnCloseBagPanel()
        {
            m_isShowingEquipBag = false;
            BagPanel.SetActive(false);
        }

        /// <summary>
        /// Opening a drop-down swaps its arrow to the open state and scrolls the list to its start;
        /// choosing an entry or pressing close swaps it back.
        /// </summary>
        public void OnShowSeasonBtnClick(GameObject go)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            SelectSeasonPanel.SetActive(true);
            m_seasonArrow.SetActive(false);
            m_seasonArrowOpened.SetActive(true);
            SeasonScrollView.ResetPosition();
        }

        /// <summary>
        /// The filter value comes from the clicked button's name, for example "3" filters season 3
        /// and "-1" shows all; the list is refreshed before the header label is updated.
        /// </summary>
        public void OnSeasonBtnClick(GameObject go)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            int seaMask = -1;
            // If parsing fails, TryParse sets seaMask to 0, which the bag filter treats as no
            // filter.
            int.TryParse(go.name, out seaMask);
            SeasonMask = seaMask;
            UpdateItemList();

            Transform nLabelTransform = go.transform.Find("Label");
            if(nLabelTransform != null)
            {
                UIManager.SetLabel(BagSeasonLabel, nLabelTransform.GetComponent<UILabel>().text);
            }
            SelectSeasonPanel.SetActive(false);
            m_seasonArrow.SetActive(true);
            m_seasonArrowOpened.SetActive(false);
        }

        public void OnCloseSeasonBtnClick(GameObject go)
        {
            SelectSeasonPanel.SetActive(false);
            m_seasonArrow.SetActive(true);
            m_seasonArrowOpened.SetActive(false);
        }


        /// <summary>
        /// Same open pattern as the season drop-down, for quality.
        /// </summary>
        public void OnShowQualityBtnClick(GameObject go)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            SelectQualityPanel.SetActive(true);
            m_qualityArrow.SetActive(false);
            m_qualityArrowOpened.SetActive(true);
            QualityScrollView.ResetPosition();
        }

        /// <summary>
        /// Quality buttons are prefab children, so their names decide the filter value; an
        /// unparsable name gives 0, meaning all qualities.
        /// </summary>
        public void OnQualityBtnClick(GameObject go)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            int qtyMask = -1;
            int.TryParse(go.name, out qtyMask);
            QualityMask = qtyMask;
            UpdateItemList();

            Transform nLabelTransform = go.transform.Find("Label");
            if(nLabelTransform != null)
            {

                UIManager.SetLabel(BagQualityLabel, nLabelTransform.GetComponent<UILabel>().text);
            }
            SelectQualityPanel.SetActive(false);
            m_qualityArrow.SetActive(true);
            m_qualityArrowOpened.SetActive(false);
        }

        public void OnCloseQualityBtnClick(GameObject go)
        {
            SelectQualityPanel.SetActive(false);
            m_qualityArrow.SetActive(true);
            m_qualityArrowOpened.SetActive(false);
        }

        /// <summary>
        /// Same open pattern for the stage drop-down.
        /// </summary>
        public void OnShowJieBtnClick(GameObject go)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            SelectJiePanel.SetActive(true);
            m_jieArrow.SetActive(false);
            m_jieArrowOpened.SetActive(true);
            JieScrollView.ResetPosition();
        }

        /// <summary>
        /// Stage buttons are named by stage number when built, and "-1" for all, so the parsed name
        /// is the filter value.
        /// </summary>
        public void OnJieBtnClick(GameObject go)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            int jieMask = -1;
            int.TryParse(go.name, out jieMask);
            JieMask = jieMask;
            UpdateItemList();

            Transform nLabelTransform = go.transform.Find("Label");
            if(nLabelTransform != null)
            {
                UIManager.SetLabel(BagJieLabel, nLabelTransform.GetComponent<UILabel>().text);
            }
            SelectJiePanel.SetActive(false);
            m_jieArrow.SetActive(true);
            m_jieArrowOpened.SetActive(false);
        }

        public void OnCloseJieBtnClick(GameObject go)
        {
            SelectJiePanel.SetActive(false);
            m_jieArrow.SetActive(true);
            m_jieArrowOpened.SetActive(false);
        }

        /// <summary>
        /// Opens UI 592 and marks the model scene to be kept, so destroying this screen later does
        /// not destroy it.
        /// </summary>
        public void OnGetPathBtnClick(GameObject go)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
            // Nothing in this class sets the flag back to true after this, except a new Awake.
            m_isNeedDeleteScene = false;
            UIManager.ShowUI(592);
        }

        /// <summary>
        /// Opens UI 588; a success there arrives here as the decompose-success event.
        /// </summary>
        public void OnDecomposeBtnClick()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
            UIManager.ShowUI(588);
        }

        /// <summary>
        /// Training needs at least one equipped item in the current season; otherwise a tip is
        /// shown and the panel stays closed.
        /// </summary>
        public void OnTrainBtnClick()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
            List<SMDShenWangEquip> zhanjiaEquips = ZhanJiaData.GetSMDShenWangEquip(ZhanJiaData.CurrSeasonId, 2);
            if(zhanjiaEquips == null || zhanjiaEquips.Count == 0)
            {
                MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000046));
                return;
            }
            ShowTrainPanel();
        }

        /// <summary>
        /// Also reached through the show-train event with a target index; -1 is the default when
        /// opened from the button. The guard returns if training is already showing, and otherwise
        /// the bag is closed before the training panel opens.
        /// </summary>
        private void ShowTrainPanel(int index = -1)
        {
            if(m_isShowingEquipTrain)
            {
                return;
            }

            // The bag closes with its animation and its flag is cleared here, so the bag and
            // training panels are not both marked open.
            UIAnimationUtil.CommonCloseUI(BagPanel, OnCloseBagPanel);
            m_isShowingEquipBag = false;
            m_isShowingEquipTrain = true;


            // ProcessInit must come before Init(index), the same order the history panel uses.
            CheckAndAddComp<ZhanJiaTrainPanel>(m_zhanJiaTrainPanel).ProcessInit(null);
            CheckAndAddComp<ZhanJiaTrainPanel>(m_zhanJiaTrainPanel).Init(index);
            UIAnimationUtil.AddPopUIAnimation(1, m_zhanJiaTrainPanel, false);
        }

        /// <summary>
        /// The training panel's timers are removed before the close animation, and the flag is
        /// cleared at once so the panel can be reopened while it closes.
        /// </summary>
        public void OnCloseTrainPanelBtnClick()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
            CheckAndAddComp<ZhanJiaTrainPanel>(m_zhanJiaTrainPanel).RemoveAllTimer();
            UIAnimationUtil.CommonCloseUI(m_zhanJiaTrainPanel, OnCloseTrainPanel);
            m_isShowingEquipTrain = false;
        }

        private void OnCloseTrainPanel()
        {
            m_zhanJiaTrainPanel.SetActive(false);
        }

        /// <summary>
        /// History opens on the season before the current one.
        /// </summary>
        public void OnHistroyBtnClick()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
            ShowHistroyPanel(ZhanJiaData.CurrSeasonId - 1);
        }

        /// <summary>
        /// Hides the 3D model and the main panel and shows the history panel for the given season
        /// index. HideBoss runs before the guard, so a repeat call while history is open still
        /// hides the model.
        /// </summary>
        private void ShowHistroyPanel(int index)
        {
            // The close handler calls ShowBoss to undo this.
            GameManager.gameManager.ZhanJiaManager.HideBoss();
            if(m_isShowingHistroyPanel)
            {
                return;
            }
            // The bag is hidden at once without its close animation, and its flag is cleared
            // through OnCloseBagPanel.
            if(BagPanel.activeSelf)
            {
                OnCloseBagPanel();
            }

            m_isShowingHistroyPanel = true;
            m_MainPanel.SetActive(false);
            CheckAndAddComp<ZhanJiaHistroyPanel>(m_HistroyPanel).ProcessInit(null);
            CheckAndAddComp<ZhanJiaHistroyPanel>(m_HistroyPanel).InitSeasonList(index);
            m_HistroyPanel.SetActive(true);
        }

        /// <summary>
        /// Reverses ShowHistroyPanel: it shows the model and the main panel, starts the history
        /// close animation and clears the guard flag.
        /// </summary>
        public void OnCloseHistroyPanelBtnClick()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
            GameManager.gameManager.ZhanJiaManager.ShowBoss();
            UIAnimationUtil.CommonCloseUI(m_HistroyPanel, OnCloseHistroyPanel);
            m_MainPanel.SetActive(true);
            m_isShowingHistroyPanel = false;
        }

        /// <summary>
        /// Runs after the close animation and only deactivates the history panel.
        /// </summary>
        private void OnCloseHistroyPanel()
        {
            m_HistroyPanel.SetActive(false);
        }
    }
}
