/*
 * Reacts to a GC_RequestDivorce_Ret message by Ret_Type. Values 2 and 3 only show tips. Value 1
 * shows a tip, clears the partner from the former partner's head info and from PlayerDataPool,
 * then redraws the main player's name board.
 */
using Shark;
using Games.GlobalDefine;

namespace Shark
{
    public class GC_RequestDivorce_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_RequestDivorce_Ret result = msg as GC_RequestDivorce_Ret;
            if(result == null)
            {
                return;
            }

            int type = result.Ret_Type;
            switch (type)
            {
                case 2:
                    MessageTipManager.ShowTips(34520);
                    break;
                case 1:

                    MessageTipManager.ShowTips(34525);

                    // The partner is looked up before PartnerGuid is reset below. After the reset
                    // the lookup would use -1 and never find the former partner.
                    Games.LogicObj.Obj_OtherPlayer player = ObjManager.Instance.FindOtherPlayerInScene(GameManager.gameManager.PlayerDataPool.PartnerGuid);
                    if (player != null)
                    {
                        player.m_playerHeadInfo.ClearPartner();
                    }
                    GameManager.gameManager.PlayerDataPool.PartnerName = "";
                    // -1 is the value used here for having no partner.
                    GameManager.gameManager.PlayerDataPool.PartnerGuid = -1;

                    Games.LogicObj.Obj_MainPlayer mainplayer = ObjManager.Instance.MainPlayer;
                    // If the main player is missing, only the name board redraw is skipped. The
                    // partner data has already been cleared.
                    if(mainplayer == null)
                    {
                        return;
                    }
                    mainplayer.ShowNameBoard();

                    break;
                case 3:
                    // 婚期未到，离婚需要   天
                    MessageTipManager.ShowTips(34523);
                    break;
                default:
                    break;
            }
        }
    }
}
