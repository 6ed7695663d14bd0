/*
 * Initialises the player's Jubao data from the reply's global and user data, then fires three
 * events so the reward buttons, the red point and the panel redraw from that data.
 */
using Shark;

public class GC_JuBaoFuDai_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_JuBaoFuDai_Ret vMsg = msg as GC_JuBaoFuDai_Ret;

        if (null == vMsg)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.JubaoData.InitJuBaoPenData(vMsg.GlobalData, vMsg.UserData);

        CEventManager.Instance.FireEvent(EEventType.Event_RefreshPenRewardItemBtnState);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuBaoRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuBaoPenPanel);
    }
}
