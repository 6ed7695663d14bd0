/*
 * Shows one received greeting card in a list, with its sender name and opened or unopened markers.
 * Clicking it turns on its selected marker and fires the select event carrying its card, so the
 * owning panel can show the details. Init fills the item from a card. UpdateOpenState later
 * re-reads the opened flag from the player's card list and keeps the selected marker on only for
 * the card the panel passes in. Awake must resolve the widgets before Init is called.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Shark.Config;

    class GreetingCardItem : ComponentBase
    {
        private SMDGreetingCard m_Data;
        private GameObject m_OpenedMark;
        private GameObject m_ClosedMark;
        private GameObject m_SelectedMark;
        private UILabel m_SenderName1;
        private UILabel m_SenderName2;
        public override void Awake()
        {
            InitInspector();
        }

        /// <summary>
        /// Widgets are taken by position from the attribute list, so reordering its entries on the
        /// prefab silently swaps which marker or label each field drives.
        /// </summary>
        void InitInspector()
        {
            AttributeList attrList = GetAttrList();
            List<GameObject> goList = attrList.m_lstGameObj;
            m_OpenedMark = goList[0];
            m_ClosedMark = goList[1];
            m_SelectedMark = goList[2];
            m_SenderName1 = attrList.m_lstLabel[0];
            m_SenderName2 = attrList.m_lstLabel[1];

            // The click handler is added once in Awake rather than in Init, so calling Init again
            // on a reused item does not stack extra handlers.
            gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(ItemBtnOnClick));
        }

        public void Init(SMDGreetingCard vData)
        {
            // Selection is cleared on every Init because a reused item may still show the selected
            // marker from an earlier list.
            m_SelectedMark.SetActive(false);
            m_Data = vData;
            m_SenderName1.text = vData.SenderName;
            m_SenderName2.text = vData.SenderName;
            m_OpenedMark.SetActive(m_Data.IsOpened);
            m_ClosedMark.SetActive(!m_Data.IsOpened);
        }

        public void UpdateOpenState(SMDGreetingCard vData)
        {
            // Before Init, m_Data is null, and the refresh is skipped.
            if (m_Data != null)
            {
                // 玩家数据中的卡片状态没有改变，需要刷新
                List<SMDGreetingCard> cardList = GameManager.gameManager.PlayerDataPool.GreetingCardList;
                // The loop has no break, so if two cards share a Guid, the later one's IsOpened
                // wins.
                for (int i = 0; i < cardList.Count; i++)
                {
                    if (cardList[i].Guid == m_Data.Guid)
                    {
                        m_Data.IsOpened = cardList[i].IsOpened;
                    }
                }
                m_OpenedMark.SetActive(m_Data.IsOpened);
                m_ClosedMark.SetActive(!m_Data.IsOpened);
                // vData must not be null, since its Guid is read directly; only the item whose
                // card matches vData's Guid stays selected.
                m_SelectedMark.SetActive(vData.Guid == m_Data.Guid);
            }
        }

        public void ItemBtnOnClick()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

            UpdataInfo();
        }

        public void UpdataInfo()
        {
            // Only this item's marker is turned on here; the panel answers the event by calling
            // UpdateOpenState on every item, which clears the marker on all the others.
            m_SelectedMark.SetActive(true);

            CEventManager.Instance.FireEvent(EEventType.Event_GreetingCardSelect, m_Data);
        }
    }
