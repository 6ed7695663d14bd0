/*
 * Handles the server's reply to a click on an item link in chat. Execute casts the message and
 * requires a main player. It then branches on the link type: it builds a ShowItem from the reply's
 * equipment data, opens the matching tip panel at PlayerDataPool.ChatUrlPosition, and stores the
 * ShowItem in ChatManager under the reply's Guid. For ordinary equipment the tip goes through
 * ShowCommonEquipTips, which uses IsMyEquip to check whether the linked item is in the local
 * player's backpack or equip pack. That check picks between the own-item tip and the other-player
 * tip. The Golden and Summoner link types are accepted but do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.NewBackPack;
using HeroPlayer = Games.LogicObj.Obj_MainPlayer;
/// <summary>
/// Stateless handler: every member is static, and Execute is the entry point for the message.
/// </summary>
class GC_ChatClickUrl_RetHandler
    {
        /// <summary>
        /// The message arrives as a plain object. A message of another type, or a missing main
        /// player, makes the method return with no visible effect.
        /// </summary>
        public static void Execute(object msg)
        {
            GC_ChatClickUrl_Ret retMsg = msg as Shark.GC_ChatClickUrl_Ret;
            if (retMsg == null)
                return;

            HeroPlayer player = Singleton<ObjManager>.Instance.MainPlayer;
            if (null == player)
            {
                return;
            }

            // Type arrives as a raw number. A value that matches none of the cases below falls
            // through the switch, so nothing is shown or cached.
            Shark.EChatUrlType type = (EChatUrlType)retMsg.Type;
            switch (type)
            {
                case EChatUrlType.ECUT_Any:
                    {
                        // A reply without equipment data is ignored for this link type.
                        if (retMsg.Equip != null)
                        {

                            ShowItem mShowItem = new ShowItem(retMsg.Equip);
                            if (UIManager.GetUIByUIInfo(UIInfo.UI_FirstBattlePanel) != null && GameManager.gameManager.PlayerDataPool.FriendTip)
                            {
                                ShowCommonEquipTips(mShowItem);
                            }
                            else
                            {
                                ShowCommonEquipTips(mShowItem);
                            }
   
                            // The built ShowItem is stored in ChatManager keyed by the reply's
                            // Guid, after the tip has been requested.
                            GameManager.gameManager.ChatManager.AddChatShowEquip(retMsg.Guid, mShowItem);
                        }
                        break;
                    }
                case EChatUrlType.ECUT_ShenShou:
                    {
                        // Both the equipment and its ShenShouItem part must be present. Otherwise
                        // nothing is shown or stored.
                        if (retMsg.Equip != null && retMsg.Equip.ShenShouItem != null)
                        {
                            ShowItem mShowItem = new ShowItem(retMsg.Equip);
                            // The Show call below receives only a position and a flag, so the item
                            // and its id are written to PlayerDataPool first. These two
                            // assignments must stay before the call.
                            GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem = mShowItem.ShenShouItem;
                            GameManager.gameManager.PlayerDataPool.m_ShenShouEquipId = mShowItem.ShenShouItem.Id;
                            Singleton<TipsManager>.Instance.ShowShenShouEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, true);
                            GameManager.gameManager.ChatManager.AddChatShowEquip(retMsg.Guid, mShowItem);
                        }
                        break;
                    }
                case EChatUrlType.ECUT_Golden:
                    {

                        break;
                    }
                case EChatUrlType.ECUT_Summoner:
                    {
                        break;
                    }
                case EChatUrlType.ECUT_WarPetEquip:
                    {
                        // Same pattern as the ShenShou case, using the war pet equipment item and
                        // its TabId as the id.
                        if (retMsg.Equip != null && retMsg.Equip.WarPetItem != null)
                        {
                            ShowItem mShowItem = new ShowItem(retMsg.Equip);
                            GameManager.gameManager.PlayerDataPool.TipCombatPetEquipItem = mShowItem.WarPetEquipItem;
                            GameManager.gameManager.PlayerDataPool.m_WarPetEquipId = mShowItem.WarPetEquipItem.TabId;
                            Singleton<TipsManager>.Instance.ShowWarPetEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, true);
                            GameManager.gameManager.ChatManager.AddChatShowEquip(retMsg.Guid, mShowItem);
                        }
                        break;
                    }
                case EChatUrlType.ECUT_ZhanJia:
                    {
                        // Same pattern again for the ZhanJia item, keyed by its TabId.
                        if (retMsg.Equip != null && retMsg.Equip.ZhanJiaItem != null)
                        {
                            ShowItem mShowItem = new ShowItem(retMsg.Equip);
                            GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem = mShowItem.ZhanJiaItem;
                            GameManager.gameManager.PlayerDataPool.m_ZhanJiaEquipId = mShowItem.ZhanJiaItem.TabId;
                            Singleton<TipsManager>.Instance.ShowZhanJiaEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, true);
                            GameManager.gameManager.ChatManager.AddChatShowEquip(retMsg.Guid, mShowItem);
                        }
                        break;
                    }
                case EChatUrlType.ECUT_ExpandCheck:
                    {
                        if (retMsg.Equip != null)
                        {
                            // For this link type the ShowItem is stored before the tip opens. Its
                            // Equip is passed straight to the tip without the ownership check that
                            // ShowCommonEquipTips performs.
                            ShowItem mShowItem = new ShowItem(retMsg.Equip);
                            GameManager.gameManager.ChatManager.AddChatShowEquip(retMsg.Guid, mShowItem);
                            var item = new Games.Item.CItem() { ItemId = mShowItem.Id, ItemGuid = -1 };
                            if (item != null)
                            {
                                Singleton<TipsManager>.Instance.ShowCommonEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, true,mShowItem.Equip);
                            }
                        }
                        break;
                    }
            }
        }


        /// <summary>
        /// Chooses between the own-item and other-player forms of the common equipment tip. Null
        /// input, or a ShowItem without Equip, shows nothing.
        /// </summary>
        static void ShowCommonEquipTips(ShowItem mShowItem)
        {
            if (mShowItem == null || mShowItem.Equip == null)
                return;
            var vItem = default(Games.Item.CItem);
            // IsOtherTips lives on the shared OtherPlayerData and keeps its value after this
            // method returns. It is set to true before the lookup, so a miss leaves it true.
            GameManager.gameManager.OtherPlayerData.IsOtherTips = true;
            if (IsMyEquip(mShowItem.Equip.ItemGuid, out vItem))
            {
                GameManager.gameManager.OtherPlayerData.IsOtherTips = false;
                if (vItem != null)
                {
                    // On a match, the player's own CItem replaces the item from the message, and
                    // the tattoo level is taken from the player's own inlay data.
                    mShowItem.Equip = vItem;
                    mShowItem.TattooLevel = GameManager.gameManager.PlayerDataPool.InlayData.GetTattooLevel();
                }
            }
            if (GameManager.gameManager.OtherPlayerData.IsOtherTips)
            {
                // Other-player form: no CItem is passed, and the whole ShowItem goes in the last
                // argument instead.
                Singleton<TipsManager>.Instance.ShowCommonEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition,
                   true, null, false, false, null, true, mShowItem);
            }
            else
            {
                Singleton<TipsManager>.Instance.ShowCommonEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition,
                    true, mShowItem.Equip);
            }
        }

        /// <summary>
        /// Linear search by ItemGuid: the backpack first, then the equip pack, returning the first
        /// match. If the same guid were in both, the backpack entry would win. On a miss, vItem
        /// stays null and the result is false.
        /// </summary>
        static bool IsMyEquip(long lGuid, out Games.Item.CItem vItem)
        {
            vItem = null;
            List<Games.Item.CItem> bagItems = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
            List<Games.Item.CItem> equipItems = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
            for (int i = 0; i < bagItems.Count; i++)
            {
                if (bagItems[i].ItemGuid == lGuid)
                {
                    vItem = bagItems[i];
                    return true;
                }
            }
            for (int i = 0; i < equipItems.Count; i++)
            {
                if (equipItems[i].ItemGuid == lGuid)
                {
                    vItem = equipItems[i];
                    return true;
                }
            }
            return false;
        }
    }
