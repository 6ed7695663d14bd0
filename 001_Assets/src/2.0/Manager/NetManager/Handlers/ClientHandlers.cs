/*
 * Handles incoming server messages on the client: each class has a static Execute(object msg) that
 * casts msg to its message type, returns early when the cast fails, then updates shared game state
 * or UI. The shared state is mostly reached through GameManager.gameManager (PlayerDataPool,
 * ServerCfg, ChatManager, SevenStarData), and CEventManager.Instance.FireEvent tells other systems
 * that data changed. Events are usually fired after the state is written, so listeners read fresh
 * values. GCTipsHandler turns a server tip key into on-screen text, and GCServerConfigHandler
 * copies a large activity and schedule config into ServerCfg.
 */
using UnityEngine;
using System;
using Shark;
using System.Collections.Generic;

/// <summary>
/// Routes one GC_Tips message to a top tip, a system tips panel, a login restart or a chat line,
/// depending on its TipsType flag and the dictionary key that StrContent starts with.
/// </summary>
public class GCTipsHandler
{
    /// <summary>
    /// The order of checks matters: the QiYuanBaoGe animation reset runs first for every tip, the
    /// text is formatted once, one display branch is chosen, and the optional chat copy is added
    /// last no matter which branch ran.
    /// </summary>
    public static void Execute(object msg)
    {
        // The as cast gives null for any other message type, so an unrelated message is ignored
        // here without an exception.
        GC_Tips vMsg = msg as GC_Tips;
        if (vMsg == null)
        {
            return;
        }

        // This check runs before the TipsType split, so a #{3156} tip clears
        // QiYuanBaoGeUILogic.m_isInAnim in both display paths, but only when either QiYuanBaoGe UI
        // is currently open.
        if (vMsg.StrContent.StartsWith("#{3156}"))
        {
            if (UIManager.GetUIByUIInfo(UIInfo.QiYuanBaoGeRewardUI) != null || UIManager.GetUIByUIInfo(UIInfo.QiYuanBaoGeUI) != null)
            {
                QiYuanBaoGeUILogic.m_isInAnim = false;
            }
        }

        // This is the default text built from the server dictionary. Several branches below
        // replace vMessage with a client dictionary string before showing it, and the chat line at
        // the end formats StrContent again rather than reusing vMessage.
        string vMessage = StrDictionary.GetServerDictionaryFormatString(vMsg.StrContent);

        // With no tip type, the text goes to the top tip path through MessageTipManager. With a
        // type, it goes to SystemTipsUI in the else branch.
        if (vMsg.TipsTypeSpecified == false)
        {
            // Clears the pending world-transfer request flag on every untyped tip, before any
            // branch is chosen and even when no tip ends up shown.
            GameManager.Instance.PlayerDataPool.MiniMapData.m_isRequestWorldTrans = false;

            if (vMsg.StrContent.StartsWith("#{8503}")) //需要特殊处理：副本次数已满时会弹出顶部Tips（#{8503}），但在轮回相关玩法中不显示Tips
            {
                // All three checks must pass, and the scene lookup below must also succeed. If the
                // lookup returns null for RunningScene, the #{8503} tip is dropped without a
                // message.
                if (UIManager.GetUIByUIInfo(UIInfo.LunHuiLiaoTianUI) == null &&
                    UIManager.GetUIByUIInfo(UIInfo.LunHuiHeroListUI) == null &&
                    !GameManager.gameManager.PlayerDataPool.IsTopRightAutoExitOnShow) //轮回相关玩法中的部分界面&轮回活动介绍界面中不显示
                {
                    FB_SceneClass vData = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
                    if (vData != null && vData.SceneID != 52) //全民派对玩法上部的Tips显示
                    {
                        MessageTipManager.ShowTips(vMessage);
                    }
                }
            }
            else if (vMsg.StrContent.StartsWith("#{30629}"))
            {
                // Returns to login first and then starts the channel login, so this key ends the
                // current session instead of showing text.
                GameManager.gameManager.BackToLogin();
                ChanConnector.StartLogin();
            }
            else if (vMsg.StrContent.StartsWith("#{47009}"))
            {
                // Shows the server-formatted text, then sets the CDK tracking flag. The flag is
                // set only when this key is received.
                MessageTipManager.ShowTips(vMessage);

                //打点
                DaDianTempData.DaDian_CDK = true;
            }
            else if (vMsg.StrContent.StartsWith("#{1669402}") && vMsg.IntParam1Specified) //中州大乱斗时显示已击败势力
            {
                // Strips the leading "#{" and the trailing "}" to leave the numeric key. For
                // "#{1669402}" (length 10), Substring(2, 7) gives "1669402". StrContent must be
                // exactly one key in that form, otherwise int.Parse throws FormatException.
                string vKeyName = vMsg.StrContent.Substring(2, vMsg.StrContent.Length - 3);
                // The tip is rebuilt from the client dictionary with IntParam1 as its single
                // format argument. This replaces the server-formatted text.
                vMessage = StrDictionary.GetClientDictionaryString(int.Parse(vKeyName), vMsg.IntParam1);
                MessageTipManager.ShowTips(vMessage);
            }
            else if (vMsg.StrContent.StartsWith("#{26725}") && vMsg.IntParam1Specified) //任命上古神装提示
            {
                // IntParam1 packs two values: the low two decimal digits are the genus and the
                // rest is the suit id. For IntParam1 = 12345, vGenus = 45 and vId = 123.
                int vGenus = vMsg.IntParam1 % 100;
                int vId = vMsg.IntParam1 / 100;
                // If no suit row exists for vId, no tip is shown for this message.
                FB_OldGodSuitAttr vData = FB_OldGodSuitAttrProvider.Instance.GetDataById(vId);
                if (vData != null)
                {
                    // The genus name comes from a client dictionary key offset by the genus. Genus
                    // 45 reads key 27545.
                    string vGenusName = StrDictionary.GetClientDictionaryString(27500 + vGenus);
                    string vKeyName = vMsg.StrContent.Substring(2, vMsg.StrContent.Length - 3);
                    // The format arguments are passed in the order genus name, step name, suit
                    // name, which must match the placeholders in the client string.
                    vMessage = StrDictionary.GetClientDictionaryString(int.Parse(vKeyName), vGenusName, vData.StepName, vData.Name);
                    MessageTipManager.ShowTips(vMessage);
                }
            }
            else if (vMsg.IntParam1Specified)
            {
                FB_CommonItem vItemData = FB_CommonItemProvider.Instance.GetDataById(vMsg.IntParam1);
                if (vItemData != null)
                {
                    string vKeyName = vMsg.StrContent.Substring(2, vMsg.StrContent.Length - 3);
                    vMessage = StrDictionary.GetClientDictionaryString(int.Parse(vKeyName), vItemData.Name);
                    MessageTipManager.ShowTips(vMessage);
                }
            }
            else
            {
                // Plain tips are shown as formatted. For #{11304} the tip is shown first and then
                // the same-name character creation error event is raised.
                MessageTipManager.ShowTips(vMessage);

                if (vMsg.StrContent.StartsWith("#{11304}"))
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_CreateCharError_SameName);
                }
            }
        }
        else
        {
            // Typed tips open SystemTipsUI and raise Event_InitSystemTips from its show callback,
            // so the panel gets the tip type and text only after ShowUI calls back. The lambda
            // captures vMsg and vMessage. Unlike the untyped path, this branch leaves
            // m_isRequestWorldTrans unchanged.
            UIManager.ShowUI(UIInfo.SystemTipsUI, (bool bSync, object[] vParams) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_InitSystemTips, vMsg.TipsType, vMessage);
            });
        }


        // The chat copy is independent of the display branches. It is added even when the #{8503}
        // tip was hidden or the item lookup failed, and only when a positive channel id is sent.
        if (vMsg.ChannelIdSpecified == true && vMsg.ChannelId > 0)
        {
            // ChannelId is cast straight to EChannalType. The text is formatted again from
            // StrContent, and client string 1672014 is passed as the third argument.
            GameManager.gameManager.ChatManager.AddLocalChat((EChannalType)vMsg.ChannelId, StrDictionary.GetServerDictionaryFormatString(vMsg.StrContent), StrDictionary.GetClientDictionaryString(1672014));
        }
    }
}

