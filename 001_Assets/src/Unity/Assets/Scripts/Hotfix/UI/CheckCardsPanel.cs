/*
 * Lists the player's received greeting cards and shows a detail pane for the selected one. On
 * enable it subscribes to select, delete and open events and rebuilds the list from the player
 * data pool, putting unopened cards first, then selects the first item. Selecting a card fills the
 * detail labels, asks the server to mark an unopened card as checked, and refreshes every item's
 * markers. The delete event rebuilds the whole list, while the open event only refreshes markers.
 * Resend fires an event to open the send-card UI; delete sends the selected card's Guid to the
 * server.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Shark;
using Shark.Config;


    class CheckCardsPanel : ComponentBase
    {
        private UIGrid m_Grid;
        private GameObject m_ItemObj;

        private GameObject m_cardInfoRoot;
        private GameObject m_noCard;
        private UILabel m_title;
        private UILabel m_content;
        private UILabel m_senderName;
        private UILabel m_sendTime;
        private GameObject m_resendBtn;
        private GameObject m_deleteBtn;

        private GameObject itemRoot01;

        private SMDGreetingCard m_Data;

        /// <summary>
        /// itemRoot01 and the widget references must exist before OnEnable, because Init and
        /// InitCardList use them straight away.
        /// </summary>
        public override void Awake()
        {
            if (itemRoot01 == null)
            {
                // itemRoot01 is the node InitCardList passes, alongside the grid, to both
                // HideChildren and GetChild.
                itemRoot01 = UIManager.CreateEmptyNode(gameObject);
            }
            InitInspector();
            OnEnable();
        }

        public override void OnEnable()
        {
            CEventManager.Instance.RegisterEvent<SMDGreetingCard>(EEventType.Event_GreetingCardSelect, UpdateGreetingCardInfo);
            CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCheckCardPanelForDelete, Init);
            CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCheckCardPanelForOpen, UpdateOpenState);
            Init();
        }

        public override void OnDisable()
        {
            // Each unregister mirrors a registration in OnEnable with the same delegate, so the
            // handlers stay paired across enable and disable.
            CEventManager.Instance.UnRegisterEvent<SMDGreetingCard>(EEventType.Event_GreetingCardSelect, UpdateGreetingCardInfo);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCheckCardPanelForDelete, Init);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCheckCardPanelForOpen, UpdateOpenState);
        }

        void InitInspector()
        {
            AttributeList attrList = GetAttrList();
            List<GameObject> goList = attrList.m_lstGameObj;

            m_Grid = goList[0].GetComponent<UIGrid>();
            m_ItemObj = goList[1];
            m_cardInfoRoot = goList[2];
            m_resendBtn = goList[3];
            m_deleteBtn = goList[4];
            m_noCard = goList[5];

            m_title = attrList.m_lstLabel[0];
            m_content = attrList.m_lstLabel[1];
            m_senderName = attrList.m_lstLabel[2];
            m_sendTime = attrList.m_lstLabel[3];
            attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickResendBtn));
            attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickDeleteBtn));
        }

        void Init()
        {
            // The selection is dropped so no deleted card stays shown; InitCardList then selects
            // the first card of the rebuilt list, if there is one.
            m_Data = null;
            m_cardInfoRoot.SetActive(false);
            m_noCard.SetActive(false);
            InitCardList();
        }

        void UpdateOpenState()
        {
            // The panel's current selection is passed to every child, so each item turns its
            // selected marker on only when the Guids match.
            for (int i = 0; i < m_Grid.transform.childCount; i++)
            {
                GreetingCardItem cardItem = CheckAndAddComp<GreetingCardItem>(m_Grid.GetChild(i).gameObject);
                cardItem.UpdateOpenState(m_Data);
            }
        }

        void InitCardList()
        {
            NGUITools.HideChildren(m_Grid, itemRoot01);
            List<SMDGreetingCard> cardList = GameManager.gameManager.PlayerDataPool.GreetingCardList;

            GreetingCardItem firstItem = null;
            // OrderBy on a bool puts false first, so unopened cards come before opened ones, then
            // cards are ordered by ascending Type; LINQ's ordering is stable, so ties keep pool
            // order. For example, opened/type 1, unopened/type 2, unopened/type 1 becomes
            // unopened/1, unopened/2, opened/1. ToList builds a new list, so the pool's own list
            // is not reordered.
            cardList = cardList.OrderBy(card => card.IsOpened)
                .ThenBy(card => card.Type)
                .ToList();
            if (cardList != null && cardList.Count > 0)
            {
                for (int i = 0; i < cardList.Count; ++i)
                {
                    GameObject itemObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemObj);
                    // Each item is named after its card's Guid.
                    itemObj.name = cardList[i].Guid.ToString();
                    GreetingCardItem cardItem = CheckAndAddComp<GreetingCardItem>(itemObj);
                    cardItem.Init(cardList[i]);
                    if (i == 0)
                    {
                        firstItem = cardItem;
                    }
                }
                // Selecting the first item fires the select event, which fills the detail pane
                // and, if that card is unopened, sends a check request.
                firstItem.UpdataInfo();
                m_Grid.Reposition();
            }
            else
            {
                // With no cards, only the no-card node shows; the detail pane stays hidden from
                // Init.
                m_noCard.SetActive(true);
            }
        }

        void UpdateGreetingCardInfo(SMDGreetingCard vData)
        {
            if (vData != null)
            {
                m_Data = vData;
                m_title.text = StrDictionary.GetClientDictionaryString(30007042, vData.ReceiverName);
                m_content.text = vData.Content;
                m_senderName.text = vData.SenderName;
                // Time is treated as milliseconds: multiplying by 10000 turns it into DateTime's
                // 100-nanosecond ticks. The display format comes from the string dictionary.
                m_sendTime.text = new DateTime(vData.Time * 10000).ToString(StrDictionary.GetClientDictionaryString(60000005));
                m_cardInfoRoot.SetActive(true);
                m_noCard.SetActive(false);

                // The local IsOpened flag is not changed here. The item markers read the player
                // data pool, so they show the card as read only after the pool changes and
                // UpdateOpenState runs again.
                if (!vData.IsOpened)
                {
                    CG_CheckGreetingCard cg = new CG_CheckGreetingCard();
                    cg.Guid = (int)m_Data.Guid;
                    NetworkSystem.Instance.SendMessage(cg);
                }

                // Only Type 2 cards can be resent. The delete button moves to x 120 for Type 1 and
                // to x -13 for every other type, with y fixed at -227 and z set to 0.
                m_resendBtn.SetActive(vData.Type == 2);
                // 根据是否可重置来设置 删除按钮 的位置
                m_deleteBtn.transform.localPosition = new Vector3((vData.Type == 1 ? 120 : -13), -227);
                UpdateOpenState();
            }
        }

        public void OnClickResendBtn()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowSendCardUI);
        }

        public void OnClickDeleteBtn()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            // With no selection, for example an empty list, only the sound plays. The list is
            // rebuilt on the delete event, not here.
            if (m_Data == null)
            {
                return;
            }
            CG_DeleteGreetingCard cg = new CG_DeleteGreetingCard();
            cg.Guid = (int)m_Data.Guid;
            NetworkSystem.Instance.SendMessage(cg);
        }
    }
