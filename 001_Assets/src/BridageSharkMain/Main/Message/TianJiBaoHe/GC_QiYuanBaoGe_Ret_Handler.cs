/*
 * Handles a QiYuanBaoGe draw reply. A Result of 0 only clears the static animation flag. Otherwise
 * the free end time is saved when positive, and the special item panel receives the reply through
 * a play-rewards event fired from its show callback.
 */
using Shark;
using UnityEngine;

public class GC_QiYuanBaoGe_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_QiYuanBaoGe_Ret vMsg = msg as GC_QiYuanBaoGe_Ret;
        if (null == vMsg)
        {
            return;
        }

        //请求结果处理
        if (0 == vMsg.Result)
        {
            QiYuanBaoGeUILogic.m_isInAnim = false;
            return;
        }

        PlayerData vData = GameManager.gameManager.PlayerDataPool;

        // A zero or negative QiYuanBaoGeFreeEndTime leaves the stored value as it was.
        if (vMsg.QiYuanBaoGeFreeEndTime > 0)
        {
            vData.QiYuanBaoGeFreeEndTime = vMsg.QiYuanBaoGeFreeEndTime;
        }

        // ShowUI is called in both cases. The bool sent with the event is true when the panel was
        // not open and false when it already was; in the latter case the animation flag is cleared
        // first.
        if (null == UIManager.GetUIByUIInfo((int)EUIType.UI_TianJiBaoHe_SpecialItemPanel))
        {
            UIManager.ShowUI((int)EUIType.UI_TianJiBaoHe_SpecialItemPanel, delegate(bool bSuccess, object[] param)
            {
                //分发结果
                CEventManager.Instance.FireEvent(EEventType.Event_QiYuanBaoGe_PlayRewardsAnim, vMsg, true);
            });
        }
        else
        {
            QiYuanBaoGeUILogic.m_isInAnim = false;
            //卷界面，播放翻牌动画
            UIManager.ShowUI((int)EUIType.UI_TianJiBaoHe_SpecialItemPanel, delegate (bool bSuccess, object[] param)
            {
                //分发结果
                CEventManager.Instance.FireEvent(EEventType.Event_QiYuanBaoGe_PlayRewardsAnim, vMsg, false);
            });
        }

    }
}
