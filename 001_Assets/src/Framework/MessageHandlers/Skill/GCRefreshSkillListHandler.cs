/*
 * Rebuilds the player's own skill slots from GC_RefreshSkillList. The slots are cleaned, then slot
 * i takes the Id and level of OwnSkills[i]. A slot gets auto-combat priority 1 only when its skill
 * sits at position j of MenPaiSkills and bit j of the stored AutoCombatSkillUseDrug preference is
 * set; otherwise its priority stays 0.
 */
using Games.GlobeDefine;

namespace Shark
{
    /// <summary>
    /// 服务器刷新技能栏
    /// </summary>
    public class GCRefreshSkillListHandler
    {
        public static void Execute(object msg)
        {
            GC_RefreshSkillList gcmsg = msg as GC_RefreshSkillList;
            if (gcmsg != null)
            {
                int userdrug = PlayerPreferenceData.AutoCombatSkillUseDrug;
                PlayerData playerData = GameManager.gameManager.PlayerDataPool;
                // Cleaning happens before the occupation lookup, so an unknown MenPaiId leaves the
                // slots cleaned and unfilled.
                playerData.CleanUpOwnSkillInfo();
                FB_OccupationBase occupationData = FB_OccupationBaseProvider.Instance.GetDataById((int)gcmsg.MenPaiId);
                if (occupationData != null)
                {
                    for (int i = 0; i < gcmsg.OwnSkills.Count; i++)
                    {
                        playerData.OwnSkillInfo[i].SkillId = gcmsg.OwnSkills[i].ExId;
                        playerData.OwnSkillInfo[i].SkillLevel = gcmsg.OwnSkills[i].Level;
                        playerData.OwnSkillInfo[i].PriorityAutoCombat = 0;
                        for (int j = 0; j < GameManager.gameManager.PlayerDataPool.MenPaiSkills.Count; j++)
                        {
                            if (GameManager.gameManager.PlayerDataPool.MenPaiSkills[j] == playerData.OwnSkillInfo[i].SkillId)
                            {
                                // For example, a skill found at j = 2 with preference bits 0b100
                                // gets priority 1. If bit 2 is clear, the loop breaks and the
                                // priority stays 0.
                                if(!BitOperator.GetBitFlag(userdrug, j))
                                    break;
                                playerData.OwnSkillInfo[i].PriorityAutoCombat = 1;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
