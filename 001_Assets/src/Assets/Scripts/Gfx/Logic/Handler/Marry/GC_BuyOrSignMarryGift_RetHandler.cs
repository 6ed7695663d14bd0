/*
 * Stores the MarryGiftInfo of a GC_BuyOrSignMarryGift_Ret as the player's own gift, the partner's
 * gift, or both, depending on the eMarryGiftType. It then refreshes the marry tab and button red
 * points and the gift panel.
 */
using Shark;

namespace Shark
{
/// <summary>
/// 赠与礼物返回
/// </summary>
public class GC_BuyOrSignMarryGift_RetHandler {
	public static void Execute(object msg)
	{
		GC_BuyOrSignMarryGift_Ret vMsg = msg as GC_BuyOrSignMarryGift_Ret;
		if(vMsg == null)
		{
			return;
		}
		// The int type is cast to eMarryGiftType. A value that matches no case stores nothing, but
		// the refreshes below still run.
		switch ((eMarryGiftType)vMsg.type)
		{
			case eMarryGiftType.eMarryGift_SelfBuy://个人购买(我购买的礼物)
                GameManager.gameManager.PlayerDataPool.MarryBaseData.MyGiftInfo = vMsg.MarryGiftInfo;
                // Only a self purchase queues the OpenWenYuTiShi3 prompt, and only when that event
                // is not already in the current list.
                if(!GameManager.gameManager.FuncEventManager.IsContainsCurList(OpenFuncType.OpenWenYuTiShi3))
                {
                    GameManager.gameManager.FuncEventManager.AddCacheEventQueue(OpenFuncType.OpenWenYuTiShi3);
                }
                break;
			// All three sign types replace only MyGiftInfo, the partner sign included.
			case eMarryGiftType.eMarryGift_PartnerSign:
			case eMarryGiftType.eMarryGift_SelfSign:
			case eMarryGiftType.eMarryGift_PairSign:
                GameManager.gameManager.PlayerDataPool.MarryBaseData.MyGiftInfo = vMsg.MarryGiftInfo;
                break;
            case eMarryGiftType.eMarryGift_PartnerBuy://伴侣购买（伴侣购买的礼物）
                GameManager.gameManager.PlayerDataPool.MarryBaseData.PartnerGiftInfo = vMsg.MarryGiftInfo;
                break;
			case eMarryGiftType.eMarryGift_PairBuy://两人都购买
                GameManager.gameManager.PlayerDataPool.MarryBaseData.PartnerGiftInfo = vMsg.MarryGiftInfo;
                GameManager.gameManager.PlayerDataPool.MarryBaseData.MyGiftInfo = vMsg.MarryGiftInfo;
                break;
		}
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryTabRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckMarryBtnRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryGiftPanelInfo);
	}
}
}