/// <summary>
/// Shows a tip by id for a GC_HotFixTipsTest message.
/// </summary>
public class GC_HotFixTipsTest_Handler
{
    public static void Execute(object msg)
    {
        // There is no null check: if msg is not a GC_HotFixTipsTest, the as cast gives null and
        // reading TipsID throws NullReferenceException.
        MessageTipManager.ShowTips((msg as GC_HotFixTipsTest).TipsID);
    }
}

public class GC_ResetCamera_Handler
{
    public static void Execute(object msg)
    {
        // Only the presence of Type is tested, not its value: any message that carries the field
        // starts the auto-pathing camera. A wrong message type makes the member access throw.
        if ((msg as GC_ResetCamera).TypeSpecified)
        {
            CameraLogic.Instance.StartAutoPathingCamera();
        }
    }
}

//服务器只给自己发送这个消息
public class GC_SyncStorySceneData_Handler
{
    /// <summary>
    /// Applies a partial update: each field is written only when the server marked it as specified,
    /// so omitted fields keep their earlier values in PlayerDataPool.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_SyncStorySceneData vMsg = msg as GC_SyncStorySceneData;
        if (vMsg == null)
        {
            return;
        }

        if (vMsg.CurStorySceneIdSpecified == true)
        {
            GameManager.gameManager.PlayerDataPool.CurStorySceneId = vMsg.CurStorySceneId;
        }

        if (vMsg.CopyScenedPassSpecified == true)
        {
            GameManager.gameManager.PlayerDataPool.CopyScenePass = vMsg.CopyScenedPass;
        }
    }
}

public class GC_CopySceneFinish_Handler
{
    public static void Execute(object msg)
    {
        GC_CopySceneFinish vMsg = msg as GC_CopySceneFinish;
        if (vMsg == null)
        {
            return;
        }        

        // The message carries no payload that is read here. Receiving it only raises
        // Event_CopySceneFinish for listeners.
        CEventManager.Instance.FireEvent(EEventType.Event_CopySceneFinish);
    }
}

