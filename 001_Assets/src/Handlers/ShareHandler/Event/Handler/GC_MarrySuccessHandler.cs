/*
 * Saves the new partner's name, guid, MenPai, face data and hair id in PlayerDataPool, stamping
 * PartnerDate with the current server time. It then decodes lParam, and for states 2 or 3 opens
 * UI_Marry_Messida and tells it whether to show the YinYuan panel button.
 */
using Games.GlobalDefine;
using Shark;

namespace Shark
{
    public class GC_MarrySuccessHandler
    {
        public static void Execute(object msg)
        {
            GC_MarrySuccess nodes = msg as GC_MarrySuccess;
            if(nodes == null)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.PartnerName = nodes.PartnerName;
            GameManager.gameManager.PlayerDataPool.PartnerGuid = nodes.PartnerGuid;
            GameManager.gameManager.PlayerDataPool.PartnerDate = ServerTimeHelper.CurServerTime;

            GameManager.gameManager.PlayerDataPool.PartnerMenPai = nodes.PartnerMenPai;
            GameManager.gameManager.PlayerDataPool.PartnerKneadfaceData = nodes.PartnerKneadfaceData;
            GameManager.gameManager.PlayerDataPool.PartnerHairId = nodes.PartnerHair;

            // lParam packs a guid and a one-digit state. For example, 123452 gives guid 12345 and
            // state 2, which opens the window.
            long tmp = nodes.lParam / 10;
            long marryState = nodes.lParam % 10;
            // The button is shown only when the packed guid is the main player's own GUID. The
            // flag is passed through the event fired from the ShowUI callback.
            bool bShowBtn = (tmp == ObjManager.Instance.MainPlayer.GUID ? true : false);
            if (marryState == 2 || marryState == 3) // 婚礼开启
            {
                UIManager.ShowUI((int)EUIID.UI_Marry_Messida, (bSync, vParam)=> 
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowYinYuanPanelBtn, bShowBtn);
                });
            }
        }
    }
}
