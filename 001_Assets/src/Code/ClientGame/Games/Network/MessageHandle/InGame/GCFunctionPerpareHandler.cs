/*
 * Handles the server's function-prepare reply: once the message casts to the expected type, it
 * asks the function-prepare manager to run its check again.
 */
using UnityEngine;
using Shark;
using Games;
using Games.LogicObj;
using Games.GlobeDefine;
using LitJson;
using MessageSvrDefine_Imp_Client;
using Games.Mission;
using Games.Scene;
using Games.Item;


public class GC_FunctionPerpare_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_FunctionPerpare_Ret _ret = msg as GC_FunctionPerpare_Ret;
        if (_ret == null)
            return;
        
        GameManager.gameManager.FuncPerManager.CheckFuncPerpare();
    }
}
