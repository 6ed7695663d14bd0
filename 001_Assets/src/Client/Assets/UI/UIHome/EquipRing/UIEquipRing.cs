/*
 * Runs a two-slot ring dialog that either equips a chosen ring or stores it in the current
 * favourite suit, into the left or right slot. Awake resolves widgets, builds one item view per
 * slot from a shared prefab, wires the buttons and registers for Event_SetChangeRingItem. The
 * static OnOpenUI fires that event with the selected item and a favourite flag. SetChangeRingItem
 * then keeps the selection, switches between the equip and favourite button sets, and fills both
 * slots from either the equipped rings or the current suit. A slot click sends the selection and
 * that slot's ring GUID to the player, then closes the dialog.
 */
using System;
using Framework;
using UnityEngine;
using Games.Bag;
using Games.Item;
using LuaInterface;
using Module.Log;
using UnityEngine.UI;
using Shark;

public class UIEquipRing : ComponentBase
    {
        private GameObject m_DressBtnL;
        private GameObject m_DressBtnR;
        private GameObject m_ChangeBtnL;
        private GameObject m_ChangeBtnR;
        private GameObject m_ItemRootL;
        private GameObject m_ItemRootR;

        private UIItemCtrl m_ItemCtrlL;
        private UIItemCtrl m_ItemCtrlR;

        /// <summary>
        /// Rings currently shown in each slot; their GUIDs become the replace target when that slot
        /// is clicked.
        /// </summary>
        private CItem m_CItemL;
        private CItem m_CItemR;

        /// <summary>
        /// Ring chosen before the dialog opened; every slot click does nothing while this is null.
        /// </summary>
        private CItem m_SelectedItem;
        private GameObject m_CommonItemPrefab;
        AttributeList m_AttriList;

        /// <summary>
        /// Replaced in Awake by the bit value for ItemShowType.EquipRing, which is passed to every
        /// ChangeItem call.
        /// </summary>
        private int m_equipRingItemBitNum = 1048575;

        private GameObject m_FavBtnL;
        private GameObject m_FavBtnR;
        private GameObject m_FavChangeBtnL;
        private GameObject m_FavChangeBtnR;

        private GameObject m_Btns;
        private GameObject m_FavBtns;

        private GameObject m_EquipedTagL;
        private GameObject m_EquipedTagR;
        private GameObject m_CollectedTagL;
        private GameObject m_CollectedTagR;

        public override void Awake()
        {
            InitAttr();
            m_equipRingItemBitNum = Utils.GetBitNumOfItemShowTypeList((int) ItemShowType.EquipRing);
            
            m_CommonItemPrefab = CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Big);

            // Each slot gets its own instance of the same prefab, so both UIItemCtrl components
            // are created before any slot data is filled.
            var newCommonItemL = GameObject.Instantiate(m_CommonItemPrefab, m_ItemRootL.transform);
            newCommonItemL.SetActive(true);
            m_ItemCtrlL = this.CheckAndAddComp<UIItemCtrl>(newCommonItemL, true);
            
            var newCommonItemR = GameObject.Instantiate(m_CommonItemPrefab, m_ItemRootR.transform);
            newCommonItemR.SetActive(true);
            m_ItemCtrlR = this.CheckAndAddComp<UIItemCtrl>(newCommonItemR, true);
            // Registers the event handler here so that it is ready when OnOpenUI fires.
            OnEnable();
        }

        private void InitAttr()
        {
            m_AttriList = GetAttrList();
            // The indices must match the order of objects configured in the attribute list; a
            // shifted entry binds the wrong widget.
            m_DressBtnL = m_AttriList.m_lstGameObj[0];
            m_DressBtnR = m_AttriList.m_lstGameObj[1];
            m_ChangeBtnL = m_AttriList.m_lstGameObj[2];
            m_ChangeBtnR = m_AttriList.m_lstGameObj[3];
            m_ItemRootL = m_AttriList.m_lstGameObj[4];
            m_ItemRootR = m_AttriList.m_lstGameObj[5];
            m_Btns = m_AttriList.m_lstGameObj[6];
            m_FavBtns = m_AttriList.m_lstGameObj[7];
            m_FavBtnL = m_AttriList.m_lstGameObj[8];
            m_FavBtnR = m_AttriList.m_lstGameObj[9];
            m_FavChangeBtnL = m_AttriList.m_lstGameObj[10];
            m_FavChangeBtnR = m_AttriList.m_lstGameObj[11];
            m_EquipedTagL = m_AttriList.m_lstGameObj[12];
            m_EquipedTagR = m_AttriList.m_lstGameObj[13];
            m_CollectedTagL = m_AttriList.m_lstGameObj[14];
            m_CollectedTagR = m_AttriList.m_lstGameObj[15];

            // The dress and change buttons of a side share one handler, so buttons 0 and 1 both
            // act on the left slot, and 2 and 3 on the right.
            m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickBtnL));
            m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickBtnL));
            m_AttriList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickBtnR));
            m_AttriList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickBtnR));
            EventDelegate.Add(m_FavBtnL.GetComponent<UIButton>().onClick, OnClickFavBtnL);
            EventDelegate.Add(m_FavChangeBtnL.GetComponent<UIButton>().onClick, OnClickFavBtnL);
            EventDelegate.Add(m_FavBtnR.GetComponent<UIButton>().onClick, OnClickFavBtnR);
            EventDelegate.Add(m_FavChangeBtnR.GetComponent<UIButton>().onClick, OnClickFavBtnR);
            
            // Button index 4 closes the dialog without any action.
            m_AttriList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnCloseBtnClick));
        }
        void Start()
        {
            // Also called from SetChangeRingItem to refresh the slots in equip mode, not only as
            // the Unity start callback.
            var equipedRings = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedRings();
            if (equipedRings.Count > 0)
            {
                m_CItemL = equipedRings[0];
                m_ItemCtrlL.ChangeItem(m_CItemL, m_equipRingItemBitNum);
                m_ItemCtrlL.SetNoneBtnOnClick();
            }
            // With no equipped ring, only the left dress button shows. With one ring, for example,
            // the left slot shows it with its change button, and the right root is hidden with its
            // dress button shown.
            m_DressBtnL.SetActive(equipedRings.Count <= 0);
            m_ChangeBtnL.SetActive(equipedRings.Count > 0);
            
            if (equipedRings.Count > 1)
            {
                m_CItemR = equipedRings[1];
                m_ItemCtrlR.ChangeItem(m_CItemR, m_equipRingItemBitNum);
                m_ItemCtrlR.SetNoneBtnOnClick();
            }
            // The right slot only appears once a second ring is equipped.
            m_ItemRootR.gameObject.SetActive(equipedRings.Count > 1);
            m_DressBtnR.SetActive(equipedRings.Count <= 1);
            m_ChangeBtnR.SetActive(equipedRings.Count > 1);
            // Returns the list to its pool, so it must not be read after this line.
            MyListPool<CItem>.Recycle(equipedRings);
        }

        public override void OnEnable()
        {
            CEventManager.Instance.RegisterEvent<CItem, bool>(EEventType.Event_SetChangeRingItem, SetChangeRingItem);
        }

        public override void OnDisable()
        {
            CEventManager.Instance.UnRegisterEvent<CItem, bool>(EEventType.Event_SetChangeRingItem, SetChangeRingItem);
        }

        public override void OnDestroy()
        {
            this.OnDisable();
        }

        /// <summary>
        /// Handler for Event_SetChangeRingItem; isFav decides which button set and which tag set
        /// are shown, and which data source fills the slots.
        /// </summary>
        public void SetChangeRingItem(CItem vCItem, bool isFav)
        {
            m_SelectedItem = vCItem;
            UIChecker.SetActive(m_Btns, !isFav);
            UIChecker.SetActive(m_FavBtns, isFav);
            UIChecker.SetActive(m_EquipedTagL, !isFav);
            UIChecker.SetActive(m_EquipedTagR, !isFav);
            UIChecker.SetActive(m_CollectedTagL, isFav);
            UIChecker.SetActive(m_CollectedTagR, isFav);
            if (!isFav)
            {
                Start();
                return;
            }
            OnInitFavData();
        }

        public void OnClickBtnL()
        {
            if (null == m_SelectedItem)
            {
                return;
            }
            // -1 is sent as the target when the left slot holds no ring.
            long targetRingGUID = null == m_CItemL ? -1 : m_CItemL.ItemGuid;
            // Equips the selection over the left ring, then closes the dialog whatever the result
            // of that call.
            Singleton<ObjManager>.Instance.MainPlayer.EquipEquip(m_SelectedItem, targetRingGUID);
            UIManager.CloseUI(UIInfo.UIEquipRing);
        }

        public void OnClickBtnR()
        {
            if (null == m_SelectedItem)
            {
                return;
            }
            // Same as the left handler, but uses the right slot's ring as the target.
            long targetRingGUID = null == m_CItemR ? -1 : m_CItemR.ItemGuid;
            Singleton<ObjManager>.Instance.MainPlayer.EquipEquip(m_SelectedItem, targetRingGUID);
            UIManager.CloseUI(UIInfo.UIEquipRing);
        }

        public void OnCloseBtnClick()
        {
            UIManager.CloseUI(UIInfo.UIEquipRing);
        }
        
        /// <summary>
        /// Expects param[0] to hold the selected item; a non-CItem value reaches the handler as
        /// null, which turns the slot buttons into no-ops. The second element is optional, and when
        /// present it must be a bool, because a direct cast is used.
        /// </summary>
        public static void OnOpenUI(bool bSucc, object[] param)
        {
            bool isFav = false;
            if (param.Length > 1)
            {
                isFav = (bool)param[1];
            }
            CEventManager.Instance.FireEvent(EEventType.Event_SetChangeRingItem, param[0] as CItem, isFav);
        }

        private void OnInitFavData()
        {
            SuitEquipData suitEquipData = GameManager.gameManager.PlayerDataPool.SuitEquipData;
            // Reads the rings of the suit at CurrentFavIndex instead of the equipped rings.
            var equipedRings = suitEquipData.GetSuitEquipData(suitEquipData.CurrentFavIndex).GetEquipedRings();
            m_CItemL = null;
            if (equipedRings.Count > 0)
            {
                m_CItemL = equipedRings[0];
                m_ItemCtrlL.ChangeItem(m_CItemL, m_equipRingItemBitNum);
            }
            // Unlike Start, the item views are hidden too, so an empty suit shows only the
            // favourite buttons. For zero rings, both FavBtn objects show and both item views are
            // hidden.
            m_ItemCtrlL.gameObject.SetActive(equipedRings.Count > 0);
            m_FavBtnL.SetActive(equipedRings.Count <= 0);
            m_FavChangeBtnL.SetActive(equipedRings.Count > 0);

            if (equipedRings.Count > 1)
            {
                m_CItemR = equipedRings[1];
                m_ItemCtrlR.ChangeItem(m_CItemR, m_equipRingItemBitNum);
            }
            m_ItemRootR.gameObject.SetActive(equipedRings.Count > 1);
            m_ItemCtrlR.gameObject.SetActive(equipedRings.Count > 1);
            m_FavBtnR.SetActive(equipedRings.Count <= 1);
            m_FavChangeBtnR.SetActive(equipedRings.Count > 1);
        }

        public void OnClickFavBtnL()
        {
            if (null == m_SelectedItem)
            {
                return;
            }
            long targetRingGUID = null == m_CItemL ? -1 : m_CItemL.ItemGuid;
            // Stores the selection in the favourite suit over the left ring, or with target -1 if
            // that slot is empty.
            Singleton<ObjManager>.Instance.MainPlayer.CollectionEquip(m_SelectedItem, targetRingGUID);
            UIManager.CloseUI(UIInfo.UIEquipRing);
        }

        public void OnClickFavBtnR()
        {
            if (null == m_SelectedItem)
            {
                return;
            }
            // Right-slot counterpart of OnClickFavBtnL.
            long targetRingGUID = null == m_CItemR ? -1 : m_CItemR.ItemGuid;
            Singleton<ObjManager>.Instance.MainPlayer.CollectionEquip(m_SelectedItem, targetRingGUID);
            UIManager.CloseUI(UIInfo.UIEquipRing);
        }
    }
