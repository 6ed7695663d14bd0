/*
 * Click handlers for the action button on an item tip popup. Each handler reads a selection that
 * was stored in fields before the click: m_SelectItem, m_SelectZhanJiaItem, m_SelectShenShouItem
 * or m_SelectWarPetEquipItem, plus unit ids and the m_CommonData use-parameter row. It checks that
 * selection against table rows and player data, then either sends a network packet, opens a UI, or
 * fires a CEventManager event. Most handlers also call ClosePopUI. Some actions first open a
 * confirmation box, and its OK callback is a private method that re-checks the selection and sends
 * the packet. Those callbacks read the selection fields when they run, so those fields must still
 * hold the same item at that point.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.Item;
using Shark;
using Games.GlobeDefine;

public partial class TipsBtnItem : ComponentBase
{
    /// <summary>
    /// Stores the item that the collect handler will later read. Assigning onClick, rather than
    /// adding to it, replaces any handler bound to this button earlier, so only
    /// EquipCollectBtnOnClick runs.
    /// </summary>
    private void InitCollectEquipBtn(CItem vCItem)
    {
        m_SelectItem = vCItem;
        m_Lab.text = StrDictionary.GetClientDictionaryString(7260);
        UIEventListener.Get(this.m_Btn.gameObject).onClick = EquipCollectBtnOnClick;
    }

    void InitEquip(int eType)
    {

    }

    /// <summary>
    /// Lets a caller bind any handler. As with the other setters, it overwrites the single onClick
    /// slot.
    /// </summary>
    private void SetItemUsedBtn(UIEventListener.VoidDelegate OnClick)
    {
        UIEventListener.Get(this.m_Btn.gameObject).onClick = OnClick;
    }
    /// <summary>
    /// Picks among three tip forms. With m_StrId of -1, m_Message is shown raw. Otherwise, an empty
    /// message shows the dictionary string for m_StrId alone, and a non-empty one is passed as the
    /// format argument of that string.
    /// </summary>
    void TipBtnOnClick(GameObject go)
    {
        if (m_StrId == -1)
            MessageTipManager.ShowTips(m_Message);
        else
        {
            if (string.IsNullOrEmpty(m_Message))
            {
                MessageTipManager.ShowTips(m_StrId);
            }
            else
            {
                MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(m_StrId, m_Message));
            }
        }
    }

    /// <summary>
    /// The popup closes before the lookup, so when the item has no common-item row, the click
    /// simply closes the tip and opens nothing.
    /// </summary>
    void ShowArtifactUI(GameObject go)
    {
        ClosePopUI();
        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
            return;
        UIManager.ShowUI(UIInfo.ArtifactPanel);
    }
	/// <summary>
	/// Same as ShowArtifactUI, but the row's UseParamSec is handed to
	/// ArtifactUILogic.ShowLevelUpPanel as the argument for the panel's show callback.
	/// </summary>
	void ShowArtifactLevelUpUI(GameObject go)
	{
		ClosePopUI ();
		Shark.FB_CommonItem tab = FB_CommonItemProvider.Instance.GetDataById (m_SelectItem.ItemId);
		if (tab == null)
			return;
        UIManager.ShowUI(UIInfo.ArtifactPanel, ArtifactUILogic.ShowLevelUpPanel, tab.UseParamSec);
	}

    void ShowChangeMenPaiUI(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ClosePopUI();
        // An expired item is refused before any table scan, and the popup is already closed by
        // then.
        if (m_SelectItem.IsTimeOut())
        {
            MessageTipManager.ShowTips(11666);
            return;
        }
        // The item is refused when any FB_CreatePlayer row that lists this item as
        // ChangeMenPaiItemId also has the main player's current MenPai and sex. The loop stops at
        // the first such row.
        bool isCanUse = true;
        List<Shark.FB_CreatePlayer> tmp = FB_CreatePlayerProvider.Instance.ListData;
        for (int i = 0; i < tmp.Count; i++)
        {
            if (tmp[i].ChangeMenPaiItemId == m_SelectItem.ItemId && Singleton<ObjManager>.Instance.MainPlayer.MenPai == tmp[i].MenPai
                    && tmp[i].Sex == GameManager.gameManager.PlayerDataPool.AttrData.Sex)
            {
                isCanUse = false;
                break;
            }
        }

        if(!isCanUse)
        {
            MessageTipManager.ShowTips(48010);
            return;
        }

        // The auction panel is closed before the change UI opens, and the item's guid, not its id,
        // is passed to ChangeMenPaiUILogic.OnShowUI.
        UIManager.CloseUI(UIInfo.AuctionPanelUI);
        UIManager.ShowUI(UIInfo.ChangeMenPaiUI, ChangeMenPaiUILogic.OnShowUI, m_SelectItem.ItemGuid);
    }

    private void ShowShenShouAddSelectCountPanel(GameObject go)
    {
        // If the function check fails, the method returns before ClosePopUI, so the tip stays
        // open.
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        // The event is fired from the show callback, so listeners in the panel receive it only
        // after the panel has been shown.
        UIManager.ShowUI(UIInfo.ShenShouAddSlotCountPanel, (bool bSucc, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowAddSelectCountPanel);
        });
    }

    void ShowChangeNameUI(GameObject go)
    {
        ClosePopUI();
        UIManager.ShowUI(UIInfo.ChangePlayerNameUI);
    }

    /// <summary>
    /// Season data is looked up with type 1 for this guid, and a missing season ends the click
    /// silently. The full-bag tip appears only when another piece already sits in the same
    /// component under type 2 and bag 1 is full. If that component is empty, a full bag does not
    /// block the wear packet.
    /// </summary>
    void ZhanJiaEquipedBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SMDSeasonData seasonData = ZhanJiaData.GetSMDSeasonDataByGuid(1, m_SelectZhanJiaItem.Guid);
        if (seasonData == null)
        {
            return;
        }
        if (ZhanJiaData.GetZhanJiaByComponent(seasonData.SeasonId, 2, m_SelectZhanJiaItem.Component) != null && ZhanJiaData.IsShenWangZhanJiaBagFull(1))
        {
            MessageTipManager.ShowTips(1150054);
            return;
        }
        CG_WearShenWangEquip packet = new CG_WearShenWangEquip();
        packet.SeasonId = seasonData.SeasonId;
        packet.Guid = m_SelectZhanJiaItem.Guid;
        NetworkSystem.Instance.SendMessage(packet);
        ClosePopUI();
    }

    /// <summary>
    /// Uses type 2 for the season lookup. Unlike equipping, a full bag 1 blocks removal
    /// unconditionally.
    /// </summary>
    void ZhanJiaUnEquipedBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SMDSeasonData seasonData = ZhanJiaData.GetSMDSeasonDataByGuid(2, m_SelectZhanJiaItem.Guid);
        if (seasonData == null)
        {
            return;
        }
        if (ZhanJiaData.IsShenWangZhanJiaBagFull(1))
        {
            MessageTipManager.ShowTips(1150054);
            return;
        }
        CG_FallOffShenWangEquip packet = new CG_FallOffShenWangEquip();
        packet.SeasonId = seasonData.SeasonId;
        packet.Guid = m_SelectZhanJiaItem.Guid;
        NetworkSystem.Instance.SendMessage(packet);
        ClosePopUI();
    }

    /// <summary>
    /// Only forwards the component of the selected piece. The training panel is opened by whoever
    /// listens to the event.
    /// </summary>
    void ZhanJiaTrainBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        CEventManager.Instance.FireEvent(EEventType.Event_ShowZhanJiaTrainPanel, m_SelectZhanJiaItem.Component);
        ClosePopUI();
    }

    /// <summary>
    /// The season id found under type 2 is the event's payload, and no packet is sent.
    /// </summary>
    void ZhanJiaHistroyBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SMDSeasonData seasonData = ZhanJiaData.GetSMDSeasonDataByGuid(2, m_SelectZhanJiaItem.Guid);
        if (seasonData == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_ShowZhanJiaHistroyPanel, seasonData.SeasonId);
        ClosePopUI();
    }

    /// <summary>
    /// Opens the sell panel without any selection check or packet.
    /// </summary>
    void ZhanJiaSellBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ClosePopUI();
        UIManager.ShowUI(UIInfo.ShenShouWeaponItemSellPanel);
    }

    /// <summary>
    /// Runs the same checks and sends the same CG_WearShenWangEquip packet as
    /// ZhanJiaEquipedBtnOnClick.
    /// </summary>
    void ZhanJiaAddHistoryBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SMDSeasonData seasonData = ZhanJiaData.GetSMDSeasonDataByGuid(1, m_SelectZhanJiaItem.Guid);
        if (seasonData == null)
        {
            return;
        }
        if (ZhanJiaData.GetZhanJiaByComponent(seasonData.SeasonId, 2, m_SelectZhanJiaItem.Component) != null && ZhanJiaData.IsShenWangZhanJiaBagFull(1))
        {
            MessageTipManager.ShowTips(1150054);
            return;
        }
        CG_WearShenWangEquip packet = new CG_WearShenWangEquip();
        packet.SeasonId = seasonData.SeasonId;
        packet.Guid = m_SelectZhanJiaItem.Guid;
        NetworkSystem.Instance.SendMessage(packet);
        ClosePopUI();
    }

    /// <summary>
    /// Runs the same checks and sends the same CG_FallOffShenWangEquip packet as
    /// ZhanJiaUnEquipedBtnOnClick.
    /// </summary>
    void ZhanJiaRemoveHistoryBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SMDSeasonData seasonData = ZhanJiaData.GetSMDSeasonDataByGuid(2, m_SelectZhanJiaItem.Guid);
        if (seasonData == null)
        {
            return;
        }
        if (ZhanJiaData.IsShenWangZhanJiaBagFull(1))
        {
            MessageTipManager.ShowTips(1150054);
            return;
        }
        CG_FallOffShenWangEquip packet = new CG_FallOffShenWangEquip();
        packet.SeasonId = seasonData.SeasonId;
        packet.Guid = m_SelectZhanJiaItem.Guid;
        NetworkSystem.Instance.SendMessage(packet);
        ClosePopUI();
    }

    void ZhanJiaDecomposeBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_SelectZhanJiaItem == null)
        {
            return;
        }

        // The decompose packet takes a list, so the single selected guid is wrapped in a
        // one-element list.
        List<long> idGuidList = new List<long>();
        long guid = m_SelectZhanJiaItem.Guid;
        idGuidList.Add(guid);
        CG_DecomposeShenWangEquip packet = new CG_DecomposeShenWangEquip();
        packet.DecomposeList.AddRange(idGuidList);
        NetworkSystem.Instance.SendMessage(packet);
        ClosePopUI();
    }

    void ShenShouEnEquipedBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The popup closes first, so it disappears even when a table lookup fails or the quality
        // check below blocks the action.
        ClosePopUI();
        FB_ShenShouBase shenshouBase = FB_ShenShouBaseProvider.Instance.GetDataById(m_nShenShouUnitId);
        if (shenshouBase == null)
            return;
        Shark.FB_ShenShouEquipBase tab = FB_ShenShouEquipBaseProvider.Instance.GetDataById(m_SelectShenShouItem.Id);

        if (tab == null)
            return;

        // Component is used 1-based, while GetEquipQualityList is indexed from 0. For example,
        // component 3 reads index 2; if that entry requires quality 4 and the item's quality is 3,
        // tip 7103 names quality 4 and no packet is sent.
        if (shenshouBase.GetEquipQualityList(tab.Component - 1) > tab.Quality)
        {
            MessageTipManager.ShowTips(7103, Utils.GetQualityName(shenshouBase.GetEquipQualityList(tab.Component - 1)));
            return;
        }
        CG_EquipShenShouItem_Ask packet = new CG_EquipShenShouItem_Ask();
        packet.Guid = m_SelectShenShouItem.Guid;
        packet.Id = m_nShenShouUnitId;

        NetworkSystem.Instance.SendMessage(packet);
    }

    void ShenShouUnEquipedBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // When the ShenShou unit is selected, the player must confirm, and the box's OK button
        // calls UnEquipShenShouEquip. Otherwise removal runs at once. ClosePopUI runs in both
        // cases, before the box is answered.
        if (GameManager.gameManager.PlayerDataPool.ShenShouData.IsSelect(m_nShenShouUnitId))
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(7100), null, UnEquipShenShouEquip, null, NGUIText.Alignment.Left);
        }
        else
        {
            UnEquipShenShouEquip();
        }

        ClosePopUI();
    }

    private void UnEquipShenShouEquip()
    {
        // The bag holds at most 800 entries. At a count of 800 or more, removal is refused with
        // tip 7108.
        if (GameManager.gameManager.PlayerDataPool.ShenShouData.ShenShouBagList.Count >= 800)
        {
            MessageTipManager.ShowTips(7108);
            return;
        }
        // Removal reuses the equip request type, with IsUnEquip set to true to mark the direction.
        CG_EquipShenShouItem_Ask packet = new CG_EquipShenShouItem_Ask();
        packet.Guid = m_SelectShenShouItem.Guid;
        packet.Id = m_nShenShouUnitId;
        packet.IsUnEquip = true;
        NetworkSystem.Instance.SendMessage(packet);
    }

    void ShenShouQHBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Passes the selected item's guid as the event payload. The strengthen panel is opened by
        // the listener.
        CEventManager.Instance.FireEvent(EEventType.Event_OpenShenShouStrengthenPanel, m_SelectShenShouItem.Guid);
        ClosePopUI();
    }

    void ShenShouSellBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        Shark.FB_ShenShouEquipBase tab = FB_ShenShouEquipBaseProvider.Instance.GetDataById(m_SelectShenShouItem.Id);
        if (tab == null)
            return;
        // Items of quality above 2 always get a confirmation box, colored by quality and naming
        // the item, with an extra sound. For quality 2 or below, a box appears only when the unit
        // is selected; otherwise the item is sold immediately. For example, quality 3 shows the
        // colored box, while quality 1 on an unselected unit sells without asking.
        if (tab.Quality > 2)
        {
            // ItemQualityColor is indexed directly by Quality, and its value is prefixed to the
            // dictionary text to color it.
            string str = ColorManager.ItemQualityColor[tab.Quality] + StrDictionary.GetClientDictionaryString(11657, tab.Name);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            MessageBoxLogic.OpenOKCancelBox(str, "", SellShenShouItem, null, NGUIText.Alignment.Center);
        }
        else
        {
            if (GameManager.gameManager.PlayerDataPool.ShenShouData.IsSelect(m_nShenShouUnitId))
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(7117), null, SellShenShouItem, null, NGUIText.Alignment.Left);
            }
            else
            {
                SellShenShouItem();
            }
        }

        ClosePopUI();
    }

    /// <summary>
    /// Mirrors ShenShouSellBtnOnClick, with different dictionary strings and AbandonShenShouItem as
    /// the confirmed action.
    /// </summary>
    void ShenShouAbandonBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        Shark.FB_ShenShouEquipBase tab = FB_ShenShouEquipBaseProvider.Instance.GetDataById(m_SelectShenShouItem.Id);
        if (tab == null)
            return;
        if (tab.Quality > 2)
        {
            string str = ColorManager.ItemQualityColor[tab.Quality] + StrDictionary.GetClientDictionaryString(7176, tab.Name);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            MessageBoxLogic.OpenOKCancelBox(str, "", AbandonShenShouItem, null, NGUIText.Alignment.Center);
        }
        else
        {
            if (GameManager.gameManager.PlayerDataPool.ShenShouData.IsSelect(m_nShenShouUnitId))
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(7175), null, AbandonShenShouItem, null, NGUIText.Alignment.Left);
            }
            else
            {
                AbandonShenShouItem();
            }
        }

        ClosePopUI();

    }

    /// <summary>
    /// Runs either directly or as the OK callback, so it looks up the table row again at that
    /// moment. A negative SellPrice ends it without a packet, while a price of 0 still sends the
    /// sell request.
    /// </summary>
    private void SellShenShouItem()
    {
        var tab = FB_ShenShouEquipBaseProvider.Instance.GetDataById(m_SelectShenShouItem.Id);
        if (tab == null)
            return;

        if (tab.SellPrice < 0)
        {
            return;
        }

        CG_SellShenShouItem packet = new CG_SellShenShouItem();
        packet.ItemGuid = m_SelectShenShouItem.Guid;
        NetworkSystem.Instance.SendMessage(packet);
    }

    /// <summary>
    /// Only requires the table row to exist; price and quality are not checked here.
    /// </summary>
    private void AbandonShenShouItem()
    {
        if (FB_ShenShouEquipBaseProvider.Instance.GetDataById(m_SelectShenShouItem.Id) == null)
            return;

        CG_AbandonShenShouItem packet = new CG_AbandonShenShouItem();
        packet.ItemGuid = m_SelectShenShouItem.Guid;
        NetworkSystem.Instance.SendMessage(packet);
    }
    /// <summary>
    /// Sends the wear request with no local check. The target is the unit id stored in
    /// m_nWarPetEquipUnitId.
    /// </summary>
    void WarPetEquipedBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ClosePopUI();

        CG_WearWarPetEquip packet = new CG_WearWarPetEquip();
        packet.EquipGuid = m_SelectWarPetEquipItem.Guid;
        packet.WarPetGuid = m_nWarPetEquipUnitId;
        NetworkSystem.Instance.SendMessage(packet);
    }

    void WarPetUnEquipedBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ClosePopUI();

        // The equipment bag is capped at 500. At 500 or more, the removal is refused, and because
        // the popup is already closed, only the tip remains.
        if (GameManager.gameManager.PlayerDataPool.WarPetData.BagEquipList.Count >= 500)
        {
            MessageTipManager.ShowTips(30010039);
            return;
        }
        CG_FallOffWarPetEquip packet = new CG_FallOffWarPetEquip();
        packet.EquipGuid = m_SelectWarPetEquipItem.Guid;
        packet.WarPetGuid = m_nWarPetEquipUnitId;
        NetworkSystem.Instance.SendMessage(packet);
    }

    void WarPetEquipedStrengthenBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ClosePopUI();

        // The guid is written to the shared WarPetEquipCurSelectEquipGuid before the synthesis
        // panel opens.
        GameManager.gameManager.PlayerDataPool.WarPetEquipCurSelectEquipGuid = m_SelectWarPetEquipItem.Guid;

        // The bag UI is closed through an event rather than a direct CloseUI call.
        CEventManager.Instance.FireEvent(EEventType.Event_CloseWarPetEquipBagUI);
         UIManager.ShowUI(UIInfo.WarPetEquipSynthesisPanel, (bool bSync2, object[] vParam2) =>
                {

                });
    }

    /// <summary>
    /// Same flow as WarPetEquipedStrengthenBtnOnClick. The difference is that the show callback
    /// fires the star-upgrade event once the synthesis panel is up.
    /// </summary>
    void WarPetEquipedStarUpgradeBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ClosePopUI();

        GameManager.gameManager.PlayerDataPool.WarPetEquipCurSelectEquipGuid = m_SelectWarPetEquipItem.Guid;

        CEventManager.Instance.FireEvent(EEventType.Event_CloseWarPetEquipBagUI);
         UIManager.ShowUI(UIInfo.WarPetEquipSynthesisPanel, (bool bSync2, object[] vParam2) =>
                {
 					CEventManager.Instance.FireEvent(EEventType.Event_OpenComatPetStarUpgradePanel);
                });
    }

    void GetOutItemBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Type 1 and the item's guid identify what to take out. The tips UI, the bag UI and every
        // open tip UI are then closed.
        CG_OutTreasureWarehouse_Ask packet = new CG_OutTreasureWarehouse_Ask();
        packet.Type = 1;
        packet.GuidId = m_SelectItem.ItemGuid;
        NetworkSystem.Instance.SendMessage(packet);
        UIManager.CloseUI(UIInfo.TipsUI);
        UIManager.CloseUI(UIInfo.PlayerBagUI);
        UIManager.CloseAllTipUI();
    }

    void JuBaoGetOutItemBtnClick(GameObject go)
    {
        // The request carries a list of item ids, here just the selected one. Param is the
        // warehouse index that JubaoData returns for that id, and ActivityId comes from the server
        // config.
        List<int> idList = new List<int>();
        idList.Add(m_SelectItem.ItemId);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_JuBaoFuDaiLottery_Ask packet = new CG_JuBaoFuDaiLottery_Ask();
        packet.Action = (int)EOpType.OpType_GetItemFromWarehouse;
        packet.ActivityId = GameManager.gameManager.ServerCfg.JuBaoFuDaiLottery.ActivityId;
        packet.Param = GameManager.gameManager.PlayerDataPool.JubaoData.GetWarehouseIndex(m_SelectItem.ItemId);
        packet.SelectedItems = idList;
        NetworkSystem.Instance.SendMessage(packet);

        UIManager.CloseUI(UIInfo.TipsUI);
        UIManager.CloseUI(UIInfo.PlayerBagUI);
        UIManager.CloseAllTipUI();
    }

    void OnDonationBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Donates by guid. Only the tips and bag UIs are closed, and CloseAllTipUI is not called
        // here.
        CG_DonationToGuildWarehouse_Ask packet = new CG_DonationToGuildWarehouse_Ask();
        packet.ItemGuid = m_SelectItem.ItemGuid;
        NetworkSystem.Instance.SendMessage(packet);

        UIManager.CloseUI(UIInfo.TipsUI);
        UIManager.CloseUI(UIInfo.PlayerBagUI);


    }

    void OnExchangeBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // This one item id opens the exchange panel instead of sending a request by guid. In both
        // branches, the same five UIs are closed afterwards.
        if (m_SelectItem.ItemId == 103002003)
        {
            UIManager.ShowUI(UIInfo.GuildWareHouseExChangePanel);
        }
        else
        {
            CG_ExchangeItemFromGuildWarehouse_Ask packet = new CG_ExchangeItemFromGuildWarehouse_Ask();
            packet.EquipItemId = m_SelectItem.ItemGuid;
            NetworkSystem.Instance.SendMessage(packet);
        }
        UIManager.CloseUI(UIInfo.TipsUI);
        UIManager.CloseUI(UIInfo.PlayerBagUI);
        UIManager.CloseUI(UIInfo.XMasFuliPanel);
        UIManager.CloseUI(UIInfo.SparPanel);
        UIManager.CloseUI(UIInfo.CBTQFuliPanel);
    }



    void OnAddWarehouseBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Adding goes into the warehouse container and is skipped when that container is null. The
        // third argument, true, selects adding.
        CItemContainer tmpContainer = GameManager.gameManager.PlayerDataPool.WarehouseData.WarehouseList;
        if (tmpContainer != null)
        {
            WarehouseUILogic.AddOrRemoveWarehouseItem(tmpContainer, m_SelectItem, true);
        }
        ClosePopUI();
    }

    void OnRemoveWarehouseBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Removal passes the backpack as the destination container, with false selecting removal.
        WarehouseUILogic.AddOrRemoveWarehouseItem(GameManager.gameManager.PlayerDataPool.BackPack, m_SelectItem, false);
        ClosePopUI();
    }

    void UsedBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // With no main player, nothing is used, but the popup still closes.
        Games.LogicObj.Obj_MainPlayer _mainPlayer = ObjManager.GetInstance().MainPlayer;
        if (_mainPlayer != null )
        {
            switch (m_SelectItem.ItemId)
            {
                case 102400000:
                    {
                        // With more than one such item in the backpack, the
                        // m_IsUseTwoHoursOffLineCard flag is set and the note panel opens. With
                        // exactly one, the item is used directly. With zero, nothing happens.
                        int count =GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102400000);
                        if(count>1)
                        {
                            GameManager.gameManager.PlayerDataPool.m_IsUseTwoHoursOffLineCard = true;
                            UIManager.ShowUI(UIInfo.ShenShouDonateNotePanel);
                        }
                        else if(count == 1)
                         {
                             _mainPlayer.UseItem(m_SelectItem, 1, false);
                         }
                        break;
                    }
                case 102400001:
                case 102400002:
                    {
                        UIManager.ShowUI(UIInfo.ShenShouDonateNotePanel);
                    }
                    break;
                default:
                    // Other items go to the batch dialog only when more than one is held and the
                    // table allows batch use; otherwise a single item is used.
                    if (m_SelectItem.ItemCount > 1 && m_SelectItem.GetCommonItemTab.IsCanBatchUse == true)
                        BatchUsedBtnOnClick(go);
                    else
                        _mainPlayer.UseItem(m_SelectItem, 1, false);
                    break;
            }

        }
        ClosePopUI();
    }

    private void BatchUsedBtnOnClick(GameObject go)
    {

        // The main player's UseItem is handed to the batch dialog as its callback, so the chosen
        // count is applied through the same path as a single use.
        if (ObjManager.GetInstance().MainPlayer != null)
        {
            UIManager.CloseUI(UIInfo.TipsUI);
            PopBatchUsed.OpenPopBatchUsedUI(m_SelectItem, ObjManager.GetInstance().MainPlayer.UseItem, PopBatchUsed.BatchTipType.Use);
        }
        ClosePopUI();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    void StarSoulBtnOnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        // Use parameter 0 is the UI to open, and parameter 2 is the argument for
        // StarSoulUILogic.ItemButtonOnClick. Parameter 1 is not read here.
        UIManager.ShowUI(m_CommonData.GetUseParamList(0), StarSoulUILogic.ItemButtonOnClick, m_CommonData.GetUseParamList(2));
    }

    /// <summary>
    /// Only gates on the function check and closes the popup; no UI is opened.
    /// </summary>
    void BloodBtnOnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
    }

    void PetBtnOnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        // Parameters 1 and 2 are both forwarded to PetTabCtrlLogic.ItemButtonOnClick.
        UIManager.ShowUI(m_CommonData.GetUseParamList(0), PetTabCtrlLogic.ItemButtonOnClick, m_CommonData.GetUseParamList(1), m_CommonData.GetUseParamList(2));
    }

    void ShoutBtnOnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        // Opens chat on the near channel through an event; the item is not consumed here.
        CEventManager.Instance.FireEvent(EEventType.Event_OpenChat, EChannalType.ECT_Near);
    }

    void WorldBossBtnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        // The popup is already closed, so in this case the click ends with no feedback.
        if (Utils.IsInOtherWorld())
        {
            return;
        }
        UIManager.ShowUI(m_CommonData.GetUseParamList(0), WorldBossUILogic.OnItemBtnClick, m_CommonData.GetUseParamList(1));
    }

    void TianFuBtnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        // The reset-talent event is fired from the show callback, after the life skill UI is
        // shown.
        UIManager.ShowUI(UIInfo.LifeSkillUI, (bool bSucc, object[] obj) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowResetTianFuPanel);
        });
    }

    void AutoFindWayBtnOnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;

        ClosePopUI();
        MessageTipManager.ShowTips(11651);
        // Parameters 3 and 4 are stored multiplied by 100. For example, 12550 and 3020 become
        // 125.5f and 30.2f. Parameter 1 is passed to BuildPath along with OnSelectNPC.
        AutoSearchPoint searchPoint = new AutoSearchPoint(m_CommonData.GetUseParamList(0), m_CommonData.GetUseParamList(3) / 100.0f, m_CommonData.GetUseParamList(4) / 100.0f);
        searchPoint.ChangeSenceType = 2;
        GameManager.gameManager.AutoSearch.BuildPath(searchPoint, true, true, 2.0f, OnSelectNPC, m_CommonData.GetUseParamList(1));
    }

    private void OnSelectNPC(object[] vParams)
    {
        // Expects vParams[0] to be an int role base id. If no character with that id is found in
        // the scene, nothing is selected.
        int npcBaseId = (int)vParams[0];
        Games.LogicObj.Obj_Character npc = ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(npcBaseId, true);

        if (null != npc)
        {
            Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(npc, true);
        }
    }

    #region 打开固定界面
    void OpenUIBtnOnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;

        ClosePopUI();
        // Opens the UI named by parameter 0, with no show callback.
        UIManager.ShowUI(m_CommonData.GetUseParamList(0), null);
    }
    #endregion
    #region 转职
    void ChangJobBtnOnClick(GameObject vObj)
    {
        // ChangeJobId % 10 gives the current stage; for example, 13 gives 3. This stage needs the
        // third stage or higher and level 350. Players already at the fourth stage get tip 37021
        // and return before ClosePopUI.
        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= (int)EChangeJobTimes.ECJT_Third && GameManager.gameManager.PlayerDataPool.AttrData.Level >= 350)
        {
            if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= (int)EChangeJobTimes.ECJT_Fourth)
            {
                MessageTipManager.ShowTips(37021);
                return;
            }
            else
            {
                UIManager.ShowUI(UIInfo.ChangeJobUI);
            }
        }
        else
        {
            MessageTipManager.ShowTips(37020);
        }
        ClosePopUI();
    }
    #endregion

    #region 第五转
    void ChangeJob5BtnOnClick(GameObject vObj)
    {
        // The level threshold comes from the Param of client config row 14000. Every branch closes
        // SparPanel, and this handler never calls ClosePopUI.
        Shark.FB_ClientConfig clientConfig = FB_ClientConfigProvider.Instance.GetDataById(14000);

        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= (int)EChangeJobTimes.ECJT_Fourth && GameManager.gameManager.PlayerDataPool.AttrData.Level >= clientConfig.Param)
        {
            if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= (int)EChangeJobTimes.ECJT_Fifth)
            {
                UIManager.CloseUI(UIInfo.SparPanel);
                MessageTipManager.ShowTips(98211);
                return;
            }
            else
            {
                UIManager.CloseUI(UIInfo.SparPanel);
                // Even when stage and level qualify, the skill function must be open, or the same
                // tip 37020 is shown.
                if(CheckFunctionOpen((int)EFunctionUI.OPEN_FUN_SKILL))
                    UIManager.ShowUI(UIInfo.ChangeJobUI);
                else
                    MessageTipManager.ShowTips(37020);
            }
        }
        else
        {
            UIManager.CloseUI(UIInfo.SparPanel);
            MessageTipManager.ShowTips(37020);
        }
    }
    #endregion

    #region 第六转
    void ChangeJob6BtnOnClick(GameObject vObj)
    {
        // Same structure as ChangeJob5BtnOnClick, one stage higher, with its level threshold taken
        // from config row 17000.
        Shark.FB_ClientConfig clientConfig = FB_ClientConfigProvider.Instance.GetDataById(17000);

        if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= (int)EChangeJobTimes.ECJT_Fifth && GameManager.gameManager.PlayerDataPool.AttrData.Level >= clientConfig.Param)
        {
            if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= (int)EChangeJobTimes.ECJT_Sixth)
            {
                UIManager.CloseUI(UIInfo.SparPanel);
                MessageTipManager.ShowTips(98225);
                return;
            }
            else
            {
                UIManager.CloseUI(UIInfo.SparPanel);
                if (CheckFunctionOpen((int)EFunctionUI.OPEN_FUN_SKILL))
                    UIManager.ShowUI(UIInfo.ChangeJobUI);
                else
                    MessageTipManager.ShowTips(37020);
            }
        }
        else
        {
            UIManager.CloseUI(UIInfo.SparPanel);
            MessageTipManager.ShowTips(37020);
        }
    }
    #endregion
    private void SelectTattooTag(bool bSuccess, object[] param)
    {

    }

    private void SkillUsedBtnOnClick(GameObject vObj)
    {
        // MenPai values are compared after integer division by 10, so 23 and 27 both give 2 and
        // match, while 23 and 31 do not.
        if (m_SelectItem.GetCommonItemTab.MenPaiRequire / 10 != GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10)
        {
            MessageTipManager.ShowTips(11663);
            return;
        }
        if (!CheckFunctionOpen())
            return;

        // The chosen skill and ShenTong indices are stored in the player data pool before the
        // panel opens.
        GameManager.gameManager.PlayerDataPool.CurSkillIndex = m_SkillIndex;
        GameManager.gameManager.PlayerDataPool.CurShenTongIndex = m_ShenTongIndex;
        // The cache key and the show argument are both 1000 + skill index × 10 + ShenTong index.
        // For example, skill 2 and ShenTong 3 give 1023, which is registered before ShowUI passes
        // the same value.
        UIManager.AddCacheUIInfoToUI((int)UIInfo.TattooTagPanel, 1000 + m_SkillIndex * 10 + m_ShenTongIndex);
        UIManager.ShowUI(UIInfo.TattooTagPanel, SelectTattooTag, 1000 + m_SkillIndex * 10 + m_ShenTongIndex);
        ClosePopUI();
    }
}
