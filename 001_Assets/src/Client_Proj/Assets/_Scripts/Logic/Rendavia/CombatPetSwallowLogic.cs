/*
 * Drives a panel where the player picks two war pets from a scrolling grid: the left one keeps
 * going and the right one is consumed. The panel previews their combined star progress and then
 * asks the server to merge them. Awake binds widgets by index, and Init rebuilds the grid from
 * WarPetData, naming each child with the pet's Guid so later handlers can parse the name back into
 * an id. Clicks go through OnWarPetBtnClick, which sets CurId via OnCenterSelect before refreshing
 * a side panel and keeps the two choices in m_LeftObj and m_RightObj. The merge button checks the
 * choices, confirms, and sends CG_WarPetDevourAsk after a one-second effect; a registered event
 * then fills the success panel.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Shark;

/// <summary>
/// Keeps no pet data of its own beyond the current selection; every number shown is read again from
/// WarPetData and the FB_ table providers each time it is needed.
/// </summary>
public class CombatPetSwallowLogic : ComponentBase
{
    #region 字段区
        #region 控件
            private UILabel             m_SuccessName1;
            private UILabel             m_SuccessName2;
            private UILabel             m_SuccessStar1;
            private UILabel             m_SuccessStar2;
            private UILabel             m_SuccessStarValue1;
            private UILabel             m_SuccessStarValue2;
            private UILabel             m_CurStarLabel;
            private UILabel             m_NextStarLabel;

            private UILabel             m_PopListLabel;
            private UISprite            m_PopListSign;
            private UIPanel             m_PopListPanel;

            private UIGrid              m_WarPetUnitList;
            private UIGrid              m_SkillGrid;
            private UIGrid              m_SkillGrid_Right;

            private Transform           m_WarPetUnitListTr;
            private Transform           m_SkillGridTr;
            private Transform           m_SkillGrid_RightTr;
            private UIScrollView        m_ScrollView;

            private GameObject          m_WarPetUnitPrefab     = null;
            private GameObject          m_RightTweenRoot;
            private GameObject          m_LeftTweenRoot;
            private GameObject          m_TianFuPrefab;
            private GameObject          m_SaveLeftIcon;
            private GameObject          m_SaveRightIcon;
            private GameObject          m_LeftObj;
            private GameObject          m_RightObj;
            private GameObject          m_LeftTips;
            private GameObject          m_RightTips;
            private GameObject          m_SelectTips;

            //吞食成功
            private GameObject          m_SwallowSuccessPanel;
            private GameObject          m_LeftSwallowUnit1;
            private GameObject          m_RightSwallowUnit2;
            /// <summary>
            /// Shown together during the one-second wait in DelayScendMessage, and hidden again
            /// both there and by OnDisable.
            /// </summary>
            private GameObject          m_SuccessEffect;
            private GameObject          m_SuccessEffectMask;
            private GameObject          m_NameObj;
            private GameObject          m_ArrowObj;

            private UIModel             m_LeftObjModel;
            private UIModel             m_RightObjModel;

            /// <summary>
            /// Holds the widget lists whose fixed positions InitBing reads; it is fetched once
            /// there and kept.
            /// </summary>
            private AttributeList       m_attrlist;
        #endregion
        #region 参数
            private int                 DecAdd          = 0;         
            private int                 UnlockCount     = 0;      
            /// <summary>
            /// Set by OnCenterSelect to the guid most recently clicked, and read by both side
            /// panels to pick the model and the talents.
            /// </summary>
            private int                 CurId           = -1;              //当前拥有的武宠ID
            /// <summary>
            /// Holds the same guid as CurId, kept so OnPanelOnEnable can restore a selection when
            /// the cached key carries none.
            /// </summary>
            private int                 CurSelectId     = -1;
            /// <summary>
            /// Copy of the left star label taken just before the request is sent, because that
            /// label is then cleared while the success panel still needs its old text.
            /// </summary>
            private string              LeftLabelText = "";
        #endregion
        ///解锁过瑞兽界面显示的武宠容器
        private List<SMDWarPetData>         UnlockWarPetList    = new List<SMDWarPetData>();
        /// <summary>
        /// Set to the consumed pet's table id just before its data is removed, while the guid can
        /// still be resolved.
        /// </summary>
        private int                         LastRightTabId      = 0;
        /// <summary>
        /// The numeric values matter: SetHideAllState compares the cast value with each pet's
        /// Quality, so ALL is 0 and GOLDEN is 6, and this order has to line up with the quality
        /// numbers.
        /// </summary>
        private enum SelecWarPetType
        {
            ALL,
            GREEN,
            BLUE,
            PURPLE,
            ORANGE,
            RED,
            GOLDEN,
        }
    #endregion
    #region 属性
        /// <summary>
        /// Looked up through GameManager on every access rather than cached, so it always reflects
        /// the player's current data pool.
        /// </summary>
        private WarPetData WarPetData
        {
            get
            {
                return GameManager.gameManager.PlayerDataPool.WarPetData;
            }
        }
    #endregion
    #region 事件

        /// <summary>
        /// Binding has to run before OnEnable, because Init and the panels use the bound widgets.
        /// The left retain toggle starts on, and the two side roots are animated with offsets 280
        /// and -200 over 0.3 seconds.
        /// </summary>
        public override void Awake()
        {
            InitBing();
            OnEnable();
            m_SaveLeftIcon.SetActive(true);
            UIAnimationUtil.Animation_6(m_RightTweenRoot, 280f, 0.3F);
            UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200f, 0.3F);
        }
        /// <summary>
        /// Registers the refresh and success events and rebuilds the grid with click wiring. It
        /// then restores a selection from the cached UI info; OnPanelOnEnable must follow Init
        /// because the selection lookup scans the children Init names.
        /// </summary>
        public override void OnEnable()
        {
            CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateSwallowPanel, Init);
            CEventManager.Instance.RegisterEvent(EEventType.Event_ShowSwallowSuccessPanel, ShowSwallowSuccessPanel);
            Init(true);
            OnPanelOnEnable();
            UIManager.AddCacheUIInfoToUI(585, 4);
        }
        /// <summary>
        /// Unregisters exactly the two handlers that OnEnable added, so repeated enable and disable
        /// cycles do not stack them. It also hides a merge effect that may still be running.
        /// </summary>
        public override void OnDisable()
        {
            CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateSwallowPanel, Init);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowSwallowSuccessPanel, ShowSwallowSuccessPanel);
            if (m_SuccessEffect != null && m_SuccessEffect.activeSelf) { m_SuccessEffect.SetActive(false); }
            if (m_SuccessEffectMask != null && m_SuccessEffectMask.activeSelf) { m_SuccessEffectMask.SetActive(false); }
            UIManager.SetLabel(m_CurStarLabel, "");
        }

    #endregion
    #region 函数

        /// <summary>
        /// Every widget comes from a fixed index in the attribute list, so the order of those lists
        /// in the scene and these indices must change together. Click handlers are added, not
        /// replaced, so this runs once per instance.
        /// </summary>
        private void InitBing()
        {
            m_attrlist = GetAttrList();
            m_WarPetUnitList = m_attrlist.m_lstGameObj[0].GetComponent<UIGrid>();
            m_WarPetUnitPrefab = m_attrlist.m_lstGameObj[1];
            m_ScrollView = m_attrlist.m_lstGameObj[2].GetComponent<UIScrollView>();
            m_RightTweenRoot = m_attrlist.m_lstGameObj[3];
            m_LeftTweenRoot = m_attrlist.m_lstGameObj[4];
            m_PopListPanel = m_attrlist.m_lstGameObj[5].GetComponent<UIPanel>();
            // The filter popup starts closed, matching the arrow's 0 degree rotation.
            m_PopListPanel.gameObject.SetActive(false);
            m_PopListSign = m_attrlist.m_lstGameObj[6].GetComponent<UISprite>();
            m_SkillGrid = m_attrlist.m_lstGameObj[7].GetComponent<UIGrid>();
            m_TianFuPrefab = m_attrlist.m_lstGameObj[8];
            m_SkillGrid_Right = m_attrlist.m_lstGameObj[9].GetComponent<UIGrid>();
            m_SaveLeftIcon = m_attrlist.m_lstGameObj[10];
            m_LeftTips = m_attrlist.m_lstGameObj[11];
            m_RightTips = m_attrlist.m_lstGameObj[12];
            m_SelectTips = m_attrlist.m_lstGameObj[13];
            m_SaveRightIcon = m_attrlist.m_lstGameObj[14];
            m_SwallowSuccessPanel = m_attrlist.m_lstGameObj[15];
            m_LeftSwallowUnit1 = m_attrlist.m_lstGameObj[16];
            m_RightSwallowUnit2 = m_attrlist.m_lstGameObj[17];
            m_LeftObjModel = CheckAndAddComp<UIModel>(m_attrlist.m_lstGameObj[18], true, null);
            m_RightObjModel = CheckAndAddComp<UIModel>(m_attrlist.m_lstGameObj[19], true, null);
            m_SuccessEffect = m_attrlist.m_lstGameObj[22];
            m_NameObj = m_attrlist.m_lstGameObj[23];
            m_ArrowObj = m_attrlist.m_lstGameObj[24];
            m_SuccessEffectMask = m_attrlist.m_lstGameObj[25];

            m_PopListLabel = m_attrlist.m_lstLabel[0];
            m_CurStarLabel = m_attrlist.m_lstLabel[1];
            m_NextStarLabel = m_attrlist.m_lstLabel[2];
            m_SuccessName1 = m_attrlist.m_lstLabel[3];
            m_SuccessName2 = m_attrlist.m_lstLabel[4];
            m_SuccessStar1 = m_attrlist.m_lstLabel[5];
            m_SuccessStar2 = m_attrlist.m_lstLabel[6];
            m_SuccessStarValue1 = m_attrlist.m_lstLabel[7];
            m_SuccessStarValue2 = m_attrlist.m_lstLabel[8];

            // Buttons 0 to 5 pick a quality filter and buttons 6 and 7 both toggle the filter
            // popup. Buttons 9 to 12 are the merge button, the two retain toggles and the success
            // panel's close button.
            m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSelectListClick1));
            m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(OnSelectListClick2));
            m_attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(OnSelectListClick3));
            m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(OnSelectListClick4));
            m_attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(OnSelectListClick5));
            m_attrlist.m_lstUIButton[5].onClick.Add(new EventDelegate(OnSelectListClick6));
            m_attrlist.m_lstUIButton[6].onClick.Add(new EventDelegate(OnSelectListClick0));
            m_attrlist.m_lstUIButton[7].onClick.Add(new EventDelegate(OnSelectListClick0));
            m_attrlist.m_lstUIButton[9].onClick.Add(new EventDelegate(TunShiBtnClick));
            m_attrlist.m_lstUIButton[10].onClick.Add(new EventDelegate(SaveLeftBtnClick));
            m_attrlist.m_lstUIButton[11].onClick.Add(new EventDelegate(SaveRightBtnClick));
            m_attrlist.m_lstUIButton[12].onClick.Add(new EventDelegate(CloseSwallowSuccessPanel));
            // These cached transforms are what the loops below walk; the grid components
            // themselves are used only for Reposition.
            m_WarPetUnitListTr = m_WarPetUnitList.transform;
            m_SkillGridTr = m_SkillGrid.transform;
            m_SkillGrid_RightTr = m_SkillGrid_Right.transform;
        }
        /// <summary>
        /// Each filter button maps to one enum value; in button order they run ALL, GOLDEN, RED,
        /// ORANGE, PURPLE, BLUE.
        /// </summary>
        public void OnSelectListClick1()
        {
            OnSelectListClick((int)SelecWarPetType.ALL);
        }
        public void OnSelectListClick2()
        {
            OnSelectListClick((int)SelecWarPetType.GOLDEN);
        }
        public void OnSelectListClick3()
        {
            OnSelectListClick((int)SelecWarPetType.RED);
        }
        public void OnSelectListClick4()
        {
           OnSelectListClick((int)SelecWarPetType.ORANGE);
        }
        public void OnSelectListClick5()
        {
           OnSelectListClick((int)SelecWarPetType.PURPLE);
        }
        public void OnSelectListClick6()
        {
           OnSelectListClick((int)SelecWarPetType.BLUE);        
        }
        /// <summary>
        /// Toggles the filter popup; the arrow sprite turns 180 degrees while the popup is open and
        /// back to 0 when it closes.
        /// </summary>
        public void OnSelectListClick0()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
            m_PopListPanel.gameObject.SetActive(!m_PopListPanel.gameObject.activeSelf);
            m_PopListSign.transform.localRotation = m_PopListPanel.gameObject.activeSelf ? Quaternion.Euler(0, 0, 180) : Quaternion.Euler(0, 0, 0);
            GetAttrList().m_lstUIButton[1].GetComponent<UISprite>().color = Color.white;
        }
        /// <summary>
        /// Applies a filter, then always closes the popup and resets the arrow to the closed state
        /// used by OnSelectListClick0.
        /// </summary>
        private void OnSelectListClick(int index)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
            SelectFunction(index);
            m_PopListPanel.gameObject.SetActive(false);
            m_PopListSign.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        /// <summary>
        /// Sets the popup caption from the string table, hides grid entries of other qualities and
        /// lays the grid out again. For a value outside the switch, strId stays -1.
        /// </summary>
        private void SelectFunction(int index)
        {
            int strId = -1;
            switch ((SelecWarPetType)index)
            {
                case SelecWarPetType.ALL:
                    strId = 2001040;
                    break;
                case SelecWarPetType.GOLDEN:
                    strId = 2001041;
                    break;
                case SelecWarPetType.RED:
                    strId = 2001042;
                    break;
                case SelecWarPetType.ORANGE:
                    strId = 2001043;
                    break;
                case SelecWarPetType.PURPLE:
                    strId = 2001044;
                    break;
                case SelecWarPetType.BLUE:
                    strId = 2001045;
                    break;
                case SelecWarPetType.GREEN:
                    strId = 2001046;
                    break;
            }
            UIManager.SetLabel(m_PopListLabel, StrDictionary.GetClientDictionaryString(strId));
            SetHideAllState(index);
            // Hiding children does not move the ones still visible, so the grid is repositioned to
            // close the gaps.
            m_WarPetUnitList.Reposition();
            ChoseBtn();
        }
        /// <summary>
        /// Rebuilds the grid. Every existing child is hidden and unmarked, both side panels and
        /// both selections are cleared, and then one child per sorted pet is reused by position or
        /// instantiated from the prefab. Spare children stay hidden, so the child count only grows.
        /// Called with true from OnEnable and with the event's flag on Event_UpdateSwallowPanel.
        /// </summary>
        private void Init(bool isInit = false)
        {
            //重置
            for (int i = 0; i < m_WarPetUnitListTr.childCount; i++)
            {
                Transform Trans = m_WarPetUnitListTr.GetChild(i);
                Trans.gameObject.SetActive(false);
                // Each child is expected to keep the prefab's IsMainSelect and IsTunSelect
                // children; if Find returns null, the .gameObject access throws.
                Trans.gameObject.transform.Find("IsMainSelect").gameObject.SetActive(false);
                Trans.gameObject.transform.Find("IsTunSelect").gameObject.SetActive(false);
            }
            UpdateLeftPanel(false);
            UpdateRightPanel(false);
            // Because the selections are cleared here, every refresh, including the one that
            // follows a merge, starts with nothing chosen.
            m_LeftObj = null;
            m_RightObj = null;
            //开始排序与刷新
            List<SMDWarPetData> sortingList = SortingWarPetItem();
            // The empty tip shows only when no pet passes the filter in SortingWarPetItem.
            m_SelectTips.SetActive(sortingList.Count == 0);
            int index = 0;
            int unlockCount = 0;
            for (int i = 0; i < sortingList.Count; i++)
            {
                GameObject go = null;
                // Children are reused by position, so after a rebuild their order follows the
                // sorted list.
                if (index < m_WarPetUnitListTr.childCount)
                {
                    go = m_WarPetUnitListTr.GetChild(index).gameObject;
                    go.SetActive(true);
                }
                else
                {
                    go = UnityEngine.Object.Instantiate(m_WarPetUnitPrefab, m_WarPetUnitListTr) as GameObject;
                }
                // Handlers are replaced only on an init pass. Clearing first keeps a reused child
                // from collecting a second delegate each time the panel is enabled.
                if (isInit == true)
                {
                    UIButton btnCrol = go.GetComponent<UIButton>();
                    btnCrol.onClick.Clear();
                    btnCrol.onClick.Add(new EventDelegate(OnWarPetBtnClick, go));
                }
                if(i < sortingList.Count)
                {
                    // The Guid string used as the name links the grid to the data.
                    // SetHideAllState, GetSelectId, SetSelectItemState and the click handlers all
                    // parse it back into an id.
                    go.name = sortingList[i].Guid.ToString();
                    if (ResetUnit(go.transform, sortingList[i].Guid))
                        unlockCount++;
                }
                else
                {
                    go.name = "LockUnit";
                    ResetLockUnit(go.transform);
                }
                index++;
            }
            
            // Restores label colours and re-enables the button on every named entry after the
            // rebuild.
            SetSelectItemState();
            // The scroll view jumps back to its start on an init pass, or when the counted number
            // differs from the stored UnlockCount.
            if(isInit)
            {
                UnlockCount = unlockCount;
                m_ScrollView.ResetPosition();
            }
            else if (UnlockCount != unlockCount)
            {
                UnlockCount = unlockCount;
                m_ScrollView.ResetPosition();
            }

            m_WarPetUnitList.Reposition();
        }
        /// <summary>
        /// For ALL every child is activated. For any other filter, each child whose name parses as
        /// an int is shown only when its pet's Quality equals the filter value; PURPLE is 3, for
        /// example, so only Quality 3 pets stay visible. Children with names that do not parse keep
        /// their current state.
        /// </summary>
        private void SetHideAllState(int quality)
        {
            if ((int)SelecWarPetType.ALL == quality)
            {
                for (int i = 0; i < m_WarPetUnitListTr.childCount; i++)
                {
                    m_WarPetUnitListTr.GetChild(i).gameObject.SetActive(true);
                }
            }
            else
            {
                for (int i = 0; i < m_WarPetUnitListTr.childCount; i++)
                {
                    Transform trans = m_WarPetUnitListTr.GetChild(i);
                    int guid = -1;
                    if (Int32.TryParse(trans.name, out guid))
                    {
                        if (quality == FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(guid)).Quality)
                        {
                            trans.gameObject.SetActive(true);
                        }
                        else
                        {
                            trans.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The cached value packs a guid and a tag as guid * 100 + tag, as written by
        /// OnCenterSelect. For 3701 the key is 3701 % 100 = 1 and the guid is 37. With any other
        /// key the last CurSelectId is used, or -1 if none is set; Mathf.Max turns a negative
        /// quotient into 0.
        /// </summary>
        private void OnPanelOnEnable()
        {
            int value = UIManager.GetCacheUIInfo();
            int key = value % 100;
            value = Mathf.Max(0, value / 100);

            int needId = -1;
            if (key == 1)
            {
                needId = value;
            }
            else if(CurSelectId != -1)
            {
                needId = CurSelectId;
            }
            ChoseBtn(needId);
        }
        private void ChoseBtn(int nId = -1)
        {
            GetSelectId(nId);
        }
        /// <summary>
        /// Picks a guid in priority order: an explicit needId above 0, then a candidate found by
        /// the grid scan, then WarPetData.SelectId, and otherwise -1.
        /// </summary>
        private long GetSelectId(int needId = -1)
        {
            int outSmallerLevelWarPetGuid = -1;
            int outNormalWarPetGuid = -1;
            int outFirstWarPetGuid = -1;
            long selectId = -1;
            int inittId = -1;

            selectId = WarPetData.SelectId;

            // A failed parse leaves guid at 0. The scan keeps the last child whose level is below
            // 0 and whose pet CanWarPetUnitLevelUp, so a later child overrides an earlier one.
            for (int i = 0; i < m_WarPetUnitListTr.childCount; i++)
            {
                int guid;
                Int32.TryParse( m_WarPetUnitListTr.GetChild(i).gameObject.name, out guid);
                if (WarPetData.GetWarPetLevelByGuid(guid) < 0 && WarPetData.CanWarPetUnitLevelUp(guid))
                {
                    outNormalWarPetGuid = guid;
                }
            }

            // An explicit id wins even when the scan found a candidate.
            if (needId > 0)
                return needId;

            if (outSmallerLevelWarPetGuid > 0)
                return outSmallerLevelWarPetGuid;
            if (outNormalWarPetGuid > 0)
                return outNormalWarPetGuid;
            if (outFirstWarPetGuid > 0)
                return outFirstWarPetGuid;
            if (selectId > 0)
                return selectId;

            return inittId;
        }
        /// <summary>
        /// Handles one click on a grid entry. Pets in the tactical set and the pet the main player
        /// is showing are refused with a tip, and a third pet is refused while both sides are
        /// filled. OnCenterSelect runs before any panel refresh because both panels read CurId. The
        /// right pet's Quality may never exceed the left's, and this is checked from whichever side
        /// is being filled.
        /// </summary>
        public void OnWarPetBtnClick(GameObject go)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            int nIndex = -1;
            // A failed parse leaves nIndex at 0, which the checks below then treat as a guid.
            Int32.TryParse(go.name, out nIndex);
            if (WarPetData.InInTactical(nIndex))
            {
                MessageTipManager.ShowTips(30008221);
                return;
            }
            //吞食启动的武宠不能被吞食
            if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == nIndex)
            {
                MessageTipManager.ShowTips(30008145);
                return;
            }
            // Once both sides are filled, only the two chosen entries respond; clicking either one
            // deselects it further down.
            if (m_LeftObj != null && m_RightObj != null && m_RightObj != go && m_LeftObj != go)
            {
                MessageTipManager.ShowTips(30008144);
                return;
            }
            OnCenterSelect(go);
            // Left filled and right empty: clicking the left entry refreshes its panel here, and
            // the branch near the end then clears it. Any other entry becomes the right pet if its
            // Quality is not above the left's. With left Quality 4 and clicked Quality 5, 4 < 5,
            // so the tip shows and the right side stays empty; left 5 with clicked 4 passes.
            if (m_LeftObj != null && m_RightObj == null)
            {
                if (go == m_LeftObj)
                {
                    UpdateLeftPanel(true);
                    UpdateRightPanel(false);
                }
                else
                {
                    long id = -1;
                    Int64.TryParse(m_LeftObj.name, out id);
                    long lid = -1;
                    Int64.TryParse(go.name, out lid);
                    if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(id)).Quality <
                        FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(lid)).Quality)
                    {
                        MessageTipManager.ShowTips(30008151);
                        return;
                    }

                    m_RightObj = go;
                    m_RightObj.transform.Find("IsMainSelect").gameObject.SetActive(false);
                    m_RightObj.transform.Find("IsTunSelect").gameObject.SetActive(true);
                    UpdateRightPanel(true);
                }
            }
            else if (m_RightObj == go)
            {
                m_RightObj.transform.Find("IsMainSelect").gameObject.SetActive(false);
                m_RightObj.transform.Find("IsTunSelect").gameObject.SetActive(false);
                m_RightObj = null;
                UpdateRightPanel(false);
            }

            // Left empty: pets with 8 or more stars are refused, and when a right pet exists the
            // new left pet's Quality must be at least the right's. The entry is then marked as the
            // left pet, and the merged preview is recomputed if a right pet is present.
            if (m_LeftObj == null)
            {
                if (WarPetData.GetWarPetStarCountByGuid(nIndex) >= 8)
                {
                    MessageTipManager.ShowTips(30008235);
                    return;
                }
                if (m_RightObj != null)
                {
                    long id = -1;
                    Int64.TryParse(go.name, out id);
                    long rid = -1;
                    Int64.TryParse(m_RightObj.name, out rid);                   
                    if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(id)).Quality <
                        FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(rid)).Quality)
                    {
                        MessageTipManager.ShowTips(30008151);
                        return;
                    }
                }
                m_LeftObj = go;
                m_LeftObj.transform.Find("IsMainSelect").gameObject.SetActive(true);
                m_LeftObj.transform.Find("IsTunSelect").gameObject.SetActive(false);
                UpdateLeftPanel(true);
                if(m_RightObj != null)
                {
                    UpdateNextLabel();
                }
            }
            else if (m_LeftObj == go)
            {
                m_LeftObj.transform.Find("IsMainSelect").gameObject.SetActive(false);
                m_LeftObj.transform.Find("IsTunSelect").gameObject.SetActive(false);
                UIManager.SetLabel(m_CurStarLabel, "");
                UIManager.SetLabel(m_NextStarLabel, "");
                m_LeftObj = null;
                UpdateLeftPanel(false);
            }
            // Runs on every path that gets this far, so the entry styling follows the new CurId.
            SetSelectItemState();
        }
        /// <summary>
        /// Restyles each named entry against CurId. The current entry shows string 2001059 instead
        /// of its level when the level is at most 0, and its MaxLevel label is coloured dark. Other
        /// entries are whitened when levelled or show string 2001051 otherwise. Every named entry
        /// has its button enabled again.
        /// </summary>
        private void SetSelectItemState()
        {
            for (int i = 0; i < m_WarPetUnitListTr.childCount; ++i)
            {
                Transform trans = m_WarPetUnitListTr.GetChild(i);
                int union = -1;
                if (Int32.TryParse(trans.name, out union))
                {
                    if (union == CurId)
                    {
                        Transform name = trans.transform.Find("Level");
                        if (name != null && WarPetData.GetWarPetLevelByGuid(union) <= 0)
                        {
                            UIManager.SetLabel(name.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001059));
                        }
                        name = trans.transform.Find("MaxLevel");
                        if (name != null)
                        {
                            // 原本都是框上状态，点选状态时要黑掉
                            UIManager.SetLabelColor(name.GetComponent<UILabel>(), "[2d303cff]");
                        }
                    }
                    else
                    {
                        Transform name = trans.transform.Find("Level");
                        if (name != null)
                        {
                            if (WarPetData.GetWarPetLevelByGuid(union) > 0)
                            {
                                UIManager.SetLabelColor(name.GetComponent<UILabel>(), "[FBFFFFFF]");
                                UIManager.SetLabelColor(trans.transform.Find("Star").GetComponent<UILabel>(), "[FBFFFFFF]");
                            }
                            else
                            {
                                UIManager.SetLabel(name.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051));
                            }
                        }
                    }
                    trans.GetComponent<UIButton>().isEnabled = true;
                }
            }
        }
        /// <summary>
        /// Always swaps the tip and content visibility and hides every talent slot first, so
        /// calling with false simply clears the left side. With true it shows CurId's model, its
        /// star progress and up to 8 non-fixed talents.
        /// </summary>
        private void UpdateLeftPanel(bool isSelect)
        {
            m_LeftTips.SetActive(!isSelect);
            m_LeftObjModel.gameObject.SetActive(isSelect);
            m_NameObj.gameObject.SetActive(isSelect);
            m_ArrowObj.gameObject.SetActive(isSelect);
            for (int i = 0; i < m_SkillGridTr.childCount; i++)
            {
                m_SkillGridTr.GetChild(i).gameObject.SetActive(false);
            }
            if (!isSelect)
            {
                return;
            }
            UpdateObjModel(m_LeftObjModel, WarPetData.GetWarPetTabIdByGuid(CurId));
            int curRank = WarPetData.GetWarPetStarCountByGuid(CurId);
            FB_WarPetStar conf = FB_WarPetStarProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
            // At the final star the label shows only the count. Otherwise it shows the percentage
            // between the threshold at curRank - 1 and the one at curRank, which needs curRank of
            // at least 1. With thresholds 100 and 300 and 150 exp, (150 - 100) / (300 - 100) =
            // 0.25, shown as 25.
            if (curRank == conf.StarExpListLength)
            {
                UIManager.SetLabel(m_CurStarLabel, StrDictionary.GetClientDictionaryString(30008160, curRank));
            }
            else
            {
                float forLevelStarExp = conf.GetStarExpList(curRank - 1);
                float nextLevelStarExp = conf.GetStarExpList(curRank);
                double curValue = Math.Round((WarPetData.GetWarPetStarExpByGuid(CurId) - forLevelStarExp) / (nextLevelStarExp - forLevelStarExp), 2);
                UIManager.SetLabel(m_CurStarLabel, StrDictionary.GetClientDictionaryString(30008159, curRank, (curValue * 100).ToString()));
            }

            //天赋技能
            List<SMDWarPetTalentData> talentList = WarPetData.GetTianFuList(CurId);
            // Fixed talents are left out; only the others fill the slots, in list order.
            List<SMDWarPetTalentData> noFixedTalentList = new List<SMDWarPetTalentData>();
            for (int i = 0; i < talentList.Count; i++)
            {
                if (!talentList[i].IsFixed)
                {
                    noFixedTalentList.Add(talentList[i]);
                }
            }
            GameObject _go = null;
            int index = 0;
            // Exactly 8 slots are shown, and missing slot objects are instantiated from the talent
            // prefab. Filled slots carry the talent id as their name for TalentSkillClick, and
            // empty ones show the background with no click handler. Talents past the eighth are
            // not shown.
            for (int i = 0; i < 8; i++)
            {
                _go = null;
                if (index < m_SkillGridTr.childCount)
                {
                    _go = m_SkillGridTr.GetChild(index).gameObject;
                }
                else
                {
                    _go = UnityEngine.Object.Instantiate(m_TianFuPrefab, m_SkillGridTr) as GameObject;
                }
                if (_go != null)
                {
                    _go.SetActive(true);
                    if (i < noFixedTalentList.Count)
                    {
                        _go.transform.Find("Icon").gameObject.SetActive(true);
                        _go.transform.Find("bg").gameObject.SetActive(false);
                        _go.name = noFixedTalentList[i].TalentTabId.ToString();
                        FB_WarPetTalent talent = FB_WarPetTalentProvider.Instance.GetDataById(noFixedTalentList[i].TalentTabId);
                        UIManager.SetSprite(_go.transform.Find("Icon").GetComponent<UISprite>(), talent.Icon);
                        UIEventListener.Get(_go).onClick = TalentSkillClick;
                    }
                    else
                    {
                        _go.transform.Find("Icon").gameObject.SetActive(false);
                        _go.transform.Find("bg").gameObject.SetActive(true);
                        UIEventListener.Get(_go).onClick = null;
                    }
                }
                index++;
            }
            m_SkillGrid.Reposition();
        }

        /// <summary>
        /// Mirrors UpdateLeftPanel for the right side. The model comes from CurId, which the click
        /// handler has just set to the right pet. Talents come from leftId when a value above 0 is
        /// passed, else from CurId. UpdateNextLabel reads both grid selections, so both must be set
        /// whenever this runs with true.
        /// </summary>
        private void UpdateRightPanel(bool isSelect, int leftId = -1)
        {
            m_RightTips.SetActive(!isSelect);
            m_NextStarLabel.gameObject.SetActive(isSelect);
            m_RightObjModel.gameObject.SetActive(isSelect);
            for (int i = 0; i < m_SkillGrid_RightTr.childCount; i++)
            {
                m_SkillGrid_RightTr.GetChild(i).gameObject.SetActive(false);
            }
            if (!isSelect)
            {
                return;
            }
            UpdateObjModel(m_RightObjModel, WarPetData.GetWarPetTabIdByGuid(CurId));
            //天赋技能
            List<SMDWarPetTalentData> talentList;
            if (leftId > 0)
            {
                talentList = WarPetData.GetTianFuList(leftId);
            }else
            {
                talentList = WarPetData.GetTianFuList(CurId);
            }
            
            List<SMDWarPetTalentData> noFixedTalentList = new List<SMDWarPetTalentData>();
            for (int i = 0; i < talentList.Count; i++)
            {
                if (!talentList[i].IsFixed)
                {
                    noFixedTalentList.Add(talentList[i]);
                }
            }
            UpdateNextLabel();

            GameObject _go = null;
            int index = 0;
            for (int i = 0; i < 8; i++)
            {
                _go = null;
                if (index < m_SkillGrid_RightTr.childCount)
                {
                    _go = m_SkillGrid_RightTr.GetChild(index).gameObject;
                }
                else
                {
                    _go = UnityEngine.Object.Instantiate(m_TianFuPrefab, m_SkillGrid_RightTr) as GameObject;
                }
                if (_go != null)
                {
                    _go.SetActive(true);
                    if (i < noFixedTalentList.Count)
                    {
                        _go.transform.Find("Icon").gameObject.SetActive(true);
                        _go.transform.Find("bg").gameObject.SetActive(false);
                        _go.name = noFixedTalentList[i].TalentTabId.ToString();
                        FB_WarPetTalent talent = FB_WarPetTalentProvider.Instance.GetDataById(noFixedTalentList[i].TalentTabId);
                        UIManager.SetSprite(_go.transform.Find("Icon").GetComponent<UISprite>(), talent.Icon);
                        UIEventListener.Get(_go).onClick = RightTalentSkillClick;
                    }
                    else
                    {
                        _go.transform.Find("Icon").gameObject.SetActive(false);
                        _go.transform.Find("bg").gameObject.SetActive(true);
                        UIEventListener.Get(_go).onClick = null;
                    }
                }
                index++;
            }
            m_SkillGrid_Right.Reposition();
        }

        /// <summary>
        /// Previews the star reached after merging: both pets' star exp are added and placed on the
        /// left pet's threshold list, keeping the highest index the sum reaches. With thresholds 0,
        /// 100, 300 and 600, a sum of 175 + 200 = 375 reaches index 2, so rank 3 shows with (375 -
        /// 300) / (600 - 300) = 0.25, i.e. 25. A sum of 600 or more shows the max label with rank
        /// 4, and a sum below the first threshold keeps rank 0 with a base of 0.
        /// </summary>
        private void UpdateNextLabel()
        {
            long lId = -1;
            long.TryParse(m_LeftObj.name, out lId);
            float lStarExp = WarPetData.GetWarPetStarExpByGuid(lId);
            long rId = -1;
            long.TryParse(m_RightObj.name, out rId);
            float rStarExp = WarPetData.GetWarPetStarExpByGuid(rId);
            //当前经验
            float starExp = lStarExp + rStarExp;
            int curRank = 0;
            float forLevelStarExp = 0;
            FB_WarPetStar conf = FB_WarPetStarProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(lId));
            for (int i = 0; i < conf.StarExpListLength; i++)
            {
                if (starExp >= conf.GetStarExpList(i))
                {
                    forLevelStarExp = conf.GetStarExpList(i);
                    curRank = i;
                }
            }
            if (curRank + 1 == conf.StarExpListLength)
            {
                UIManager.SetLabel(m_NextStarLabel, StrDictionary.GetClientDictionaryString(30008160, curRank + 1));
                return;
            }
            float nextLevelStarExp = conf.GetStarExpList(curRank + 1);
            double curValue = Math.Round((starExp - forLevelStarExp) / (nextLevelStarExp - forLevelStarExp), 2);
            UIManager.SetLabel(m_NextStarLabel, StrDictionary.GetClientDictionaryString(30008159, curRank + 1, (curValue * 100).ToString()));
        }
        /// <summary>
        /// Follows the table chain from the pet base row, through FakeObjId to a fake object row,
        /// then CharModelId to a char model row. The model is shown only when the last lookup
        /// returns a row.
        /// </summary>
        private void UpdateObjModel(UIModel model, int curTabId)
        {
            FB_WarPetBase petData = FB_WarPetBaseProvider.Instance.GetDataById(curTabId);
            FB_FakeObject fakeObj = FB_FakeObjectProvider.Instance.GetDataById(petData.FakeObjId);
            FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(fakeObj.CharModelId);
            if(charModel != null)
            {
                model.ShowUIModel(charModel.ResPath, fakeObj.CharModelId);
            }
        }
        /// <summary>
        /// The two retain toggles are exclusive: each click flips its own icon and turns the other
        /// off, so both can be off but never both on.
        /// </summary>
        private void SaveLeftBtnClick()
        {
            m_SaveLeftIcon.SetActive(!m_SaveLeftIcon.activeSelf);
            m_SaveRightIcon.SetActive(false);
        }
        private void SaveRightBtnClick()
        {
            m_SaveLeftIcon.SetActive(false);
            m_SaveRightIcon.SetActive(!m_SaveRightIcon.activeSelf);
        }
        /// <summary>
        /// Opens the talent tip beside the slot, using the slot's position converted into the first
        /// UIRoot's local space. Slots at index 0 to 3 move the tip 70 down, while slots at 4 to 7
        /// keep the height, and the tip is then shifted 230 to the right. A name that does not
        /// parse as an int shows nothing.
        /// </summary>
        private void TalentSkillClick(GameObject go)
        {
            GameManager.Instance.SoundManager.PlaySoundEffect(22021);
            int talentId = -1;
            if (Int32.TryParse(go.name, out talentId))
            {
                bool isNotLower = false;
                for(int i = 0; i < m_SkillGridTr.childCount; ++i)
                {
                    if(m_SkillGridTr.GetChild(i).gameObject == go && i > 3)
                    {
                        isNotLower = true;
                    }
                }
                Vector3 v = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
                if (!isNotLower)
                {
                    v.y = v.y - 70f;
                }
                v.x = v.x + 230f;
                Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, v, talentId);
            }
        }
        /// <summary>
        /// Works like TalentSkillClick but for the right grid, with the tip shifted 230 to the left
        /// instead.
        /// </summary>
        private void RightTalentSkillClick(GameObject go)
        {
            GameManager.Instance.SoundManager.PlaySoundEffect(22021);
            int talentId = -1;
            if (Int32.TryParse(go.name, out talentId))
            {
                bool isNotLower = false;
                for (int i = 0; i < m_SkillGrid_RightTr.childCount; ++i)
                {
                    if (m_SkillGrid_RightTr.GetChild(i).gameObject == go && i > 3)
                    {
                        isNotLower = true;
                    }
                }
                Vector3 v = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
                if (!isNotLower)
                {
                    v.y = v.y - 70f;
                }
                v.x = v.x - 230f;
                Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, v, talentId);
            }
        }
        /// <summary>
        /// Only an entry whose name parses as a guid changes the selection. It records the guid in
        /// CurId and CurSelectId and caches guid * 100 + 1, so guid 37 is stored as 3701, for
        /// OnPanelOnEnable to read back.
        /// </summary>
        public void OnCenterSelect(GameObject go)
        {
            int guid = -1;
            if (!Int32.TryParse(go.name, out guid))
            {
                return;
            }

            CurId = guid;
            CurSelectId = guid;
            UIManager.AddCacheUIInfo(guid * 100 + 1);
        }
        /// <summary>
        /// Keeps only pets with warPetStarLevel above 0 and a base Quality of at least 3, then
        /// sorts them with CompareUnlockUnit. The returned list is the shared field, so a later
        /// call clears what an earlier caller holds.
        /// </summary>
        private List<SMDWarPetData> SortingWarPetItem() //这里面做了刷新
        {
            UnlockWarPetList.Clear();
            for (int i = 0; i < WarPetData.WarPetList.Count; ++i)
            {
                if (WarPetData.WarPetList[i].warPetStarLevel > 0
                    && FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.WarPetList[i].TabId).Quality >= 3)
                {
                    UnlockWarPetList.Add(WarPetData.WarPetList[i]);
                }
            }
            UnlockWarPetList.Sort(delegate(SMDWarPetData x, SMDWarPetData y)
            {
                return CompareUnlockUnit(x, y);
            });
            return UnlockWarPetList;
        }
        /// <summary>
        /// Orders by level, then Quality, then table ID, each descending. For levels 5 and 3 the
        /// result is 3 - 5 = -2, so the level 5 pet comes first; equal levels fall through to
        /// Quality.
        /// </summary>
        public int CompareUnlockUnit(SMDWarPetData x, SMDWarPetData y)
        {
            FB_WarPetBase xbaseConf = FB_WarPetBaseProvider.Instance.GetDataById(x.TabId);
            FB_WarPetBase ybaseConf = FB_WarPetBaseProvider.Instance.GetDataById(y.TabId);

            int xlevel = WarPetData.GetWarPetLevelByGuid(x.Guid);
            int ylevel = WarPetData.GetWarPetLevelByGuid(y.Guid);

            if (xlevel != ylevel)
            {
                return ylevel - xlevel;
            }
            if (xbaseConf.Quality != ybaseConf.Quality)
            {
                return ybaseConf.Quality - xbaseConf.Quality;
            }

            // ID breaks the remaining ties, so only two pets from the same table row compare
            // equal.
            return ybaseConf.ID - xbaseConf.ID;
        }
        private void ResetLockUnit(Transform trans)
        {
            Transform t = trans.Find("Name");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            t = trans.Find("AddSprite");
            if (t != null)
            {
                t.gameObject.SetActive(true);
            }
            t = trans.Find("NameLabel");
            if (t != null)
            {
                t.gameObject.SetActive(true);
                UIManager.SetLabel(t.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(30008013));
                UIManager.SetLabelColor(t.GetComponent<UILabel>(), "[FBFFFFFF]");
            }
            t = trans.Find("Level");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            t = trans.Find("Star");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            t = trans.Find("Select");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            t = trans.Find("Boader");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            t = trans.Find("AddTips");
            if (t != null)
            {
                t.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Fills a grid entry from the pet's base row: icon, quality-coloured name, a star label
        /// and a quality border, and hides the add and lock parts. The star label shows just the
        /// count at the last star; otherwise it shows string 30008158 with the count and the
        /// percentage toward the next star, computed the same way as in UpdateLeftPanel.
        /// </summary>
        private bool ResetUnit(Transform trans, long dataId)
        {
            FB_WarPetBase conf = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(dataId));
            Transform t = trans.Find("Name");
            if (t != null)
            {
                t.gameObject.SetActive(true);
                UIManager.SetSprite(t.GetComponent<UISprite>(), conf.ItemIcon);
            }
            t = trans.Find("AddSprite");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            t = trans.Find("NameLabel");
            if (t != null)
            {
                t.gameObject.SetActive(true);
                UIManager.SetLabel(t.GetComponent<UILabel>(), conf.Name);
                UIManager.SetLabelColorByQuality(t.GetComponent<UILabel>(), conf.Quality);
            }
            t = trans.Find("Level");
            if (t != null)
            {
                UIManager.SetLabel(t.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051));
                int curRank = WarPetData.GetWarPetStarCountByGuid(dataId);
                FB_WarPetStar starConf = FB_WarPetStarProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(dataId));
                if (curRank == starConf.StarExpListLength)
                {
                    UIManager.SetLabel(t.GetComponent<UILabel>(), curRank.ToString());
                }
                else
                {
                    float forLevelStarExp = starConf.GetStarExpList(curRank - 1);
                    float nextLevelStarExp = starConf.GetStarExpList(curRank);
                    double curValue = Math.Round((WarPetData.GetWarPetStarExpByGuid(dataId) - forLevelStarExp) / (nextLevelStarExp - forLevelStarExp), 2);
                    UIManager.SetLabel(t.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(30008158, curRank, (curValue * 100).ToString()));
                }
            }
            t = trans.Find("UnLock");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            t = trans.Find("Select");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            t = trans.Find("Boader");
            if (t != null)
            {
                t.gameObject.SetActive(true);
                string content = Utils.GetItemQualityContent(conf.Quality);
                UIManager.SetSprite(t.GetComponent<UISprite>(), content);
            }
            t = trans.Find("AddTips");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            return false;
        }
        /// <summary>
        /// Runs its checks in order and stops at the first one that fails: both sides chosen, a
        /// retain toggle on, then bag space. Only after all three pass does the confirmation box
        /// open, and its OK starts ClickOk.
        /// </summary>
        private void TunShiBtnClick()
        {
            if (m_LeftObj == null || m_RightObj == null)
            {
                MessageTipManager.ShowTips(30008150);
                return;
            }
            if (m_SaveLeftIcon.activeSelf == false && m_SaveRightIcon.activeSelf == false)
            {
                MessageTipManager.ShowTips(30008152);
                return;
            }
            //吞噬的保留列表
            int rGuid = -1;  
            int willAddNum = 0;
            if(Int32.TryParse(m_RightObj.name,out rGuid))
            {
                SMDWarPetData data = WarPetData.GetWarPetUnitByGuid(rGuid);
                if(data != null)
                {
                    willAddNum += data.EquipedList.Count;
                }
            }
            // The right pet's equipped items count as entering the bag. With 490 items already
            // there and 12 equipped, 502 > 500 is refused, while a total of exactly 500 is
            // allowed.
            if(willAddNum + WarPetData.BagEquipList.Count> 500)
            {
                MessageTipManager.ShowTips(30010050);
                return;
            }
            string title = StrDictionary.GetClientDictionaryString(10446);
            string content = "";
            // The dialog text follows the same toggle that DelayScendMessage later reads to set
            // RetainType.
            if (m_SaveLeftIcon.activeSelf)
            {
                content = StrDictionary.GetClientDictionaryString(30008210);
            }
            else if (m_SaveRightIcon.activeSelf)
            {
                content = StrDictionary.GetClientDictionaryString(30008211);
            }
            MessageBoxLogic.OpenOKCancelBox(content, title, ClickOk);
        }
        /// <summary>
        /// Clears WarPetData.SelectLeftId and turns the effect off and then on, so it restarts even
        /// if it is still active. It then hides the right model and starts the delayed send.
        /// </summary>
        private void ClickOk()
        {
            WarPetData.SelectLeftId = 0;
            m_SuccessEffect.SetActive(false);
            m_SuccessEffect.SetActive(true);
            m_SuccessEffectMask.SetActive(true);
            m_RightObjModel.gameObject.SetActive(false);
            AddAndProcessCoroutine(DelayScendMessage());
        }
        /// <summary>
        /// Waits one second, then reads both guids back from the grid entry names, so the
        /// selections must stay unchanged during the wait. The right pet's data is removed from
        /// WarPetData before the request goes out. RetainType is 1 when the left toggle is on, 2
        /// for the right, and 0 when neither is on.
        /// </summary>
        IEnumerator DelayScendMessage()
        {
            yield return new WaitForSeconds(1f);
            int lCurIndex = -1;
            int.TryParse(m_LeftObj.name, out lCurIndex);
            int rCurIndex = -1;
            int.TryParse(m_RightObj.name, out rCurIndex);
            LastRightTabId = WarPetData.GetWarPetTabIdByGuid(rCurIndex);
            WarPetData.RemoveWarPetData(rCurIndex);
            int selectId = 0;
            if (m_SaveLeftIcon.activeSelf)
            {
                selectId = 1;
            }
            else if (m_SaveRightIcon.activeSelf)
            {
                selectId = 2;
            }
            m_SuccessEffect.SetActive(false);
            m_SuccessEffectMask.SetActive(false);
            // The left star label is saved before being cleared, because ShowSwallowSuccessPanel
            // later shows it as the earlier value.
            LeftLabelText = m_CurStarLabel.text;
            UIManager.SetLabel(m_CurStarLabel, "");
            // DevourLaunch carries the left guid and DevourPassive the right, the same pet whose
            // data was removed above.
            CG_WarPetDevourAsk msg = new CG_WarPetDevourAsk();
            msg.DevourLaunch = lCurIndex;
            msg.DevourPassive = rCurIndex;
            msg.RetainType = selectId;
            NetworkSystem.Instance.SendMessage(msg);
        }
        /// <summary>
        /// Event handler that fills the success panel from the left pet's base row, the saved
        /// LeftLabelText and the current preview label. It parses m_LeftObj again, so it relies on
        /// the left selection still being set when the event arrives. UI 591 is closed first if it
        /// is open.
        /// </summary>
        private void ShowSwallowSuccessPanel()
        {
            long lId = -1;
            long.TryParse(m_LeftObj.name, out lId);
            long rId = -1;
            long.TryParse(m_RightObj.name, out rId);

            FB_WarPetBase leftConf = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(lId));
            UIManager.SetLabel(m_SuccessName1, leftConf.Name);
            UIManager.SetLabelColorByQuality(m_SuccessName1.GetComponent<UILabel>(),leftConf.Quality);
            UIManager.SetLabel(m_SuccessName2, leftConf.Name);
            UIManager.SetLabelColorByQuality(m_SuccessName2.GetComponent<UILabel>(),leftConf.Quality);
            UIManager.SetLabel(m_SuccessStar1, LeftLabelText);
            UIManager.SetLabel(m_SuccessStar2, m_NextStarLabel.text);
            UIManager.SetLabel(m_SuccessStarValue2, LeftLabelText);
            UIManager.SetLabel(m_SuccessStarValue1, m_NextStarLabel.text);

            if (UIManager.GetUIByUIInfo(591) != null)
            {
                UIManager.CloseUI(591, true, false);
            }

            SetWarPetUnit(m_RightSwallowUnit2.transform, leftConf);
            SetWarPetUnit(m_LeftSwallowUnit1.transform, leftConf);
            m_SwallowSuccessPanel.SetActive(true);
        }

        private void CloseSwallowSuccessPanel()
        {
            m_SwallowSuccessPanel.SetActive(false);
        }
        /// <summary>
        /// A null row leaves the unit untouched. Under QualityEffect/Common only the child at index
        /// Quality - 4 is active: Quality 4 lights child 0, Quality 5 lights child 1, and any
        /// Quality below 4 lights none.
        /// </summary>
        private void SetWarPetUnit(Transform trans, FB_WarPetBase vData)
        {
            if (vData == null)
            {
                return;
            }
            trans.gameObject.SetActive(true);
            Transform t = trans.Find("QualityIcon");
            if (t != null)
            {
                t.gameObject.SetActive(true);
                UIManager.SetSprite(t.GetComponent<UISprite>(), Utils.GetItemQualityContent(vData.Quality));
            }
            t = trans.Find("Icon");
            if (t != null)
            {
                t.gameObject.SetActive(true);
                UIManager.SetSprite(t.GetComponent<UISprite>(), vData.ItemIcon);
            }
            t = trans.Find("QualityEffect/Common");
            if (t != null)
            {
                t.gameObject.SetActive(true);
                for (int i = 0; i < t.childCount; ++i)
                {
                    t.GetChild(i).gameObject.SetActive((vData.Quality - 4 == i));
                }
            }
        }
    #endregion
}
