/*
 * Updates the partner's hair in PlayerDataPool, then fires Event_UpdateMarryInfoPartnerInfo after
 * every message of the right type. The hair id changes only when it is sent.
 */
using Shark;

namespace Shark
{
    public class GC_UpdatePartnerHairInfo_RetHandler
    {

        public static void Execute(object msg)
        {
            GC_UpdatePartnerHairInfo_Ret ret = msg as GC_UpdatePartnerHairInfo_Ret;
            if(ret == null)
            {
                return;
            }
            if(ret.HairIdSpecified)
            {
                GameManager.gameManager.PlayerDataPool.PartnerHairId = ret.HairId;
            }

            // PartnerHairInfo becomes null when color info is absent or has no parts, so listeners
            // see both cases the same way. For example, a message with an empty Part list clears
            // any earlier colors.
            if(ret.HairColorInfoSpecified)
            {
                if(ret.HairColorInfo.Part.Count > 0)
                {
                    GameManager.gameManager.PlayerDataPool.PartnerHairInfo = ret.HairColorInfo;
                }
                else
                {
                    GameManager.gameManager.PlayerDataPool.PartnerHairInfo = null;
                }
            }
            else
            {
                GameManager.gameManager.PlayerDataPool.PartnerHairInfo = null;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryInfoPartnerInfo);
        }
    }
}
