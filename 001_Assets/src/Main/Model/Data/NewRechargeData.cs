/*
 * Answers questions about the new-recharge activities in the server config: whether one is open
 * now, when it ends, its group, its world level, which activity a tab's base id maps to, and how
 * much the player has recharged for it. Each lookup scans ServerCfg.NewRechargeActivities in
 * order. When the list is null or no entry matches, it falls back to -1, false or 1970-01-01.
 * GetTabList filters the recharge tier table by group and by the activity's world level.
 * NewRechargeRedPoint combines the config window, the player's recharge records and those tiers to
 * decide whether a reachable, unclaimed reward exists.
 */
using System;
using System.Collections.Generic;
using Shark;
using Shark.Packet;
using UnityEngine;

/// <summary>
/// Holds no state of its own. Each method rereads GameManager's ServerCfg and PlayerDataPool, so
/// results follow the latest server data without any refresh call.
/// </summary>
public class NewRechargeData {
    /// <summary>
    /// 是否开启
    /// </summary>
    /// <param name="activityID"></param>
    /// <returns></returns>
    public bool IsOpenActivityByBaseId(int activityID) {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        if (playerServerCfg.NewRechargeActivities == null) {
            return false;
        }
        // Any entry with this ActivityId whose window contains the current time makes the result
        // true, so duplicate entries for one id are all checked.
        for (int index = 0; index < playerServerCfg.NewRechargeActivities.Count; index++) {
            if (playerServerCfg.NewRechargeActivities[index].ActivityId ==
                activityID) {
                // CurServerTime is multiplied by 10,000 because a DateTime tick is 100 ns, so the
                // value is read as milliseconds (1,500 ms becomes 15,000,000 ticks). StartTime and
                // EndTime are used as ticks directly.
                DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                DateTime startTime = new DateTime(playerServerCfg.NewRechargeActivities[index].StartTime);
                DateTime endTime = new DateTime(playerServerCfg.NewRechargeActivities[index].EndTime);
                // The window is half-open: a time equal to StartTime counts as open, and one equal
                // to EndTime counts as closed.
                if (nowTime >= startTime && nowTime < endTime) {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the EndTime of the first entry with this ActivityId. A caller gets 1970-01-01 when
    /// the list is null or the id is unknown.
    /// </summary>
    public DateTime GetEndTime(int activityID) {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        if (playerServerCfg.NewRechargeActivities == null) {
            return new DateTime(1970, 1, 1);
        }
        for (int index = 0; index < playerServerCfg.NewRechargeActivities.Count; index++) {
            if (playerServerCfg.NewRechargeActivities[index].ActivityId ==
                activityID) {
                return new DateTime(playerServerCfg.NewRechargeActivities[index].EndTime);
            }
        }

        return new DateTime(1970, 1, 1);
    }

    /// <summary>
    /// Returns the entry's Group. NewRechargeRedPoint passes this value to GetTabList, where it is
    /// matched against the tier table's Index. Returns -1 when nothing matches.
    /// </summary>
    public int GetParam2(int activityID) {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        if (playerServerCfg.NewRechargeActivities == null) {
            return -1;
        }

        for (int index = 0; index < playerServerCfg.NewRechargeActivities.Count; index++) {
            if (playerServerCfg.NewRechargeActivities[index].ActivityId ==
                activityID) {
                return playerServerCfg.NewRechargeActivities[index].Group;
            }
        }

        return -1;
    }

    /// <summary>
    /// Maps a BaseId to the ActivityId of the first config entry carrying it, or -1 if there is
    /// none.
    /// </summary>
    public int GetActivityIdByTabId(int baseId) {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        if (playerServerCfg.NewRechargeActivities == null) {
            return -1;
        }

        for (int index = 0; index < playerServerCfg.NewRechargeActivities.Count; index++) {
            if (playerServerCfg.NewRechargeActivities[index].BaseId ==
                baseId) {
                return playerServerCfg.NewRechargeActivities[index].ActivityId;
            }
        }

        return -1;
    }

    /// <summary>
    /// Gives the world level stored on the activity's config entry. It returns -1 when the activity
    /// is not found, and GetTabList then keeps only tiers whose range includes -1.
    /// </summary>
    private int GetCurWorldLv(int activityID) {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        if (playerServerCfg.NewRechargeActivities == null) {
            return -1;
        }

        for (int index = 0; index < playerServerCfg.NewRechargeActivities.Count; index++) {
            if (playerServerCfg.NewRechargeActivities[index].ActivityId ==
                activityID) {
                return playerServerCfg.NewRechargeActivities[index].WorldLv;
            }
        }

        return -1;
    }


    /// <summary>
    /// Builds a fresh list, in table order, of tiers whose Index equals param and whose world-level
    /// range covers the activity's level, both ends inclusive. For level 50, a tier with range 1–60
    /// is kept and one with 61–80 is skipped.
    /// </summary>
    public List<FB_RechargeNew> GetTabList(int param, int activityId) {
        List<FB_RechargeNew> tempList = new List<FB_RechargeNew>();
        int worldLv = GetCurWorldLv(activityId);
        List<FB_RechargeNew> dataList = FB_RechargeNewProvider.Instance.ListData;
        for (int i = 0; i < dataList.Count; i++) {
            if (dataList[i].Index != param) {
                continue;
            }

            if (dataList[i].WorldLvMin > worldLv) {
                continue;
            }

            if (dataList[i].WorldLvMax < worldLv) {
                continue;
            }

            tempList.Add(dataList[i]);
        }

        return tempList;
    }

    /// <summary>
    /// Returns the YuanBao of the player's first recharge record with this id, or -1 if none
    /// exists. The null check is on the config list, not on the player list.
    /// </summary>
    public int GetRechargeCount(int activityId) {
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        if (playerServerCfg.NewRechargeActivities == null) {
            return -1;
        }

        List<SMDRechargeActivityData> newRechareDataList = GameManager.gameManager.PlayerDataPool.NewRechareDataList;
        for (int i = 0; i < newRechareDataList.Count; i++) {
            if (newRechareDataList[i].Id == activityId) {
                return newRechareDataList[i].YuanBao;
            }
        }

        return -1;
    }

    /// <summary>
    /// Lights the red point for a tab's base id only when its function is unlocked, its activity
    /// window is open, and some tier reachable with the recharged YuanBao has not been claimed.
    /// </summary>
    public bool NewRechargeRedPoint(int baseId) {
        FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(baseId);
        if (activityBase == null) {
            return false;
        }

        // A FunctionBaseID of 0 or less means there is no unlock gate. Otherwise the matching bit
        // in FunctionOpen must be set.
        if (activityBase.FunctionBaseID > 0) {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, activityBase.FunctionBaseID)) {
                return false;
            }
        }

        bool isOpen = false;
        int activityId = -1;
        List<int> rewardIdList = new List<int>();
        ServerConfig playerServerCfg = GameManager.gameManager.ServerCfg;
        if (playerServerCfg.NewRechargeActivities == null) {
            return false;
        }

        // Every entry with this BaseId is scanned. The window counts as open if any of them is
        // open, while activityId ends up as the last match's id. With no match, activityId stays
        // -1 and isOpen stays false.
        for (int index = 0; index < playerServerCfg.NewRechargeActivities.Count; index++) {
            if (playerServerCfg.NewRechargeActivities[index].BaseId ==
                baseId) {
                DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                DateTime startTime = new DateTime(playerServerCfg.NewRechargeActivities[index].StartTime);
                DateTime endTime = new DateTime(playerServerCfg.NewRechargeActivities[index].EndTime);
                if (nowTime >= startTime && nowTime < endTime) {
                    isOpen = true;
                }

                activityId = playerServerCfg.NewRechargeActivities[index].ActivityId;
            }
        }

        int yuanbao = 0;
        List<SMDRechargeActivityData> newRechareDataList = GameManager.gameManager.PlayerDataPool.NewRechareDataList;
        // If several records share the id, YuanBao comes from the last one and the reward ids are
        // collected from all of them.
        for (int i = 0; i < newRechareDataList.Count; i++) {
            if (newRechareDataList[i].Id == activityId) {
                yuanbao = newRechareDataList[i].YuanBao;
                rewardIdList.AddRange(newRechareDataList[i].Rewards);
            }
        }

        if (!isOpen) {
            return false;
        }

        List<FB_RechargeNew> dataList = GetTabList(GetParam2(activityId), activityId);
        for (int i = 0; i < dataList.Count; i++) {
            // Glod is compared as the tier's YuanBao threshold. With 300 recharged, an unclaimed
            // tier at 300 lights the point, a tier at 500 does not, and a claimed tier at 100 is
            // skipped.
            if (yuanbao >= dataList[i].Glod) {
                if (!rewardIdList.Contains(dataList[i].Id)) {
                    return true;
                }
            }
        }

        return false;
    }
}
