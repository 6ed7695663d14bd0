/*
 * Handles the character list the server sends after login. A message of the wrong type reports a
 * failed game-server login to ChanConnector. Otherwise it records the first-character flag and
 * server id, reports success, closes the loading and login UIs, and opens the select/create root,
 * passing the list. OpenSelectRoleOK, the ShowUI callback, hands that list to
 * SelectRoleUILogic.InitByCharList. If the root UI is not found, it reports a failed login
 * instead.
 */
using Games.Global;
using Games.LogicObj;
using Rangers;
using Shark;
using UnityEngine;

public class GCCharListHandler
{
    public static void Execute(object msg)
    {
        LogModule.DebugLog("### GCCharListHandler===");
        GC_CharList tempMsg = msg as GC_CharList;
        if (tempMsg == null)
        {
            ChanConnector.GameServerLoggedin("fail");
            return;
        }
        else
        {
            bool bIsFirstChar = tempMsg.IsNoChar;

            GameManager.gameManager.PlayerDataPool.IsFirstChar = bIsFirstChar;

            GameManager.gameManager.LoginInfo.AccData.m_nServerId = tempMsg.ServerId;

            ChanConnector.GameServerLoggedin("succ");
            UIManager.CloseUI(UIInfo.CustomLoading, true);
            UIManager.CloseUI(UIInfo.LoginNewPanel, true);
            ChanConnector.CustomizedEvent("GC_CharList_ShowSelectRoleRoot", "", "");
            // The character list travels as param[0] and reaches OpenSelectRoleOK once the UI is
            // shown.
            UIManager.ShowUI(UIInfo.SelCharCreateSelectRoot, OpenSelectRoleOK, new object[] { tempMsg.CharLst });
        }
    }

    static void OpenSelectRoleOK(bool bSuccess, object[] param)
    {
        var _go = UIManager.GetUIByUIInfo(UIInfo.SelCharCreateSelectRoot);
        if (_go != null)
        {
            ChanConnector.CustomizedEvent("GC_CharList_ShowSelectRoleRootTrue", "", "");
            SelectRoleUILogic comp = ComponentFactory.Inst.GetComponent<SelectRoleUILogic>(_go);
            if (comp != null)
            {
                // A null list is turned into an empty one by InitByCharList, which then opens the
                // create-role panel.
                comp.InitByCharList(param[0] as System.Collections.Generic.List<CharListUnit>);
            }
        }
        else
        {
            ChanConnector.CustomizedEvent("GC_CharList_ShowSelectRoleRootFail", "", "");
            ChanConnector.GameServerLoggedin("fail");
        }

        // The loading UI is closed again on both paths, success and failure.
        UIManager.CloseUI(UIInfo.CustomLoading, true);
    }

}