/// <summary>
/// Copies one GC_ServerConfig message into GameManager.gameManager.ServerCfg and PlayerDataPool,
/// then announces that the config has arrived.
/// </summary>
public class GCServerConfigHandler
{
    public static void Execute(object msg)
    {
        var vMsg = msg as GC_ServerConfig;
        if (vMsg == null)
        {
            return;
        }

        // If ServerCfg has not been created yet, the whole message is dropped, and
        // Event_OnGCServerConfigBack is not fired for it.
        ServerConfig vObj = GameManager.gameManager.ServerCfg;
        if (vObj == null)
        {
            return;
        }

        // The open date is packed as decimal digits and split into three parts, passed in the
        // order year, month, day. For 123456 the parts are 123456 / 10000 = 12, 123456 / 100 % 100
        // = 34, and 123456 % 100 = 56.
        vObj.SetServerOpenDate(vMsg.DataServerOpen / 10000, vMsg.DataServerOpen / 100 %100, vMsg.DataServerOpen % 100);
        // new DateTime(long) treats each value as a tick count. A value of 0 gives
        // DateTime.MinValue, and a negative value or one above DateTime.MaxValue.Ticks throws
        // ArgumentOutOfRangeException and stops the rest of the copy.
        vObj.SetActivityRechargeStart(new DateTime(vMsg.ActivityRechargeStart), vMsg.ActivityRechargeWorldLvl, vMsg.ActivityRechargeAwardIndex);
        vObj.SetActivityRechargeEnd(new DateTime(vMsg.ActivityRechargeEnd));
        vObj.SetActivityFireWorksStart(new DateTime(vMsg.ActivityFireWorkStart), vMsg.ActivityFireWorkWorldLvl, vMsg.ActivityFireWorkAwardIndex);
        vObj.SetActivityFireWorksEnd(new DateTime(vMsg.ActivityFireWorkEnd));
        vObj.SetActivityAllPeopleStart(new DateTime(vMsg.ActivityAllPeopleStart), vMsg.ActivityAllPeopleWorldLvl, vMsg.ActivityAllPeopleAwardIndex);
        vObj.SetActivityAllPeopleEnd(new DateTime(vMsg.ActivityAllPeopleEnd));
        vObj.SetActivityRankStart(new DateTime(vMsg.ActivityRankStart), vMsg.AActivityRankWorldLvl, vMsg.AActivityRankAwardIndex);
        vObj.SetActivityRankEnd(new DateTime(vMsg.ActivityRankEnd));
        vObj.SetActivityAllPeopleEnd(new DateTime(vMsg.ActivityAllPeopleEnd));
        // The guild battle times are passed through as raw values, without any DateTime
        // conversion.
        vObj.SetGuildBattleTime(vMsg.GuildBattleReadyTime,vMsg.GuildBattleOneStartTime,vMsg.GuildBattleEndTwoStartTime,vMsg.GuildBattleNotBeginTime);
        vObj.OneRechargeStartTime = new DateTime(vMsg.OneRechargeStartTime);
        vObj.OneRechargeEndTime   = new DateTime(vMsg.OneRechargeEndTime);

        vObj.OneConsumeStartTime  = new DateTime(vMsg.OneConsumeStartTime);
        vObj.OneConsumeEndTime    = new DateTime(vMsg.OneConsumeEndTime);

        vObj.TotalRechargeStartTime  = new DateTime(vMsg.TotalRechargeStartTime);
        vObj.TotalRechargeEndTime    = new DateTime(vMsg.TotalRechargeEndTime);

        vObj.TotalConsumeStartTime   = new DateTime(vMsg.TotalConsumeStartTime);
        vObj.TotalConsumeEndTime     = new DateTime(vMsg.TotalConsumeEndTime);

        vObj.TianXingBaoGeEndTime    = new DateTime(vMsg.TianXingBaoGeEndTime);
        vObj.TianXingBaoGeStartTime  = new DateTime(vMsg.TianXingBaoGeStartTime);

        vObj.XianShiQiangGouEndTime  = new DateTime(vMsg.XianShiQiangGouEndTime);
        vObj.XianShiQiangGouOpenTime = new DateTime(vMsg.XianShiQiangGouStartTime);

        // The pet experience critical window is given as a start value and a duration, not as a
        // start and end pair.
        vObj.SetPetExpCriticalTime(vMsg.PetExpCriticalStartTime, vMsg.PetExpCriticalDuration);

        vObj.YunGouStartTime = new DateTime(vMsg.YunGouStartTime);
        vObj.YunGouEndTime   = new DateTime(vMsg.YunGouEndTime);
        vObj.YunGouType      = vMsg.TunGouType;

        vObj.SetCDKState(vMsg.IsCanShowCDK);

        vObj.SetFesCarnivalEndTime(new DateTime(vMsg.FesCarnivalEndTime));
        vObj.SetFesCarnivalStartTime(new DateTime(vMsg.FesCarnivalStartTime));

        vObj.SetFesRandomShopStartTime(new DateTime(vMsg.FesRandomShopStartTime));
        vObj.SetFesRandomShopEndTime(new DateTime(vMsg.FesRandomShopEndTime));

        vObj.SetFestivalSignInStart(new DateTime(vMsg.FestivalSignInStart));
        vObj.SetFestivalSignInEnd(new DateTime(vMsg.FestivalSignInEnd));

        vObj.SetFestivalMonsterStart(new DateTime(vMsg.FestivalMonsterStart));
        vObj.SetFestivalMonsterEnd(new DateTime(vMsg.FestivalMonsterEnd));

        vObj.SetFestivalDropStart(new DateTime(vMsg.FestivalDropStart));
        vObj.SetFestivalDropEnd(new DateTime(vMsg.FestivalDropEnd));

        vObj.SetFestivalShopStart(new DateTime(vMsg.FestivalShopStart));
        vObj.SetFestivalShopEnd(new DateTime(vMsg.FestivalShopEnd));

        vObj.TreasurePlaceStartTime = new DateTime(vMsg.TreasurePlaceStartTime);
        vObj.TreasurePlaceEndTime   = new DateTime(vMsg.TreasurePlaceEndTime);

        vObj.TreasurePlaceNumOfIndex = vMsg.TreasurePlaceNumOfIndex;
        vObj.TreasurePlaceWorldLvl   = vMsg.TreasurePlaceWorldLvl;

        vObj.ActivityIdBoss     = vMsg.ActivityIdBoss;
        vObj.ActivityIdDrop     = vMsg.ActivityIdDrop;
        vObj.ActivityIdExchange = vMsg.ActivityIdExchange;
        vObj.ActivityIdExpAdd   = vMsg.ADDLExpClinetParam;
        vObj.ActivityIdExpAdd2  = vMsg.ADDLExpClinetParam2;
        vObj.ActivityIdSign     = vMsg.ActivityIdSignIn;
        vObj.ActivityIdRecharge = vMsg.ActivityId1;

        // The World Cup times are handed over raw; any conversion happens inside ServerConfig.
        vObj.SetWorldCupBeginTime(vMsg.WorldCupBeginTime);
        vObj.SetWorldCupEndTime(vMsg.WorldCupEndTime);
        vObj.SetWorldCupPointShopEndTime(vMsg.WorldCupPointShopEndTime);
        vObj.SetWorldCupNotActiveTime(vMsg.WorldCupNotActiveTime);
        vObj.SetWorldCupRankRewardTime(vMsg.WorldCupRankRewardTime);

        vObj.PlayMethodBroadcastLimit = vMsg.PlayMethodBroadcastLimit;

        vObj.RechargeActivityBaseId   = vMsg.RechargeActivityBaseId;
        vObj.FireWorkActivityBaseId   = vMsg.FireWorkActivityBaseId;
        vObj.AllPeopleActivityBaseId  = vMsg.AllPeopleActivityBaseId;
        vObj.RankActivityBaseId       = vMsg.RankActivityBaseId;
        vObj.JiuTianActivityBaseId    = vMsg.JiuTianActivityBaseId;
        vObj.OneRechargeActivityBaseId = vMsg.OneRechargeActivityBaseId;
        vObj.OneConsumeActivityBaseId = vMsg.OneConsumeActivityBaseId;
        vObj.TotalRechargeActivityBaseId = vMsg.TotalRechargeActivityBaseId;
        vObj.TotalConsumeActivityBaseId = vMsg.TotalConsumeActivityBaseId;
        vObj.TianXingActivityBaseId = vMsg.TianXingActivityBaseId;
        vObj.XianShiActivityBaseId = vMsg.XianShiActivityBaseId;
        vObj.SignInActivityBaseId = vMsg.SignInActivityBaseId;
        vObj.FesMonsterActivityBaseId = vMsg.FesMonsterActivityBaseId;
        vObj.FesDropActivityBaseId = vMsg.FesDropActivityBaseId;
        vObj.FesShopActivityBaseId = vMsg.FesShopActivityBaseId;

        // When no host is sent, the host is reset to empty rather than keeping the previous value.
        // This differs from the guarded fields near the end, which keep their old values when
        // absent.
        if (vMsg.WorldServerHostSpecified == true)
        {
            vObj.WorldServerHost  = vMsg.WorldServerHost; 
        }
        else
        {
            vObj.WorldServerHost = String.Empty; 
        }
        vObj.InternalServerIp = vMsg.InternalServerIp;

        vObj.SetDailyRechargeStart(new DateTime(vMsg.DailyRechargeStart));
        vObj.SetDailyRechargeEnd(new DateTime(vMsg.DailyRechargeEnd));
        vObj.DailyRechargeActType = vMsg.DailyRechargeActType;

        vObj.SetMergeReChargeStartTime(new DateTime(vMsg.MergeReChargeStartTime));
        vObj.SetMergeReChargeEndTime(new DateTime(vMsg.MergeReChargeEndTime));

        vObj.SetMergeSignInStartTime(new DateTime(vMsg.MergeSignInStartTime));
        vObj.SetMergeSignInEndTime(new DateTime(vMsg.MergeSignInEndTime));

        vObj.SetMergeExpAddStartTime(new DateTime(vMsg.MergeExpAddStartTime));
        vObj.SetMergeExpAddEndTime(new DateTime(vMsg.MergeExpAddEndTime));

        vObj.MergeXianShiQiangGouStartTime = new DateTime(vMsg.MergeXianShiQiangGouStartTime);
        vObj.MergeXianShiQiangGouEndTime = new DateTime(vMsg.MergeXianShiQiangGouEndTime);

        vObj.MergeXianShiQiangGouActBaseId = vMsg.MergeXianShiQiangGouActBaseId;
        vObj.MergeTouZiStartTime = new DateTime(vMsg.MergeTouZiStartTime);
        vObj.MergeTouZiEndTime = new DateTime(vMsg.MergeTouZiEndTime);
        vObj.MergeTouZiActBaseId = vMsg.MergeTouZiActBaseId;
        vObj.MergeTotalRechargeStartTime = new DateTime(vMsg.MergeTotalRechargeStartTime);
        vObj.MergeTotalRechargeEndTime = new DateTime(vMsg.MergeTotalRechargeEndTime);
        vObj.MergeTotalRechargeActBaseId = vMsg.MergeTotalRechargeActBaseId;

        vObj.MergeActivityIdSignIn= vMsg.MergeActivityIdSignIn;
        vObj.MergeRechageIndex = vMsg.MergeRechageIndex;
        vObj.MergeRechargeActivityId = vMsg.MergeRechargeActivityId;
        vObj.MergeReChargeWorldLvl = vMsg.MergeReChargeWorldLvl;
        vObj.MergeWorldLvlSignIn = vMsg.MergeWorldLvlSignIn;

        vObj.SetExpAddStartTime(new DateTime(vMsg.ExpAddStartTime));
        vObj.SetExpAddEndTime(new DateTime(vMsg.ExpAddEndTime));

        // The activity base ids from here on are cast to int before storage.
        vObj.FesCarnicalActBaseId = (int)vMsg.FesCarnivalActivityBaseId;

        vObj.LevelSealOneHalfRate = vMsg.LevelSealOneHalfRate;
        vObj.LevelSealDoubleRate = vMsg.LevelSealDoubleRate;

        vObj.FesRandomShopActivityBaseId = (int)vMsg.FesRandomShopActivityBaseId;

        vObj.MergeExpAddActivityId = (int)vMsg.MergeExpAddActivityId;
        vObj.ExpAddActivityId = (int)vMsg.ExpAddActivityId;

        vObj.SetFestivalSignInStart2Time(new DateTime(vMsg.FestivalSignInStart2));
        vObj.SetFestivalSignInEnd2Time(new DateTime(vMsg.FestivalSignInEnd2));
        vObj.SignInActivityBaseId2 = (int)vMsg.SignInActivityBaseId2;

        vObj.SetFestivalShopStart2Time(new DateTime(vMsg.FestivalShopStart2));
        vObj.SetFestivalShopEnd2Time(new DateTime(vMsg.FestivalShopEnd2));
        vObj.FesShopActivityBaseId2 = (int)vMsg.FesShopActivityBaseId2;

        vObj.SetFestivalShopStart3Time(new DateTime(vMsg.FestivalShopStart3));
        vObj.SetFestivalShopEnd3Time(new DateTime(vMsg.FestivalShopEnd3));
        vObj.FesShopActivityBaseId3 = (int)vMsg.FesShopActivityBaseId3;

        vObj.SetFestivalDropStart2Time(new DateTime(vMsg.FestivalDropStart2));
        vObj.SetFestivalDropEnd2Time(new DateTime(vMsg.FestivalDropEnd2));
        vObj.ActivityIdDrop2 = vMsg.ActivityIdDrop2;
        vObj.FesDropActivityBaseId2 = vMsg.FesDropActivityBaseId2;

        vObj.SetFestivalDropStart3Time(new DateTime(vMsg.FestivalDropStart3));
        vObj.SetFestivalDropEnd3Time(new DateTime(vMsg.FestivalDropEnd3));
        vObj.ActivityIdDrop3 = vMsg.ActivityIdDrop3;
        vObj.FesDropActivityBaseId3 = vMsg.FesDropActivityBaseId3;

        vObj.SetExpAddStartTime2Time(new DateTime(vMsg.ExpAddStartTime2));
        vObj.SetExpAddEndTimeTime(new DateTime(vMsg.ExpAddEndTime2));
        vObj.ExpAddActivityId2 = vMsg.ExpAddActivityId2;

        // A missing flag counts as closed, so each config message sets IsXianYuOpen again.
        vObj.IsXianYuOpen = vMsg.IsXianYuOpenSpecified ? vMsg.IsXianYuOpen : false;
        vObj.SetLingYuanGouData(vMsg.LingYuanGouStartDay, vMsg.LingYuanGouDayDuration);

        // These two values go into PlayerDataPool.ShenYuData rather than ServerCfg. Each falls
        // back to 0 when absent, so an omitted field clears the earlier value.
        GameManager.gameManager.PlayerDataPool.ShenYuData.Camp = vMsg.ShenYuCampSpecified ? vMsg.ShenYuCamp : 0;
        GameManager.gameManager.PlayerDataPool.ShenYuData.ShenYuMatchTime = vMsg.ShenYuMatchTimeSpecified ? vMsg.ShenYuMatchTime : 0;

        // The level reward window is given as a start day and a duration, stored through a setter.
        vObj.SetLevelRewardData(vMsg.LevelRewardStartDay, vMsg.LevelRewardDuration);

        vObj.LuckyRollStartTime = new DateTime(vMsg.LuckyRollStartTime);
        vObj.LuckyRollEndTime = new DateTime(vMsg.SetLuckyRollEndTime);
        vObj.LuckyRollABId = vMsg.LuckyRollABId;
        vObj.LuckyRollRefreshType = vMsg.LuckyRollRefreshType;

        vObj.ChickenLittleStartTime = new DateTime(vMsg.ChickenLittleStartTime);
        vObj.ChickenLittleEndTime = new DateTime(vMsg.ChickenLittleStopTime);
        vObj.ChickenLittleId = vMsg.ChickenLittleActId;

        vObj.ZhuTianBaoLunStartTime = new DateTime(vMsg.ZhuTianBaoLunStartTime);
        vObj.ZhuTianBaoLunEndTime = new DateTime(vMsg.ZhuTianBaoLunEndTime);

        vObj.CardTreasureHuntStartTime = new DateTime(vMsg.CardXunBaoActivityStartTime);
        vObj.CardTreasureHuntEndTime = new DateTime(vMsg.CardXunBaoActivityEndTime);
        vObj.FestivalShopActivityRefreshType3 = vMsg.FesShopActivityRefreshType3;

        vObj.CardRankActivityStartTime = new DateTime(vMsg.CardRankActivityStartTime);
        vObj.CardRankActivityEndTime = new DateTime(vMsg.CardRankActivityEndTime);
        vObj.CardRankActivityContinueTime = new DateTime(vMsg.CardRankActivityContinueTime);

        vObj.CardJiBanActivityStartTime = new DateTime(vMsg.CardJiBanActivityStartTime);
        vObj.CardJiBanActivityEndTime = new DateTime(vMsg.CardJiBanActivityEndTime);

        vObj.MarryPerfectLoverStart = new DateTime(vMsg.LoveCharmActivityStartTime);
        vObj.MarryPerfectLoverEnd = new DateTime(vMsg.LoveCharmActivityEndTime);
        vObj.MarryPerfectActivityType = vMsg.MarryActivityType;

        vObj.ActivityTreasureHuntStart = new DateTime(vMsg.ArcheanRelicsStartTime);
        vObj.ActivityTreasureHuntEnd = new DateTime(vMsg.ArcheanRelicsStopTime);
        // This id is not read from the message and is set to the same constant on every config
        // update.
        vObj.ActivityTreasureHuntId = 1500;

        vObj.StarWishStartTime = new DateTime(vMsg.StarWishStartTime);
        vObj.StarWishEndTime = new DateTime(vMsg.StarWishEndTime);
        vObj.StarWishId = vMsg.StarWishEffActivityBaseId;
        vObj.StarWishWorldLevel = vMsg.StarWishWorldLevel;
        // The group is updated only when sent; otherwise the value from an earlier config stays.
        if (vMsg.StarWishGroupSpecified)
        {
            vObj.StarWishGroup = vMsg.StarWishGroup;
        }

        vObj.AcRedBagStart = new DateTime(vMsg.TianCiHongFuStartTime);
        vObj.AcRedBagEnd = new DateTime(vMsg.TianCiHongFuEndTime);
        vObj.AcRedBagId = vMsg.TianCiHongFuEffActivityBaseId;

        vObj.GreetingCardStartTime = new DateTime(vMsg.GreetingCardStartTime);
        vObj.GreetingCardEndTime = new DateTime(vMsg.GreetingCardEndTime);
        vObj.GreetingCardId = vMsg.GreetingCardEffActivityBaseId;

        vObj.AcWGQiBaoStartTime = new DateTime(vMsg.WnGuQiBaoActStartTime);
        vObj.AcWGQiBaoEndTime = new DateTime(vMsg.WnGuQiBaoActEndTime);

        vObj.IapGiftId = vMsg.DirectBuyGiftActId;
        vObj.IapGiftStartTime = new DateTime(vMsg.DirectBuyGiftStartTime);
        vObj.IapGiftEndTime = new DateTime(vMsg.DirectBuyGiftEndTime);

        vObj.NewIapGiftId = vMsg.NewDirectBuyGiftActId;
        vObj.NewIapGiftStartTime = new DateTime(vMsg.NewDirectBuyGiftStartTime);
        vObj.NewIapGiftEndTime = new DateTime(vMsg.NewDirectBuyGiftEndTime);

        //星争
        vObj.StarCraftStartTime = new DateTime(vMsg.StarCraftStartTime);
        vObj.StarCraftEndTime = new DateTime(vMsg.StarCraftEndTime);
        vObj.IsShenYuOpen = vMsg.IsShenYuOpen;
        vObj.StarCraftActivityId = vMsg.StarCraftActivityId;
        vObj.StarCraftBaseId = vMsg.StarCraftBaseId;
        vObj.StarCraftGroup = vMsg.StarCraftGroup;

        vObj.TreasureHuntStartTime = new DateTime(vMsg.TreasureHuntStartTime);
        vObj.TreasureHuntEndTime = new DateTime(vMsg.TreasureHuntEndTime);

        vObj.QiYuanBaoGeStartTime = new DateTime(vMsg.QiYuanBaoGeStartTime);
        vObj.QiYuanBaoGeEndTime = new DateTime(vMsg.QiYuanBaoGeEndTime);
        vObj.QiYuanBaoGeId = vMsg.QiYuanActivityBaseId;

        vObj.JuBaoPenStartTime = new DateTime(vMsg.JuBaoPenStartTime);
        vObj.JuBaoPenEndTime = new DateTime(vMsg.JuBaoPenEndTime);
        vObj.JuBaoPenId = vMsg.JuBaoPenActivityBaseId;

        vObj.MiJuanShopStartTime = new DateTime(vMsg.MiJuanShopStartTime);
        vObj.MiJuanShopEndTime = new DateTime(vMsg.MiJuanShopEndTime);
        vObj.MiJuanShopActivityBaseId = vMsg.MiJuanShopActivityBaseId;

        vObj.MiBaoShopStartTime = new DateTime(vMsg.MiBaoShopStartTime);
        vObj.MiBaoShopEndTime = new DateTime(vMsg.MiBaoShopEndTime);
        vObj.MiBaoShopActivityBaseId = vMsg.MiBaoShopActivityBaseId;

        vObj.XinWuExchangeStartTime = new DateTime(vMsg.XinWuExchangeStartTime);
        vObj.XinWuExchangeEndTime = new DateTime(vMsg.XinWuExchangeEndTime);
        vObj.XinWuExchangeActivityBaseId = vMsg.XinWuExchangeActivityBaseId;

        vObj.BlackCardTicketStartTime = new DateTime(vMsg.BlackCardTicketStartTime);
        vObj.BlackCardTicketEndTime = new DateTime(vMsg.BlackCardTicketEndTime);
        vObj.BlackCardBonusStartTime = new DateTime(vMsg.BlackCardBonusStartTime);
        vObj.BlackCardBonusEndTime = new DateTime(vMsg.BlackCardBonusEndTime);

        //齐云宝阁
        vObj.QiYuanBaoGeFreshType = vMsg.QiYuanBaoGeRefreshType; //刷新时间类型
        vObj.DirectPurchaseActivities = vMsg.DirectPurchaseActivities;//直购活动基础Id
        vObj.DirectBuyActivitys = vMsg.DirectBuyActivitys;
        vObj.NewRechargeActivities = vMsg.RechargeActivitys;
        vObj.MergeConsumeActivitys = vMsg.MergeRankActivitys;

        //百万巨奖
        vObj.BaiWanJiJieStartTime   = new DateTime(vMsg.BaiWanActivityStartTime);
        vObj.BaiWanJiJieEndTime     = new DateTime(vMsg.BaiWanActivityEndTime);
        vObj.BaiWanJiJieRefreshType = vMsg.BaiWanJiJieRefreshType;
        
        vObj.BaiWanJiJieStartTime2 = new DateTime(vMsg.BaiWanActivityStartTime2);
        vObj.BaiWanJiJieEndTime2 = new DateTime(vMsg.BaiWanActivityEndTime2);
        vObj.BaiWanJiJieRefreshType2 = vMsg.BaiWanJiJieRefreshType2;

        //冲级礼包
        if (vMsg.ChongJiGiftActivitySpecified)
            vObj.ChongJiActivity = vMsg.ChongJiGiftActivity;

        //聚宝盆
        if (vMsg.JuBaoFuDaiSpecified)
            vObj.JuBaoPen = vMsg.JuBaoFuDai;

        // The guarded fields from here to the pray block are optional: when the server leaves one
        // out, the value already in ServerCfg is kept, not reset.
        if (vMsg.JuBaoFuDaiLotterySpecified)
            vObj.JuBaoFuDaiLottery = vMsg.JuBaoFuDaiLottery;

        //祈福
        if (vMsg.ActivityPraySpecified)
        {
            // All five pray fields are taken from the ActivityPray sub-message and are updated
            // together, only when that sub-message is present.
            vObj.ActivityPrayActivityId = vMsg.ActivityPray.ActivityId;
            vObj.ActivityPrayBaseId     = vMsg.ActivityPray.BaseId;
            vObj.ActivityPrayWorldLevel = vMsg.ActivityPray.WorldLv;
            vObj.ActivityPrayStartTime  = new DateTime(vMsg.ActivityPray.StartTime);
            vObj.ActivityPrayEndTime    = new DateTime(vMsg.ActivityPray.EndTime);
        }

        //贱卖阁
        if (vMsg.JianActivityBaseIdSpecified)
        {
            // The base id, start and end are each guarded on their own, so a message can move one
            // bound without touching the others.
            vObj.JianActivityBaseId = vMsg.JianActivityBaseId;
        }
        if (vMsg.JianBaoGeStartTimeSpecified)
        {
            vObj.JianBaoGeStartTime = new DateTime(vMsg.JianBaoGeStartTime);
        }
        if (vMsg.JianBaoGeEndTimeSpecified)
        {
            vObj.JianBaoGeEndTime = new DateTime(vMsg.JianBaoGeEndTime);
        }

        //妞蛋计
        if (vMsg.NiuDanJiActivityBaseIdSpecified)
        {
            // Same pattern: each of the three fields updates on its own when specified and
            // otherwise keeps its previous value.
            vObj.NiuDanJiActivityBaseId = vMsg.NiuDanJiActivityBaseId;
        }
        if (vMsg.NiuDanJiStartTimeSpecified)
        {
            vObj.NiuDanJiStartTime = new DateTime(vMsg.NiuDanJiStartTime);
        }
        if (vMsg.NiuDanJiEndTimeSpecified)
        {
            vObj.NiuDanJiEndTime = new DateTime(vMsg.NiuDanJiEndTime);
        }

        // These activity lists are handed to their PlayerDataPool holders, which parse them
        // themselves.
        GameManager.gameManager.PlayerDataPool.ActivityZaDanData.SetZaDanActivitysByMessage(vMsg.ZaDanActivitys);//砸蛋转盘

        // The red bag type goes to the player's red bag data, separate from the AcRedBag window
        // set on ServerCfg above.
        GameManager.gameManager.PlayerDataPool.AcRedBagData.SetAcRedBagType(vMsg.TianCiHongFuactType);//红包类型

        // Fired last, so listeners see every field written above. It does not fire when the
        // message or ServerCfg is null, or when a DateTime conversion throws partway through.
        CEventManager.Instance.FireEvent(EEventType.Event_OnGCServerConfigBack);
    }
}

