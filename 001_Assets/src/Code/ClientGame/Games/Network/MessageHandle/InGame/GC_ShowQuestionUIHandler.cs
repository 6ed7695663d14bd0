/*
 * Opens whichever UI the server names in its UIID field; no other field is read.
 */
using Shark;
using UnityEngine;
using Games.LogicObj;
using Games.Scene;
using Games;
using MessageSvrDefine_Imp_Client;


public class GC_ShowQuestionUIHandler
{
    public static void Execute(object msg)
    {
        GC_ShowQuestionUI message = msg as GC_ShowQuestionUI;

        if (message == null)
            return;
        UIManager.ShowUI(message.UIID);
    }
}
