/*
 * Sends a CG_BuyMergeGiftBox request through NetworkSystem, with nRetType set from the argument.
 * No reply is handled here.
 */
using Games;
using Games.Global;
using Rangers;
using Shark;
using UnityEngine;

public class CG_BuyMergeGiftBox_RetHandler
{
    public static void Execute(int m_nRetType)
    {
        CG_BuyMergeGiftBox msgSend = new CG_BuyMergeGiftBox();
        if (msgSend == null)
        {
            return;
        }
        msgSend.nRetType = m_nRetType;
        NetworkSystem.Instance.SendMessage(msgSend);
    }
}