public class GC_ClearCopySceneCD_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_ClearCopySceneCD_Ret vMsg = msg as GC_ClearCopySceneCD_Ret;
        if (vMsg == null)
        {
            return;
        }

        // Two events are raised in this order, CD cleared and then the count refresh, so listeners
        // for the second can see the cleared state.
        CEventManager.Instance.FireEvent(EEventType.Event_ClearCopySceneCD);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateAfterBuyCopySceneCount);
    }
}

public class GC_ChangeJobCopyEndHandler
{
    public static void Execute(object msg)
    {
        GC_ChangeJobCopyEnd vMsg = msg as GC_ChangeJobCopyEnd;
        if (vMsg == null)
        {
            return;
        }

        // The whole end message is stored in CopySceneEndData for later use. No event is fired
        // here.
        GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCopySceneEndMsg(vMsg);
    }
}

//机关
public class GC_ShowScencGuidEffect_Handler
{
    public static void Execute(object msg)
    {
        GC_ShowScencGuidEffect vMsg = msg as GC_ShowScencGuidEffect;
        if (vMsg == null)
        {
            return;
        }

        // An empty effect list is skipped, so ShowSceneEffect is called only with at least one id.
        if (vMsg.EffectIds.Count > 0)
        {
            GameManager.gameManager.ShowSceneEffect(vMsg.EffectIds);
        } 
    }
}

