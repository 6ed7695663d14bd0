/*
 * Applies an EquipGhost reply chosen by OptType. Afterwards it always fires the EquipGhost
 * red-point event and rechecks equipment red points, even for unknown types.
 */
using Games.GlobeDefine;
using Games.Item;
using Shark;

public class GC_EquipGhost_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_EquipGhost_Ret mc = msg as Shark.GC_EquipGhost_Ret;
        if (mc == null)
            return;

        // Types 0 and 1 update one ghost unit and fire an event with its Component, and type 1
        // also plays sound 23017. Types 2 and 3 fill all ghost data from the whole reply.
        int optType = mc.OptType;

        switch (optType)
        {
            // 装备
            case 0:
                {
                    GameManager.gameManager.PlayerDataPool.EquipGhostData.UpdetEquipGhost(mc.GhostUnit);
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateEquipGhostItem, mc.GhostUnit.Component);
                }
                break;
            // 升级
            case 1:
                {
                    GameManager.gameManager.SoundManager.PlaySoundEffect(23017);
                    GameManager.gameManager.PlayerDataPool.EquipGhostData.UpdetEquipGhost(mc.GhostUnit);
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_OnGhostLevelUp, mc.GhostUnit.Component);
                }
                break;
            // 登录替换数据
            case 2:
                {
                    // Both HuLing levels are read before the fill, because reading them afterwards
                    // would always match.
                    int huLingGongLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.HuLingGongLevel;
                    int huLingYuLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.HuLingYuLevel;

                    GameManager.gameManager.PlayerDataPool.EquipGhostData.FillEquipGhostData(mc);

                    GameManager.gameManager.SoundManager.PlaySoundEffect(23017);

                    // Each changed level fires the HuLing event, true for Gong and false for Yu,
                    // so one reply may fire both. For example, Gong going from 3 to 4 with Yu
                    // unchanged fires only true.
                    if (huLingGongLevel != GameManager.gameManager.PlayerDataPool.EquipGhostData.HuLingGongLevel)
                    {
                        CEventManager.Instance.FireEvent<bool>(EEventType.Event_OnHuLingLevelUp, true);
                    }

                    if (huLingYuLevel != GameManager.gameManager.PlayerDataPool.EquipGhostData.HuLingYuLevel)
                    {
                        CEventManager.Instance.FireEvent<bool>(EEventType.Event_OnHuLingLevelUp, false);
                    }
                }
                break;
            // Type 3 fills data like type 2 but plays no sound and fires no HuLing event.
            case 3:
                {
                    GameManager.gameManager.PlayerDataPool.EquipGhostData.FillEquipGhostData(mc);
                }
                break;
            default:
                break;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_CheckEquipGhostRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();
    }
}
