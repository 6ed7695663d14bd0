/*
 * Handles the server's reply to a create-character request. It unlocks the select-role button,
 * closes the loading UI and reports the outcome to ChanConnector. Result 118 shows a tip and fires
 * the same-name event. Result 0 with character data opens EnterGameNew; that UI's callback selects
 * the new role, marks the player as newborn and reports the account and role. Any other result
 * only produces the reports.
 */
using Shark;
using Games.Global;
using UnityEngine.UI;
using Games.LogicObj;
using Ms;
using Games.GlobeDefine;
using GameCore;
using Rangers;
using LitJson;
using GameLoader.Utils;
using UnityEngine;
using Shark.Asset;
using GameLoader;
using UnityEngine.EventSystems;
using CharData = Shark.CharListUnit;

public class GCRetCreateCharHandler
{
    public static void Execute(object msg)
    {
        GC_RetCreateChar vMsg = msg as GC_RetCreateChar;

        if (vMsg == null)
        {
            return;
        }
        SelectRoleUILogic.ButtonLocked = false;
        string player_name = "";
        UIManager.CloseUI(UIInfo.CustomLoading, true);

        // Both reports count as success only when the result is 0 and CharData is present, which
        // is the same condition that leads into the EnterGameNew branch.
        ChanConnector.RoleCreated(vMsg.CreateResult == 0 && vMsg.CharData != null ? "succ" : "fail");
        ChanConnector.CustomizedEvent(vMsg.CreateResult == 0 && vMsg.CharData != null ? "GC_RetCreateCharTrue" : "GC_RetCreateCharFalse", "", "");
        CharData temp_CharData = vMsg.CharData;
        if (vMsg.CreateResult == 118)         //同名
        {
            MessageTipManager.ShowTips(11303);
            QKDot.Instance.RecordDot("CreateRoleFail");
            CEventManager.Instance.FireEvent(EEventType.Event_CreateCharError_SameName);
        }
        else if (vMsg.CreateResult == 0)  //創角成功
        {
            QKDot.Instance.RecordDot("CreateRoleSuccess");
            if (vMsg.CharData != null)
            {
                // The steps below run in the show callback of EnterGameNew, not straight away.
                UIManager.ShowUI(UIInfo.EnterGameNew, (bool bSuccess, object[] param) =>
                {
                    GameStatics.DeviceActivationMonitor(600);
                    LoadingWindow.IsFirst = false;
                    // An empty name skips the SDK reports, the first-login reward request and the
                    // auto-create mail request, but SelectRole still runs.
                    player_name = vMsg.CharData.CharName;
                    NetworkSystem.Instance.SelectRole(player_name, vMsg.CharData.CharGuid, 1);
                    GameManager.Instance.PreLoadMgr.IsNewBorn = true;
                    SelectRoleUILogic.LockButton(); //锁住创角按钮，创角完成后解锁改为直接跳转
                    if (!string.IsNullOrEmpty(player_name))
                    {
                        //加荣耀沙场打点 创建角色
                        SdkEvent.DotCreatRole(player_name, temp_CharData.CharGuid.ToString());

                        //一旦创建角色成功,请立即调用,反馈长账号,角色Id,角色角色名
                        LoginData.AccountData tempAccData = GameManager.gameManager.LoginInfo.AccData;
                        ChanConnector.setAccountInfo(tempAccData.m_account, tempAccData.m_accountName, temp_CharData.CharGuid.ToString(), player_name, 1, 0, 0, tempAccData.m_nServerId.ToString());//is_online：0、1 对应离线、在线状态

                        //上报首次登录
                        if (GameManager.gameManager.PlayerDataPool.IsFirstChar)
                        {
                            //request new login reward
                            CG_GetFirstLoginReward tempMsg = new CG_GetFirstLoginReward();
                            // This request is sent only when the data pool marks this as the first
                            // character.
                            NetWorkHelper.Instance.SendMessage(tempMsg);
                        }


#region 自动创角直接领取福利

                        // Only auto-created roles send this mail reward request, with flag 1390.
                        if (GameManager.gameManager.IsAutoCreateRole)
                        {
                            NetworkSystem.Instance.SendMessage(new CG_FetchQQGameMailReward_Ask { flagId = 1390 });
                        }
#endregion
                    }
                });
            }
        }
    }

}