//机关
public class GC_RemoveScencGuidEffect_Handler
{
    public static void Execute(object msg)
    {
        GC_RemoveScencGuidEffect vMsg = msg as GC_RemoveScencGuidEffect;
        if (vMsg == null)
        {
            return;
        }

        // Mirrors the show handler: removal is requested only for a non-empty id list.
        if (vMsg.EffectIds.Count > 0)
        {
            GameManager.gameManager.RemoveSceneEffect(vMsg.EffectIds);
        } 
    }
}

//七星
public class GC_ActiveSevenStart_Ask_RetHandler
{
    public static void Execute(object msg)
    {
        GC_ActiveSevenStart_Ask vMsg = msg as GC_ActiveSevenStart_Ask;
        if (vMsg == null)
        {
            return;
        }

        // The sync runs even when NewLevelUpData is null. In that case the button refresh event
        // receives -1 instead of an id.
        GameManager.gameManager.SevenStarData.SyncSevenStarDataById(vMsg.NewLevelUpData);
        // The events are raised after the sync, in the order left button, panel, tab red point,
        // enter button.
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshSevenStarBtnItem, vMsg.NewLevelUpData != null ? vMsg.NewLevelUpData.Id : -1);//刷新左侧按钮
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshSevenStarUI);//刷新伏羲星象面板
        CEventManager.Instance.FireEvent(EEventType.Event_SevenStarTabShowRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshSevenStarEnterBtn);
    }
}

