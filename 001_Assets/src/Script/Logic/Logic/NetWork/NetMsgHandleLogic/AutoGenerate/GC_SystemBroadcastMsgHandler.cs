/*
 * Turns a server system broadcast into a chat shout. Execute casts the message, requires a main
 * player, and fills a pooled string list with the user name (when present) followed by arguments
 * prepared per ESystemMessageType. Those arguments are colored item names, dictionary strings,
 * table lookups or the raw parameters. Several types delegate to FormatGetItemMsg, which lays out
 * item-gain arguments by item source, or to FunctionShoutGetParam, which lays them out by a
 * dictionary id in the first parameter. Both return a new pooled list headed by the user name, so
 * Execute recycles its own list before replacing it. Execute then gathers link data and hands the
 * arguments and links to ChatManager, either by DicId or by the DicInfo string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;
using Games;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.NewBackPack;
using HeroPlayer = Games.LogicObj.Obj_MainPlayer;
class GC_SystemBroadcastMsgHandler
    {
        /// <summary>
        /// Expects paramsList as [0] item source, [1] quality index into ItemQualityColor, [2] item
        /// name, plus extra entries that depend on the source. With fewer than three parameters
        /// only the user name is returned. The list comes from MyListPool, and the caller owns it
        /// and must recycle it.
        /// </summary>
        public static List<string> FormatGetItemMsg(string userName, List<string> paramsList)
        {
            List<string> lstStr = MyListPool<string>.Get();
            lstStr.Add(userName);
            if (paramsList.Count < 3)
            {
                return lstStr;
            }
            // int.Parse throws on non-numeric text. The quality must also be a valid index into
            // ItemQualityColor.
            EItemSource layout = (EItemSource)int.Parse(paramsList[0]);
            int quality = int.Parse(paramsList[1]);
            string qc = ColorManager.ItemQualityColor[quality];
            StringBuilder builder = MyStrBuilder.Get();
            // For example, the name "Sword" becomes "[Sword]", which SetTextColor then wraps in
            // the quality color.
            builder.Append("[").Append(paramsList[2]).Append("]");
            string name = builder.ToString();
            MyStrBuilder.Recycle(builder);
            string newName = ChatTool.SetTextColor(qc, name);
            // countMode stays -1 when there is no fifth parameter, so the source cases below add
            // no count text.
            int countMode = -1;
            switch (layout)
            {
                // Compound needs at least six parameters. It adds [4] and [5], then [3], then the
                // colored name.
                case EItemSource.EISCompound:
                    {
                        lstStr.Add(paramsList[4]);
                        lstStr.Add(paramsList[5]);
                        lstStr.Add(paramsList[3]);
                        lstStr.Add(newName);
                        break;
                    }
                case EItemSource.EISFastEquip:
                    {
                        lstStr.Add(newName);
                        // The fifth parameter is a mode from 1 to 4, each selecting one client
                        // dictionary string that follows the name. Any other value adds nothing.
                        if (paramsList.Count > 4)
                        {
                            countMode = int.Parse(paramsList[4]);
                        }
                        if (countMode == 1)
                        {
                            lstStr.Add(StrDictionary.GetClientDictionaryString(35042));
                        }
                        else if (countMode == 2)
                        {
                            lstStr.Add(StrDictionary.GetClientDictionaryString(35041));
                        }
                        else if (countMode == 3)
                        {
                            lstStr.Add(StrDictionary.GetClientDictionaryString(2011703));
                        }
                        else if (countMode == 4)
                        {
                            lstStr.Add(StrDictionary.GetClientDictionaryString(2011704));
                        }
                        break;
                    }
                case EItemSource.EISArtificeEquip:
                    {
                        // Artifice needs at least six parameters and adds the name, then [5], then
                        // [3]. Parameter [4] is not used here.
                        lstStr.Add(newName);
                        lstStr.Add(paramsList[5]);
                        lstStr.Add(paramsList[3]);
                        break;
                    }
                case EItemSource.EISRefreshFunction:
                    {
                        lstStr.Add(newName);
                        // Works like FastEquip but knows only modes 1 and 2.
                        if (paramsList.Count > 4)
                        {
                            countMode = int.Parse(paramsList[4]);
                        }
                        if (countMode == 1)
                        {
                            lstStr.Add(StrDictionary.GetClientDictionaryString(35042));
                        }
                        else if (countMode == 2)
                        {
                            lstStr.Add(StrDictionary.GetClientDictionaryString(35041));
                        }
                        break;
                    }
                // EISNone leaves just the user name. Every source not listed above gets only the
                // colored name.
                case EItemSource.EISNone:
                    {
                        break;
                    }
                default:
                    {
                        lstStr.Add(newName);
                        break;
                    }
            }
            return lstStr;
        }
 
        /// <summary>
        /// Parameter [0] is a dictionary id that selects how the remaining parameters follow the
        /// player name. An empty list returns only the name. The result is pooled, and the caller
        /// recycles it.
        /// </summary>
        public static List<string> FunctionShoutGetParam(string PlayerName, List<string> paramsList)
        {
            List<string> lstStr = MyListPool<string>.Get();
            lstStr.Add(PlayerName);
            if (paramsList.Count == 0)
                return lstStr;

            int nDicId = int.Parse(paramsList[0]);
            switch (nDicId)
            {
                case 179: // 多人竞技奖励
                case 23: // 玩家等级排行
                    // Only when exactly four parameters arrive: [2] is colored with quality [1],
                    // and [3] follows. Any other count leaves just the player name.
                    if (paramsList.Count == 4)
                    {
                        int quality = int.Parse(paramsList[1]);
                        string qc = ColorManager.ItemQualityColor[quality];
                        StringBuilder builder = MyStrBuilder.Get();
                        builder.Append("[").Append(paramsList[2]).Append("]");
                        string name = builder.ToString();
                        MyStrBuilder.Recycle(builder);
                        string newName = ChatTool.SetTextColor(qc, name);
                        lstStr.Add(newName);
                        lstStr.Add(paramsList[3]);
                    }
                    break;
                case 3:
                case 7:
                case 11:
                case 12:
                case 14:
                case 16:
                case 20:
                case -2:  // 使用祈愿丹
                case -1:  // 洗练
                case 145: // 锦囊奇策
                case 83:  //  玩家问所以赞提示
                case 67:
                    {
                        // These ids copy parameters from index 1 onward unchanged, the same way as
                        // the default case.
                        for (int i = 1; i < paramsList.Count; i++)
                        {
                            lstStr.Add(paramsList[i]);
                        }
                        break;
                    }
                case 71: //  击杀赞提示
                    {
                        // Exactly four parameters are needed, and only the colored name is added.
                        // Parameters [3] and beyond are dropped.
                        if (paramsList.Count == 4)
                        {
                            int quality = int.Parse(paramsList[1]);
                            string qc = ColorManager.ItemQualityColor[quality];
                            StringBuilder builder = MyStrBuilder.Get();
                            builder.Append("[").Append(paramsList[2]).Append("]");
                            string name = builder.ToString();
                            MyStrBuilder.Recycle(builder);
                            string newName = ChatTool.SetTextColor(qc, name);
                            lstStr.Add(newName);
                        }
                        break;
                    }
                //玩家竞技排名达到X名
                case 215:
                    {
                        // Copies from index 1 onward but wraps [3] in brackets without color. For
                        // example, ["215","a","b","c"] gives [name,"a","b","[c]"].
                        for (int i = 1; i < paramsList.Count; i++)
                        {
                            if (i == 3)
                            {
                                StringBuilder builder = MyStrBuilder.Get();
                                builder.Append("[").Append(paramsList[i]).Append("]");
                                string name = builder.ToString();
                                MyStrBuilder.Recycle(builder);
                                string newName = name;
                                lstStr.Add(newName);
                            }
                            else
                            {
                                lstStr.Add(paramsList[i]);
                            }
                        }
                        break;
                    }
                default:
                    {
                        for (int i = 1; i < paramsList.Count; i++)
                        {
                            lstStr.Add(paramsList[i]);
                        }
                        break;
                    }
            }
            return lstStr;
        }


        public static void Execute(object msg)
        {
            GC_SystemBroadcastMsg retMsg = msg as Shark.GC_SystemBroadcastMsg;
            if (retMsg == null)
                return;
            HeroPlayer player = Singleton<ObjManager>.Instance.MainPlayer;
            if (null == player)
            {
                return;
            }

            // lstStr comes from the pool. Every return after this point recycles it first. When a
            // helper builds a replacement list, the old one is recycled before being overwritten.
            List<string> lstStr = MyListPool<string>.Get();
            // The user name goes first only when it was sent, so the positions of all later
            // arguments shift by one depending on this flag.
            if (retMsg.UserNameSpecified)
            {
                lstStr.Add(retMsg.UserName);
            }
            ESystemMessageType mType = (ESystemMessageType)retMsg.SystemType;
            switch (mType)
            {
                case ESystemMessageType.ESMT_EquipIntensify:
                case ESystemMessageType.ESMT_WarPetEquipIntensify:

                case ESystemMessageType.ESMT_ShenShouPhysical:
                case ESystemMessageType.ESMT_ShenShouSkill:
                case ESystemMessageType.ESMT_ShenShouQier:
                case ESystemMessageType.ESMT_EquipEffectRefresh:

                case ESystemMessageType.ESMT_EquipExtraEffect:
                case ESystemMessageType.ESMT_BootownBroadcast:

                case ESystemMessageType.ESMT_MaxExpBattleRole:
                //武仙战骨面幅
                case ESystemMessageType.ESMT_MountPiece:
                //附灵
                case ESystemMessageType.ESMT_Power2Fuling:

                case ESystemMessageType.ESMT_FightingLevel:
                case ESystemMessageType.ESMT_ShenShouUp:
                case ESystemMessageType.ESMT_PetAptitudeUp:

                case ESystemMessageType.ESMT_ComboSkillClass:
                    // These types pass their parameters through unchanged after the user name.
                    if (retMsg.ParamList.Count > 0)

                    {
                        lstStr.AddRange(retMsg.ParamList);
                    }
                    break;


                case ESystemMessageType.ESMT_ModelItemRefreshSkillNew:
                {
                    // Needs at least two parameters: [0] is the name and [1] is the quality, which
                    // indexes ChatItemQualityColor rather than ItemQualityColor. The colored name
                    // is written back into ParamList[0], so the copy below carries it in place of
                    // the raw name.
                    if (retMsg.ParamList.Count > 0)
                    {
                        int quality = int.Parse(retMsg.ParamList[1]);
                        string qc = ColorManager.ChatItemQualityColor[quality];
                        StringBuilder builder = MyStrBuilder.Get();
                        builder.Append("[").Append(retMsg.ParamList[0]).Append("]");
                        string name = builder.ToString();
                        MyStrBuilder.Recycle(builder);
                        string newName = ChatTool.SetTextColor(qc, name);
                        retMsg.ParamList[0] = newName;
                        lstStr.AddRange(retMsg.ParamList);
                    }
                    break;
                    }
                case ESystemMessageType.ESMT_MonthCard:
                {
                    if (retMsg.ParamList.Count > 0)
                    {
                        // Only [0] is used. It is parsed as a level and converted to display text.
                        lstStr.Add(Utils.GetLvlString(int.Parse(retMsg.ParamList[0]), true));
                    }
                    break;
                }
                case ESystemMessageType.ESMT_BootGetPhsicalPower:
                {
                    // Parameters alternate. Even indices are plain text copied as-is. Each odd
                    // index is either empty, which adds an empty placeholder, or item text that
                    // consumes the next url entry in order. For example, with
                    // ["a","x","b","","c","y"], "x" uses url[0] and "y" uses url[1].
                    List<string> paramList = MyListPool<string>.Get();
                    int urlPos = 0;
                    for (int i = 0; i < retMsg.ParamList.Count;i++)
                    {
                        if (i%2 == 0)
                        {
                            paramList.Add(retMsg.ParamList[i]);
                        }
                        else
                        {
                            if (retMsg.ParamList[i] != "")
                            {
                                Shark.UrlData mUrlData = retMsg.url[urlPos];
                                int tabId = -1;
                                // The url's first param is parsed as an item table id. When the
                                // row exists, the text is wrapped in that quality's color and
                                // closed with "[-]". When the parse or the lookup fails, the url's
                                // ShowStr is used instead.
                                if (int.TryParse(mUrlData.Params[0],out tabId))
                                {
                                    var itemInfo = FB_CommonItemProvider.Instance.GetDataById(tabId);
                                    if (itemInfo != null)
                                    {
                                        paramList.Add(ColorManager.ItemQualityColor[itemInfo.Quality] + retMsg.ParamList[i] + "[-]");
                                    }
                                    else
                                    {
                                        paramList.Add(mUrlData.ShowStr);
                                    }
                                }
                                else
                                {
                                    paramList.Add(mUrlData.ShowStr);
                                }
                                urlPos++;
                            }
                            else
                            {
                                paramList.Add("");
                            }
                        }
                    }
                    lstStr.AddRange(paramList);
                    // The temporary list is recycled only after its contents have been copied into
                    // lstStr.
                    MyListPool<string>.Recycle(paramList);
                    break;
                }
                case ESystemMessageType.ESMT_GetItemA:
                {
                    // DicId 2101 needs exactly three parameters and adds only the colored name
                    // [2], using quality [1] from the chat palette. Further down, this DicId is
                    // rewritten and a tip link is attached.
                    if (retMsg.DicId == 2101)
                    {
                        if (retMsg.ParamList.Count == 3)
                        {
                            int quality = int.Parse(retMsg.ParamList[1]);
                            string qc = ColorManager.ChatItemQualityColor[quality];
                            StringBuilder builder = MyStrBuilder.Get();
                            builder.Append("[").Append(retMsg.ParamList[2]).Append("]");
                            string name = builder.ToString();
                            MyStrBuilder.Recycle(builder);
                            string newName = ChatTool.SetTextColor(qc, name);
                            lstStr.Add(newName);
                        }
                    }
                    else
                    {
                        // When [0] is 30 and [5] parses to 10..49, [5] is replaced by dictionary
                        // string 2010407 plus the tens digit, with the units digit as its
                        // argument. For example, 23 gives id 2010409 with argument 3.
                        int nDicId = int.Parse(retMsg.ParamList[0]);
                        int index;
                        if (nDicId == 30 && int.TryParse(retMsg.ParamList[5], out index) && index >= 10 && index < 50)
                        {
                            retMsg.ParamList[5] = StrDictionary.GetClientDictionaryString(2010407 + index / 10, index % 10);
                        }
                        MyListPool<string>.Recycle(lstStr);
                        // The replacement list starts with UserName whether or not
                        // UserNameSpecified is set.
                        lstStr = FormatGetItemMsg(retMsg.UserName, retMsg.ParamList);
                    }
                    break;
                }

                case ESystemMessageType.ESMT_GetItemB:
                {
                    int index;
                    // Same idea as GetItemA, but split on hundreds and without a range check. For
                    // example, 305 gives id 2010410 with argument 5.
                    if (int.Parse(retMsg.ParamList[0]) == 30 && int.TryParse(retMsg.ParamList[5], out index))
                    {
                        retMsg.ParamList[5] = StrDictionary.GetClientDictionaryString(2010407 + index / 100, index % 100);
                    }
                    MyListPool<string>.Recycle(lstStr);
                    lstStr = FormatGetItemMsg(retMsg.UserName, retMsg.ParamList);
                    break;
                }
                case ESystemMessageType.ESMT_LimitActivity:
                    {
                        // While the function-open bit is clear, the broadcast is dropped entirely.
                        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
                                (ushort) FunctionOpenBitDef.ACTIVITYBROADCASE)) //没开启就不显示相关信息
                        {
                            MyListPool<string>.Recycle(lstStr);
                            return;
                        }

                        if (retMsg.ParamList.Count > 0)
                        {
                            // [0] is the broadcast type. Type 18 only queues a guild event, and
                            // only for players of level 50 or higher who belong to a guild. No
                            // arguments are added for it.
                            int BroadCastType = int.Parse(retMsg.ParamList[0]);
                            if (BroadCastType == 18)
                            {
                                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 50 &&
                                    GameManager.gameManager.PlayerDataPool.GuildId > 0)
                                {
                                    var unitHUDPkgShow = new EventUnit();
                                    unitHUDPkgShow.EventType = (int) EventType.EventType_SuccessJionGuild;
                                    unitHUDPkgShow.AcitivityID = 10001;
                                    GameManager.gameManager.FuncEventManager.AddNewEventQueue(unitHUDPkgShow);
                                }
                            }
                            else if (BroadCastType == (int) ActivityBroadcastType2.ActivityBroadcast_Marry)
                            {
                                // The marriage broadcast needs at least four parameters. Fewer
                                // drops the message.
                                if (retMsg.ParamList.Count < 4)
                                {
                                    MyListPool<string>.Recycle(lstStr);
                                    return;
                                }
                                var data  = FB_LimitActivityBroadcastProvider.Instance.GetDataById(BroadCastType);
                                if (data != null)
                                {
                                    // The level check against the activity's JoinLimit gates only
                                    // the event. The message itself is still shown. A missing
                                    // activity row leaves canOpen true.
                                    var canOpen = true;
                                    var activityDBase = FB_ActivityBaseProvider.Instance.GetDataById(data.ActivityID);
                                    if (activityDBase != null &&
                                           GameManager.gameManager.PlayerDataPool.AttrData.Level < activityDBase.JoinLimit)          //等级限制
                                    {
                                        canOpen = false;
                                    }
                                    if(canOpen)
                                        CEventManager.Instance.FireEvent(EEventType.Event_InitLimitActivityOpen, BroadCastType);
                                }
                        


                                // Arguments are [1], [2], then a time string. An unknown wedding
                                // id in [3] drops the message.
                                lstStr.Add(retMsg.ParamList[1]);
                                lstStr.Add(retMsg.ParamList[2]);
                                var weddingInfo = FB_MarrySceneInfoProvider.Instance.GetDataById(int.Parse(retMsg.ParamList[3]));
                                if (weddingInfo == null)
                                {
                                    MyListPool<string>.Recycle(lstStr);
                                    return;
                                }

                                // CurServerTime is treated as milliseconds and converted to ticks.
                                // Only its month and day are used.
                                var serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

                                StringBuilder builder = MyStrBuilder.Get();
                                builder.Append(serverTime.Month);
                                builder.Append(StrDictionary.GetClientDictionaryString(1662041));
                                builder.Append(serverTime.Day);
                                builder.Append(StrDictionary.GetClientDictionaryString(1662012));
                                // StartTime is read as HHMMSS digits. For example, 193000 gives 19
                                // and then 193000/100%100 = 30, so the text ends in "19:30".
                                var temp = weddingInfo.StartTime/10000;
                                builder.Append(temp.ToString("00"));
                                builder.Append(":");
                                temp = weddingInfo.StartTime/100 % 100;
                                builder.Append(temp.ToString("00"));
                                var timeString = builder.ToString();
                                MyStrBuilder.Recycle(builder);
                                lstStr.Add(timeString);
                            }
                            else
                            {
                            
                                 var data  = FB_LimitActivityBroadcastProvider.Instance.GetDataById(BroadCastType);
                                 if (data != null)
                                 {
                                     int checkActivityId = data.ActivityID;
                                     // For rows 24 and 25, the activity checked switches to
                                     // Activity_Survive_New whenever SeverOpenedThreeDay returns
                                     // true.
                                     if(data.ID == 24 || data.ID == 25)
                                     {
                                         int EgyptOpen;
                                         int SurviveOpenDay;
                                         if(ActivityUtils.SeverOpenedThreeDay(out EgyptOpen,out SurviveOpenDay))//入侵期间开埃王
                                         {
                                             checkActivityId = (int)ActivityId.Activity_Survive_New;
                                         }
                                     }
                                     var canOpen = true;

                                      var activityDBase = FB_ActivityBaseProvider.Instance.GetDataById(checkActivityId);

                                      // When CanInsertActivity rejects the activity, the whole
                                      // broadcast is dropped. The level check that follows only
                                      // decides whether the event fires.
                                      if (!ActivityUtils.CanInsertActivity(activityDBase))//类型关闭不显示
                                      {
                                          MyListPool<string>.Recycle(lstStr);
                                          return;
                                      }

                                    if (activityDBase != null &&
                                        GameManager.gameManager.PlayerDataPool.AttrData.Level < activityDBase.JoinLimit)          //等级限制
                                    {
                                        canOpen = false;
                                    }

                                    if (canOpen)
                                         CEventManager.Instance.FireEvent(EEventType.Event_InitLimitActivityOpen, BroadCastType);
                                }
                            }
                        }
                        break;
                    }

                case ESystemMessageType.ESMT_WorldBossStatus:
                    {

                        // [0] is a world boss table id. Type 2 reads Param as a group point id;
                        // any other type reads it as a role id. The name is added, then the scene
                        // name, and a missing row just skips its entry. The link for this type is
                        // added after the switch.
                        int id = -1;
                        if (retMsg.ParamList.Count > 0)
                        {
                            int tempidx = -1;
                            if (int.TryParse(retMsg.ParamList[0], out tempidx))
                            {
                                var worldBossData = FB_WorldBossProvider.Instance.GetDataById(tempidx);
                                if (worldBossData != null)
                                {
                                    if (worldBossData.Type == 2)
                                    {
                                        var groupData = FB_GroupPointProvider.Instance.GetDataById(worldBossData.Param);
                                        if (null != groupData)
                                        {
                                            lstStr.Add(groupData.Name);
                                        }
                                    }
                                    else
                                    {
                                        var bossData = FB_RoleBaseAttrProvider.Instance.GetDataById(worldBossData.Param);
                                        if (null != bossData)
                                        {
                                            lstStr.Add(bossData.Name);
                                        }
                                    }

                                    var Scene = FB_SceneClassProvider.Instance.GetDataById(worldBossData.SceneID);
                                    if (Scene != null)
                                    {
                                        lstStr.Add(Scene.Name);
                                    }
                                }
                            }
                        }
                        break;
                    }
                case ESystemMessageType.ESMT_ScriptEnd:
                    {
                        // Copies every parameter, including [0], after the user name.
                        for (int i = 0; i < retMsg.ParamList.Count; i++)
                        {
                            lstStr.Add(retMsg.ParamList[i]);
                        }
                        break;
                    }
                case ESystemMessageType.ESMT_Shout:
                    {
                        // [0] is the quality and [1] the name. At least two parameters must be
                        // present, because no count is checked.
                        int itemQuality = int.Parse(retMsg.ParamList[0]);
                        string qc = ColorManager.ItemQualityColor[itemQuality];
                        StringBuilder builder = MyStrBuilder.Get();
                        builder.Append("[").Append(retMsg.ParamList[1]).Append("]");
                        string name = builder.ToString();
                        MyStrBuilder.Recycle(builder);
                        string newName = ChatTool.SetTextColor(qc, name);
                        lstStr.Add(newName);
                        break;
                    }
                case ESystemMessageType.ESMT_FoundTreasureMap:
                    {
                        // Needs exactly five parameters. [1] is colored with quality [4] from the
                        // chat palette and written back. RemoveAt(4) counts from the start of
                        // lstStr, which includes the user name when one was added.
                        if (retMsg.ParamList.Count == 5)
                        {
                            int itemQuality = int.Parse(retMsg.ParamList[4]);
                            string qc = ColorManager.ChatItemQualityColor[itemQuality];
                            StringBuilder builder = MyStrBuilder.Get();
                            builder.Append("[").Append(retMsg.ParamList[1]).Append("]");
                            string name = builder.ToString();
                            MyStrBuilder.Recycle(builder);
                            string newName = ChatTool.SetTextColor(qc, name);
                            retMsg.ParamList[1] = newName;
                            lstStr.AddRange(retMsg.ParamList);
                            lstStr.RemoveAt(4);
                        }
                        break;
                    }
                case ESystemMessageType.ESMT_ShowFriend:
                {
                    // Needs exactly two parameters: [0] is copied, and [1] is an item table id
                    // whose name is added in its quality color. An unknown id adds only [0].
                    if (retMsg.ParamList.Count == 2)
                    {
                        lstStr.Add(retMsg.ParamList[0]);
                        var itemInfo = FB_CommonItemProvider.Instance.GetDataById(int.Parse(retMsg.ParamList[1]));
                        if (itemInfo != null)
                        {
                            lstStr.Add(ColorManager.ItemQualityColor[itemInfo.Quality] + itemInfo.Name + "[-]");
                        }
                    }
                }
                    break;
                case ESystemMessageType.ESMT_GetItemE:
                {
                    // Same layout as Shout. The links added after the switch use lstStr[0] and
                    // lstStr[1].
                    int itemQuality = int.Parse(retMsg.ParamList[0]);
                    string qc = ColorManager.ItemQualityColor[itemQuality];
                    StringBuilder builder = MyStrBuilder.Get();
                    builder.Append("[").Append(retMsg.ParamList[1]).Append("]");
                    string name = builder.ToString();
                    MyStrBuilder.Recycle(builder);
                    string newName = ChatTool.SetTextColor(qc, name);
                    lstStr.Add(newName);
                    break;
                }
                case ESystemMessageType.ESMT_FunctionBroadcast:
                {
                    // Count logging runs only in development builds or the editor.
                    if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
                    {
                        LogModule.DebugLog("ParamList :" + retMsg.ParamList.Count);
                    }
                        
                    MyListPool<string>.Recycle(lstStr);
                    lstStr = FunctionShoutGetParam(retMsg.UserName, retMsg.ParamList);
                    if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
                    {
                        LogModule.DebugLog("lstStr:" + lstStr.Count);
                    }
                        
                    break;
                }
                case ESystemMessageType.ESMT_GetItemD:
                {
                    MyListPool<string>.Recycle(lstStr);
                    // Uses FormatGetItemMsg directly, without the id-30 rewrite of [5] that
                    // GetItemA and GetItemB apply.
                    lstStr = FormatGetItemMsg(retMsg.UserName, retMsg.ParamList);
                    break;
                }
                case ESystemMessageType.ESMT_ImperialExamination:
                {
                      // Needs more than two parameters. Share type [2] values 1–3 map to a
                      // dictionary id. Any other or unparsable value leaves stringId at -1, which
                      // is still looked up and written into [2].
                      if (retMsg.ParamList.Count > 2)
                      {
                          int shareType = -1;
                          int.TryParse(retMsg.ParamList[2],out shareType);
                           
                          int stringId = -1;
                          switch (shareType)
                          {
                              case 1:
                                  stringId = 99537;
                                  break;
                              case 2:
                                  stringId = 99538;
                                  break;
                              case 3:
                                  stringId = 99539;
                                  break;
                          }

                          retMsg.ParamList[2] = StrDictionary.GetClientDictionaryString(stringId);
                          lstStr.AddRange(retMsg.ParamList);
                      }
                      break;
                }

                case ESystemMessageType.ESMT_ArtificeBroadcast:
                {
                  
                    lstStr.AddRange(retMsg.ParamList);
                    break;
                }
                  
                default:
                    {
                        if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
                        {
                            LogModule.DebugLog("default ParamList :" + retMsg.ParamList.Count);

                            for (int i = 0; i < retMsg.ParamList.Count; i++)
                            {
                                LogModule.DebugLog("default Param:" + retMsg.ParamList[i]);
                            }
                        }

                        // Non-empty parameters go through FunctionShoutGetParam. An empty list
                        // leaves only the user name, plus a development-build log.
                        if (retMsg.ParamList.Count > 0)
                        {
                            MyListPool<string>.Recycle(lstStr);
                            lstStr = FunctionShoutGetParam(retMsg.UserName, retMsg.ParamList);
                            if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
                            {
                                LogModule.DebugLog("lstStr:" + lstStr.Count);
                            }
                        }
                        else
                        {
                            if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
                            {
                                LogModule.DebugLog(string.Format("###{0} SystemType:{1} DicId:{2}  ",
                                    retMsg.GetType(), retMsg.SystemType, retMsg.DicId));
                            }
                        }
                        break;
                    }
            }


            List<Shark.UrlData> urlDataList = null;
            // Links are appended in this order: a player link when both guid and name were sent,
            // then the message's own urls, then at most one type-specific link from the blocks
            // below.
            if (retMsg.UserGuidSpecified && retMsg.UserNameSpecified)
            {
                urlDataList = MyListPool<Shark.UrlData>.Get();
                urlDataList.Add(ChatTool.CreateUrlData(retMsg.UserName, -1, EChatUrlType.ECUT_CheckOtherPlayerOperation, new string[] { retMsg.UserGuid.ToString() }));
            }

            if (retMsg.url.Count > 0)
            {
                if (urlDataList == null)
                    urlDataList = MyListPool<Shark.UrlData>.Get();
                urlDataList.AddRange(retMsg.url);
            }

            // Runs after the arguments are built. A main player below config row 8004's Param
            // drops the message, and the row must exist. Otherwise a link with dictionary text
            // 1118 is added.
            if (mType == ESystemMessageType.ESMT_ShenShouUp)
            {
                int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
                Shark.FB_ClientConfig data = FB_ClientConfigProvider.Instance.GetDataById(8004);
                if (level < data.Param)
                {
                    MyListPool<string>.Recycle(lstStr);
                    return;
                }
                if (urlDataList == null)
                    urlDataList = MyListPool<Shark.UrlData>.Get();
                urlDataList.Add(ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(1118), -1, EChatUrlType.ECUT_LimitActivity, new string[] { "1" }));
            }

            if (mType == ESystemMessageType.ESMT_PetAptitudeUp)
            {
                // Same level gate as ShenShouUp, but the added link unlocks a pet instead.
                int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
                Shark.FB_ClientConfig data = FB_ClientConfigProvider.Instance.GetDataById(8004);
                if (level < data.Param)
                {
                    MyListPool<string>.Recycle(lstStr);
                    return;
                }
                if (urlDataList == null)
                    urlDataList = MyListPool<Shark.UrlData>.Get();
                urlDataList.Add(ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(1136), -1, EChatUrlType.ECUT_UnlockPet, new string[] { "0" }));
            }




            // Only one of this chain of links is added. Most use dictionary text 1118 and a fixed
            // or parameter-derived argument.
            if(mType == ESystemMessageType.ESMT_WorldBossStatus)
            {
                if(retMsg.ParamList.Count > 0)
                {
                    if (urlDataList == null)
                        urlDataList = MyListPool<Shark.UrlData>.Get();
                    urlDataList.Add(ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(1118), -1, EChatUrlType.ECUT_RechargeNoticeWorld, new string[] { retMsg.ParamList[0] }));
                }
            }
            else if(mType == ESystemMessageType.ESMT_PlayingFunctionWatchGet)
            {
                if (urlDataList == null)
                    urlDataList = MyListPool<Shark.UrlData>.Get();
                urlDataList.Add(ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(1118), -1, EChatUrlType.ECUT_LimitActivity, new string[] { "2" }));
            }
            else if(mType == ESystemMessageType.ESMT_PlayingFunctionMakeGet)
            {
                if (urlDataList == null)
                    urlDataList = MyListPool<Shark.UrlData>.Get();
                urlDataList.Add(ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(1118), -1, EChatUrlType.ECUT_LimitActivity, new string[] { "7" }));
            }
            else if(mType == ESystemMessageType.ESMT_ShopTreasureTrans)
            {
                if (urlDataList == null)
                    urlDataList = MyListPool<Shark.UrlData>.Get();
                urlDataList.Add(ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(1118), -1, EChatUrlType.ECUT_LimitRecharge, new string[] { "2" }));
            }
            else if (mType == ESystemMessageType.ESMT_RechargeBiography)
            {
                if(urlDataList == null)
                {
                    urlDataList = new List<Shark.UrlData>();
                }
                urlDataList.Add(ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(1118), -1, EChatUrlType.ECUT_LimitRecharge, new string[] { "4" }));
            }
            else if(mType == ESystemMessageType.ESMT_ImperialExamination || mType == ESystemMessageType.ESMT_ComboSkillClass)
            {
                if (urlDataList == null)
                    urlDataList = MyListPool<Shark.UrlData>.Get();
                // Uses ParamList[0] as the link argument, so these types need at least one
                // parameter.
                urlDataList.Add(ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(1118), -1, EChatUrlType.ECUT_LimitActivity2, new string[] { retMsg.ParamList[0] }));//是快乐答题打开
            }
            else if(mType == ESystemMessageType.ESMT_FightingLevel)
            {
                if (urlDataList == null)
                    urlDataList = MyListPool<Shark.UrlData>.Get();
                // Uses ParamList[2] as the link argument, so this type needs at least three
                // parameters.
                urlDataList.Add(ChatTool.CreateUrlData(StrDictionary.GetClientDictionaryString(1118), -1, EChatUrlType.ECUT_OpenFunction, new string[] { retMsg.ParamList[2] }));
            }
            else if(mType == ESystemMessageType.ESMT_GetItemE)
            {
                if (urlDataList == null)
                    urlDataList = MyListPool<Shark.UrlData>.Get();
                // Adds two links whose text and argument are lstStr[0] and lstStr[1]: a player
                // check and an item tip.
                if (lstStr != null && lstStr.Count >= 2)
                {
                    urlDataList.Add(ChatTool.CreateUrlData(lstStr[0], 0, EChatUrlType.ECUT_CheckOtherPlayerOperation, new string[]{ lstStr[0] }));
                    urlDataList.Add(ChatTool.CreateUrlData(lstStr[1], 0, EChatUrlType.ECUT_OpenAppointTip, new string[] { lstStr[1] }));
                }
            }
            // DicId 2101 is rewritten to 25701 before dispatch, so the shout uses that dictionary
            // entry. A tip link is placed on lstStr[1].
            if(retMsg.DicId == 2101)
            {
                retMsg.DicId = 25701;
                if (urlDataList == null)
                    urlDataList = MyListPool<Shark.UrlData>.Get();
                
                if (lstStr != null && lstStr.Count >= 2)
                {
                    urlDataList.Add(ChatTool.CreateUrlData(lstStr[1], 0, EChatUrlType.ECUT_OpenAppointTip, new string[] { lstStr[1] }));
                }
            }
            // BootownBroadcast sends only DicInfo as a play-method message and ignores the built
            // arguments and links. Without DicInfo, DicId selects the template, and a DicId of 0
            // drops the message. Otherwise DicInfo is the template.
            if (mType == ESystemMessageType.ESMT_BootownBroadcast)
            {
                GameManager.gameManager.ChatManager.AddPlayMethodSystemMessage(retMsg.DicInfo);
            }
            else if (!retMsg.DicInfoSpecified)
            {
                if (retMsg.DicId == 0)
                {
                    MyListPool<string>.Recycle(lstStr);
                    return;
                }

                // ToArray copies the arguments, which lets the pooled list be recycled at the end.
                GameManager.gameManager.ChatManager.AddSystemShoutMessage(retMsg.DicId, mType, lstStr.ToArray(), urlDataList);
            }
            else
            {
                GameManager.gameManager.ChatManager.AddSystemShoutMessageByString(retMsg.DicInfo, mType, lstStr.ToArray(), urlDataList);
            }

            // Runs after the shout is added. A LimitActivity message with DicId 32026 also fires
            // the open event for the Egypt activity.
            if (mType == ESystemMessageType.ESMT_LimitActivity)
            {
                if (retMsg.DicId == 32026)
                    CEventManager.Instance.FireEvent(EEventType.Event_InitLimitActivityOpen, (int)ActivityId.ActivityEgypt);
            }

            // Final release of the argument list on the normal path.
            MyListPool<string>.Recycle(lstStr);
        }
    }
