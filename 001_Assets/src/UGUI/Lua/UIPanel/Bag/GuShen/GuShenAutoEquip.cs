/*
 * Shows one queued item from GuShenData.AutoEquipList at a time and lets the player equip it or
 * skip it. Init reads the item at the head of the queue, picks the button text and refreshes the
 * display. It runs when Event_InitGuShenAutoEquip fires, and again after each equip or skip. The
 * popup closes through Event_CloseGuShenAutoEquipUI when the queue runs out or a lookup fails.
 * LastEquipItemId carries the id of the item just equipped into the next Init, so queued items
 * that no longer pass the upgrade check are dropped without being shown.
 */
using UnityEngine;
using UnityHotfix;
using Shark;
using System;

public class GuShenAutoEquip : ComponentBase
{
    /// <summary>
    /// Displays the current item; the quality-5 branch of OnEquipBtnClick later reads its
    /// ItemUnit.Guid.
    /// </summary>
    private GuShenItemCtrl ItemCtrl;
    private UILabel NameLabel;
    private UILabel ButtonLabel;

    /// <summary>
    /// Zero means nothing has been equipped in the current run; every path that closes the popup
    /// resets it to 0.
    /// </summary>
    private int LastEquipItemId;
    private GuShenData GuShenData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.GuShenData;
        }
    }

    /// <summary>
    /// Clearing both onClick lists before adding means each button runs only these handlers.
    /// OnEnable is called here directly, so the Init event is registered as soon as the component
    /// wakes.
    /// </summary>
    public override void Awake()
    {
        AttributeList attributeList = GetAttrList();
        ItemCtrl = this.CheckAndAddComp<GuShenItemCtrl>(attributeList.m_lstGameObj[0]);
        NameLabel = attributeList.m_lstGameObj[1].GetComponent<UILabel>();
        ButtonLabel = attributeList.m_lstLabel[0];

        attributeList.m_lstUIButton[0].onClick.Clear();
        attributeList.m_lstUIButton[1].onClick.Clear();

        EventDelegate.Add(attributeList.m_lstUIButton[0].onClick, new EventDelegate.Callback(OnEquipBtnClick));
        EventDelegate.Add(attributeList.m_lstUIButton[1].onClick, new EventDelegate.Callback(OnCloseBtnClick));
        OnEnable();
    }

    /// <summary>
    /// Unregisters the Init event, so a destroyed instance no longer reacts to it.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
        ItemCtrl = null;
        NameLabel = null;
        ButtonLabel = null;
    }

    void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitGuShenAutoEquip, Init);
    }

    void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitGuShenAutoEquip, Init);
    }

    /// <summary>
    /// Skips the head item: removes it, then either shows the next one or closes when the queue is
    /// empty.
    /// </summary>
    public void OnCloseBtnClick()
    {
        GuShenData.AutoEquipList.Dequeue();

        if (GuShenData.AutoEquipList.Count > 0) {
            Init();
            return;
        }

        LastEquipItemId = 0;
        CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
    }

    /// <summary>
    /// Looks up the slot (GodId, Component) that the head item would fill. When that slot is empty,
    /// or holds an item of quality 4 or below, it sends the equip request, dequeues and moves on.
    /// When the equipped item has quality 5, it clears the whole queue, closes, and opens UI 654.
    /// For any other quality nothing happens.
    /// </summary>
    public void OnEquipBtnClick()
    {
        long Guid = GuShenData.AutoEquipList.Peek();
        SMDOldGodItemUnit ItemUnit = GuShenData.GetItemUnitInBagByGuid(Guid);

        if (ItemUnit == null) {
            LastEquipItemId = 0;
            CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
            return;
        }

        FB_OldGodItemBase OldGodItem = FB_OldGodItemBaseProvider.Instance.GetDataById(ItemUnit.Id);

        if (OldGodItem == null) {
            LastEquipItemId = 0;
            CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
            return;
        }

        SMDOldGodItemUnit TargetItemUnit = GuShenData.GetEquipUnitByComponent(OldGodItem.GodId, OldGodItem.Component);

        if (TargetItemUnit != null) {
            // From here OldGodItem describes the item already equipped in that slot, not the
            // queued one.
            OldGodItem = FB_OldGodItemBaseProvider.Instance.GetDataById(TargetItemUnit.Id);

            if (OldGodItem == null) {
                LastEquipItemId = 0;
                CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
                return;
            }

            if (OldGodItem.Quality <= 4) {
                CG_EquipOldGod_Ask Msg = new CG_EquipOldGod_Ask();
                Msg.GodId = OldGodItem.GodId;
                Msg.Guid = Guid;
                NetworkSystem.Instance.SendMessage(Msg);

                // Set before Init so the next queued item is judged against the item just
                // equipped.
                LastEquipItemId = ItemUnit.Id;

                if (GuShenData.AutoEquipList.Count > 0) {
                    GuShenData.AutoEquipList.Dequeue();
                    Init();
                    return;
                }

                LastEquipItemId = 0;
                CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
            } else if (OldGodItem.Quality == 5) {
                LastEquipItemId = 0;
                GuShenData.AutoEquipList.Clear();
                CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
                // The callback runs after UI 654 opens and selects the item still shown in
                // ItemCtrl, if its guid is positive.
                UIManager.ShowUI(654, delegate (bool bSync, object[] vParam)
                {
                    if (ItemCtrl.ItemUnit.Guid > 0) {
                        CEventManager.Instance.FireEvent(EEventType.Event_GuShenSelectItem, ItemCtrl.ItemUnit.Guid);
                    }
                });
            }
        } else {
            CG_EquipOldGod_Ask Msg = new CG_EquipOldGod_Ask();
            Msg.GodId = OldGodItem.GodId;
            Msg.Guid = Guid;
            NetworkSystem.Instance.SendMessage(Msg);

            LastEquipItemId = ItemUnit.Id;

            if (GuShenData.AutoEquipList.Count > 0) {
                GuShenData.AutoEquipList.Dequeue();
                Init();
                return;
            }

            LastEquipItemId = 0;
            CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
        }
    }

    /// <summary>
    /// Validates the head item, chooses the button label, filters out items that are no longer
    /// upgrades after a recent equip, and then shows the item.
    /// </summary>
    private void Init()
    {
        if (GuShenData == null) {
            LastEquipItemId = 0;
            CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
            return;
        }

        if (GuShenData.AutoEquipList.Count <= 0) {
            LastEquipItemId = 0;
            CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
            return;
        }

        long Guid = GuShenData.AutoEquipList.Peek();
        SMDOldGodItemUnit ItemUnit = GuShenData.GetItemUnitInBagByGuid(Guid);

        // A guid no longer in the bag is dropped, and the popup closes instead of moving on to the
        // next entry.
        if (ItemUnit == null) {
            LastEquipItemId = 0;

            if (GuShenData.AutoEquipList.Count > 0) {
                GuShenData.AutoEquipList.Dequeue();
            }

            CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
            return;
        }

        FB_OldGodItemBase OldGodItem = FB_OldGodItemBaseProvider.Instance.GetDataById(ItemUnit.Id);

        if (OldGodItem == null)
        {
            LastEquipItemId = 0;
            CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
            return;
        }

        SMDOldGodItemUnit TargetItemUnit = GuShenData.GetEquipUnitByComponent(OldGodItem.GodId, OldGodItem.Component);

        // Label choice by the equipped item's quality: an empty slot or quality 4 or below gets
        // 1663403, and quality 5 gets 1662245. Other qualities leave the label as it was.
        if (TargetItemUnit != null)
        {
            FB_OldGodItemBase TargetOldGodItem = FB_OldGodItemBaseProvider.Instance.GetDataById(TargetItemUnit.Id);

            if (TargetOldGodItem.Quality <= 4) {
                UIManager.SetLabel(ButtonLabel, StrDictionary.GetClientDictionaryString(1663403));
            } else if (TargetOldGodItem.Quality == 5) {
                UIManager.SetLabel(ButtonLabel, StrDictionary.GetClientDictionaryString(1662245));
            }
        } else {
            UIManager.SetLabel(ButtonLabel, StrDictionary.GetClientDictionaryString(1663403));
        }

        // After an equip, an item for the same component is compared with the last equipped item
        // through CanShowAutoCombatArrow. The label is then chosen from the last item's quality.
        // Any other item is checked on its own with CanShowCombatArrow.
        if (LastEquipItemId > 0) {
            bool bUpgradeCheck;

            if (GuShenData.IsSameComponentById(LastEquipItemId, ItemUnit.Id)) {
                bUpgradeCheck = GuShenData.CanShowAutoCombatArrow(LastEquipItemId, ItemUnit.Id);

                if (TargetItemUnit != null) {
                    FB_OldGodItemBase LastOldGodItem = FB_OldGodItemBaseProvider.Instance.GetDataById(LastEquipItemId);

                    if (LastOldGodItem.Quality <= 4) {
                        UIManager.SetLabel(ButtonLabel, StrDictionary.GetClientDictionaryString(1663403));
                    } else if (LastOldGodItem.Quality == 5) {
                        UIManager.SetLabel(ButtonLabel, StrDictionary.GetClientDictionaryString(1662245));
                    }
                }
            } else {
                bUpgradeCheck = GuShenData.CanShowCombatArrow(ItemUnit);
            }

            // Items that fail the check are dequeued and Init recurses. Example: the queue holds
            // [B, C], A was just equipped, and B has A's component but fails. B is removed and
            // Init re-runs on C.
            if (!bUpgradeCheck) {
                if (GuShenData.AutoEquipList.Count > 0) {
                    GuShenData.AutoEquipList.Dequeue();
                    Init();
                    return;
                }

                LastEquipItemId = 0;
                GuShenData.AutoEquipList.Clear();
                CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenAutoEquipUI);
                return;
            }
        }

        // The combat arrow shown here uses the item-only check, even when the filter above
        // compared it against LastEquipItemId.
        ItemCtrl.ChangeItem(ItemUnit);
        ItemCtrl.CanShowCombatArrow(GuShenData.CanShowCombatArrow(ItemUnit));
        UIManager.SetLabel(NameLabel, OldGodItem.Name);
        // The name colour is indexed by the quality that ItemCtrl reports for the item it now
        // shows.
        UIManager.SetLabelColor(NameLabel, ColorManager.ItemQualityColor[ItemCtrl.GetQuality()]);
    }
}