public class GC_SevenStartLevelUP_RetHandler
{
    public static void Execute(object msg)
    {
        GC_SevenStartLevelUP vMsg = msg as GC_SevenStartLevelUP;
        if (vMsg == null)
        {
            return;
        }

        // Same flow as the activate handler, but the panel refresh is raised before the button
        // refresh, and the enter button is not refreshed.
        GameManager.gameManager.SevenStarData.SyncSevenStarLvUpDataById(vMsg.LevelUpData);
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshSevenStarUI);//刷新伏羲星象面板
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshSevenStarBtnItem, vMsg.LevelUpData != null ? vMsg.LevelUpData.Id : -1);//刷新左侧按钮
        CEventManager.Instance.FireEvent(EEventType.Event_SevenStarTabShowRedPoint);
    }
}

//上古神兽
public class GC_AddShenShouItemHandler
{
    public static void Execute(object msg)
    {
        GC_AddShenShouItem vMsg = msg as GC_AddShenShouItem;
        if (vMsg == null)
        {
            return;
        }

        // Stores the new items first, then raises the list change event, runs the red point check
        // and raises the red point event, so each of these sees the added items.
        GameManager.gameManager.PlayerDataPool.ShenShouData.AddShenShouItem(vMsg.List);
        CEventManager.Instance.FireEvent(EEventType.Event_AddorDeleteShenShouItem);
        GameManager.gameManager.UpAndRedPointManager.CheckShenShou();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShouRedPoint);

        // Each received item gets its own tip and its own system chat entry, always with a count
        // of 1.
        for (int i = 0; i < vMsg.List.Count; i++)
        {
            int id = vMsg.List[i].Id;
            MessageTipManager.ShowItemTips(id, 1);
            GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.Item, id, 1);
        }
    }
}
