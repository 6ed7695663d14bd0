/*
 * Opens the skill progress bar when the server starts one for the main player. For progress Ids
 * 139 and 140, a mission-event range can skip the bar and a daily VIP allowance can switch the
 * row. A found row marks the player as progressing, fires the open and set events with the row's
 * duration, text and icon, and may set the use-skill animation.
 */
using Games.LogicObj;

namespace Shark
{
    /// <summary>
    /// 服务器返回技能进度条
    /// </summary>
    public class GCSkillProgressbarHandler
    {
        public static void Execute(object msg)
        {
            GC_Skill_Progress_Bar gcmsg = msg as GC_Skill_Progress_Bar;
            if (gcmsg == null)
                return;
            Obj_Character CharSender = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(gcmsg.ObjId);
            if (CharSender == null) return;
            // Only the main player gets a progress bar; messages for other characters stop here.
            if (CharSender is Obj_MainPlayer)
            {
                FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(gcmsg.SkillId);
                if (skillEx == null)
                {
                    return;
                }

                Obj_MainPlayer tempObjMainPlayer = CharSender as Obj_MainPlayer;
                FB_ProgressBase progressBase = FB_ProgressBaseProvider.Instance.GetDataById(gcmsg.ProgressId);
                if (gcmsg.ProgressId == 139 || gcmsg.ProgressId == 140)
                {
                    // A MissionEventId from 200 to 300, inclusive, shows no bar at all for these
                    // two Ids.
                    if (GameManager.gameManager.PlayerDataPool.MissionEventId >= 200 && GameManager.gameManager.PlayerDataPool.MissionEventId <= 300)
                    {
                        return;
                    }
                    FB_VIPLimit limitData = FB_VIPLimitProvider.Instance.GetDataById(24);
                    int Guo = 0;
                    if (limitData != null)
                    {
                        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                        // vipLvl indexes the VIP list only when it is between 0 and VIPListLength
                        // minus one. Outside that range, or when there is no limit row, the
                        // allowance Guo stays 0.
                        if (vipLvl >= 0 && vipLvl < limitData.VIPListLength)
                        {
                            Guo = limitData.GetVIPList(vipLvl);
                        }
                    }
                    // If today's FANHUA count is below Guo, row 140 is used. For example, Guo 3
                    // with a count of 1 picks row 140, while a count of 3 keeps the row the server
                    // sent.
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDATAID_TODAY_FANHUA_TIMES) < Guo)
                    {
                        progressBase = FB_ProgressBaseProvider.Instance.GetDataById(140);
                    }
                }
                if (progressBase != null)
                {
                    tempObjMainPlayer.IsSkillProgressing = true;
                    CEventManager.Instance.FireEvent(EEventType.Event_ProgressBarOpenNotify);
                    CEventManager.Instance.FireEvent(EEventType.Event_SetProgressBar, progressBase.Duration, progressBase.Text, progressBase.Icon);
                    // With an AnimationID of -1, no animation state is set.
                    if (progressBase.AnimationID != -1)
                    {
                        tempObjMainPlayer.SetObjAnimState(Games.GlobeDefine.GameDefine_Globe.OBJ_ANIMSTATE.STATE_USESKILL, progressBase.AnimationID);
                    }

                    // Rows 4800 and 4801 also close UI 327 and UI 470, each only if it is open.
                    if (progressBase.ID == 4800 || progressBase.ID == 4801)
                    {
                        if (UIManager.GetUIByUIInfo(327) != null)
                        {
                            UIManager.CloseUI(327,true);
                        }
                        if (UIManager.GetUIByUIInfo(470) != null)
                        {
                            UIManager.CloseUI(470,true);
                        }
                    }
                }
            }
        }
    }
}
