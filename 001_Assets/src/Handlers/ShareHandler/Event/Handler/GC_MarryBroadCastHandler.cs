/*
 * Updates name boards for both people named in a GC_MarryBroadCast message, first the receiver and
 * then the sender. For each side whose guid flag is set, the local player just redraws its name
 * board. Another player found in the scene gets its head info partner cleared when its RoleBaseID
 * has no FB_RoleBaseAttrProvider entry. Otherwise its partner guid and name are set to the
 * opposite side, and its head info shows that partner's name plus a suffix chosen by its sex.
 * Players not in the scene are skipped.
 */
using Shark;
using Games.LogicObj;
using Games.GlobalDefine;

namespace Shark
{
    public class GC_MarryBroadCastHandler
    {
        public static void Execute(object msg)
        {
            GC_MarryBroadCast ret = msg as GC_MarryBroadCast;
            if(ret == null)
            {
                return;
            }
            Games.LogicObj.Obj_MainPlayer playerMain = ObjManager.Instance.MainPlayer;
            if(playerMain == null)
            {
                return;
            }

            // One variable serves both passes, so it is reset before the sender pass.
            Games.LogicObj.Obj_OtherPlayer playerOther = null;
            //接受者
            if(ret.lRecGuidSpecified)
            {
                if(ret.lRecGuid == playerMain.GUID)
                {
                    playerMain.ShowNameBoard();
                }
                else
                {
                    // Only players currently in the scene can be updated. A receiver elsewhere is
                    // silently skipped.
                    playerOther = ObjManager.Instance.FindOtherPlayerInScene(ret.lRecGuid);
                    if (playerOther != null)
                    {
                        // Without role base data for this player, any partner shown on its head
                        // info is cleared instead of updated.
                        if(FB_RoleBaseAttrProvider.Instance.GetDataById(playerOther.BaseAttr.RoleBaseID) == null)
                        {
                            playerOther.m_playerHeadInfo.ClearPartner();
                        }
                        else
                        {
                            // If the sender's partner name was not sent, the receiver's head info
                            // and partner fields are left unchanged.
                            if (ret.SenderPartnerNameSpecified)
                            {
                                string strOtherPartnerName = string.Empty;
                                // Sex 1 takes dictionary string 2003239 as the suffix, and every
                                // other value takes 2003240.
                                if (playerOther.Sex == 1) // 0 为女，1 为男
                                {
                                    strOtherPartnerName = ret.SenderPartnerName + StrDictionary.GetClientDictionaryString(2003239);
                                }
                                else
                                {
                                    strOtherPartnerName = ret.SenderPartnerName + StrDictionary.GetClientDictionaryString(2003240);
                                }

                                // The receiver's partner is the sender, so the sender's guid and
                                // partner name are stored here. The sender pass below mirrors this
                                // with the receiver's values.
                                playerOther.PartnerGuid = ret.lSenderGuid;
                                playerOther.PartnerName = ret.SenderPartnerName;
                                // The second argument tells UpdatePartner whether this player has
                                // a non-empty guild name.
                                playerOther.m_playerHeadInfo.UpdatePartner(strOtherPartnerName, !string.IsNullOrEmpty(playerOther.GuildName));
                            }
                        }
                        
                    }
                }
            }

            // Reset so the sender pass cannot act on the player object found for the receiver.
            playerOther = null;
            //发送者
            if(ret.lSenderGuidSpecified)
            {
                if(ret.lSenderGuid == playerMain.GUID)
                {
                    playerMain.ShowNameBoard();
                }
                else
                {
                    playerOther = ObjManager.Instance.FindOtherPlayerInScene(ret.lSenderGuid);
                    if (playerOther != null)
                    {
                        if (FB_RoleBaseAttrProvider.Instance.GetDataById(playerOther.BaseAttr.RoleBaseID) == null)
                        {
                            playerOther.m_playerHeadInfo.ClearPartner();
                        }
                        else
                        {
                            if (ret.RecPartnerNameSpecified)
                            {
                                string strPartnerName = string.Empty;
                                if (playerOther.Sex == 1) // 0 为女，1 为男
                                {
                                    strPartnerName = ret.RecPartnerName + StrDictionary.GetClientDictionaryString(2003239);
                                }
                                else
                                {
                                    strPartnerName = ret.RecPartnerName + StrDictionary.GetClientDictionaryString(2003240);
                                }

                                // Mirror of the receiver pass: the sender's partner is the
                                // receiver, so lRecGuid and RecPartnerName are stored.
                                playerOther.PartnerGuid = ret.lRecGuid;
                                playerOther.PartnerName = ret.RecPartnerName;
                                playerOther.m_playerHeadInfo.UpdatePartner(strPartnerName, !string.IsNullOrEmpty(playerOther.GuildName));
                            }
                            
                        }
                    }
                }
            }
        }
    }
}
