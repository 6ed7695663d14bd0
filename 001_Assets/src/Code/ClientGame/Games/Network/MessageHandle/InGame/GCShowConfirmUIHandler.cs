/*
 * Turns the server's confirm request into the matching client prompt. Execute casts ConfirmType to
 * GCConfirmType and, per case, looks up table rows, formats a dictionary string and opens an
 * OK/Cancel box whose callback is one of the static methods below. Each callback gets back a
 * parameter Execute chose, so its cast must match what was passed: an int for the team, vitality
 * and mission callbacks, and the whole message for GoOnUse. A missing table row ends the handler
 * silently, and types the switch does not list do nothing.
 */
using System.Collections.Generic;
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
using Games.ImpactModle;

public class GCShowConfirmUIHandler
{

    public static void Execute(object msg)
    {
        GC_ShowConfirmUI message = msg as GC_ShowConfirmUI;

        if (message == null)
        {
            return;
        }

        GCConfirmType confirmType = (GCConfirmType)message.ConfirmType;

        FB_CopySceneLimit copySceneLimit;
        string content;
        List<ClientImpactInfo> impactInfoList;
        switch (confirmType)
        {
            // Param1 is a copy-scene limit id; string 8527 is filled with the scene name and
            // minimum member count, and OK opens the team platform of that scene.
            case GCConfirmType.CopyOutTime:
                copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(message.Param1);
                if (copySceneLimit == null)
                {
                    return;
                }
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(8527, copySceneLimit.Name, copySceneLimit.MinMenCount), "", ShowTeamPlatform, null, copySceneLimit.TeamPlatformId);
                break;
            case GCConfirmType.UsedVItality: // 体力补满
                {
                    string str = StrDictionary.GetClientDictionaryString(2003013);
                    content = StrDictionary.GetClientDictionaryString(2003014);
                    // Param1 is handed back unchanged to GoOnUsed_AddVitality, which echoes it to
                    // the server on OK.
                    MessageBoxLogic.OpenOKCancelBox(str, content, GoOnUsed_AddVitality, null, message.Param1);
                    break;
                }
            case GCConfirmType.QuickMatch:
                // When either optional Param2 or Param3 is present, Param1 is a team platform id
                // and Param2 fills the count in string 8527; otherwise Param1 is a copy-scene
                // limit id, and that row's own minimum count and TeamPlatformId are used.
                if (message.Param2Specified || message.Param3Specified)
                {
                    FB_TeamPlatform TeamPlatform = FB_TeamPlatformProvider.Instance.GetDataById(message.Param1);

                    if (TeamPlatform == null)
                    {
                        return;
                    }
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(8527, TeamPlatform.Name, message.Param2), "", ShowAutoMatch, null, message.Param1);
                }
                else
                {
                    FB_CopySceneLimit CopySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(message.Param1);

                    if (CopySceneLimit == null)
                    {
                        return;
                    }
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(8527, CopySceneLimit.Name, CopySceneLimit.MinMenCount), "", ShowAutoMatch, null, CopySceneLimit.TeamPlatformId);
                }
                break;
            case GCConfirmType.AutoMatch:
                // Param1 becomes the mission id that AcceptTeamRoundMission looks up in the
                // activity table on OK.
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(11410), null, AcceptTeamRoundMission, null, message.Param1, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1672015));
                break;

            case GCConfirmType.OtherConfirm:
                FB_TeamPlatform TeamPlatform2 = FB_TeamPlatformProvider.Instance.GetDataById(message.Param1);

                if (TeamPlatform2 == null)
                {
                    return;
                }
                // Same prompt as QuickMatch with Param2, but OK opens the team platform view
                // instead of the auto-match panel.
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(8527, TeamPlatform2.Name, message.Param2), null, ShowTeamPlatform, null, message.Param1);
                break;
            case GCConfirmType.TeamAskGotoCopyScene:
                // Earlier members' accept state is cleared and UIs 144 and 528 are closed before
                // the new request is answered or shown.
                GameManager.gameManager.TeamManager.CleanUpTeamMemberAcceptGoToCopyScene();
                if (UIManager.GetUIByUIInfo(144))
                {
                    UIManager.CloseUI(144);
                }
                if (UIManager.GetUIByUIInfo(528))
                {
                    UIManager.CloseUI(528);
                }
                // With auto-accept on, a member replies yes at once, while the leader gets neither
                // a reply nor a window; with it off, UI 220 opens with Param1.
                if (PlayerPreferenceData.AutoAcceptTeamEnter)
                {
                    if (!Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
                    {
                        GameManager.gameManager.TeamManager.ReturnGoToCopyScene(true);
                    }
                }
                else
                {
                    UIManager.ShowUI(220, GoToCopySceneUILogic.OnOpenUI, message.Param1);
                }
                break;
            case GCConfirmType.SingleEnterCopyScenen:
                // OK goes straight to the team manager's single-entry request with Param1.
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1089), null, GameManager.gameManager.TeamManager.RequestSingleEnterCopyScene, null, message.Param1);
                break;
            case GCConfirmType.FlyItemCheckFlyLvl:
                // -1 means no matching impact was found. The loop does not stop at a match, so a
                // later matching entry overwrites an earlier one; e.g. impacts 11026 then 11028
                // leave 102300002.
                int flyLvl = -1;
                impactInfoList = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
                for (int i = 0; i < impactInfoList.Count; i++)
                {
                    if (impactInfoList[i].ImpactId == 11026)
                    {
                        flyLvl = 102300000;
                    }
                    else if (impactInfoList[i].ImpactId == 11027)
                    {
                        flyLvl = 102300001;
                    }
                    else if (impactInfoList[i].ImpactId == 11028)
                    {
                        flyLvl = 102300002;
                    }
                    else if (impactInfoList[i].ImpactId == 11029)
                    {
                        flyLvl = 102300003;
                    }
                }
                // String 83011 shows only when a mapped value exists and Param1 is below it, e.g.
                // mapped 102300001 with Param1 102300000; no match, or Param1 at or above the
                // value, gives 83010. Both boxes pass the whole message to GoOnUse.
                if (flyLvl != -1 && message.Param1 < flyLvl)
                {
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(83011), StrDictionary.GetClientDictionaryString(1672016), GoOnUse, null, message, null, NGUIText.Alignment.Left, -1, -1, null, null, null, null, null, -1);
                }
                else
                {
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(83010), StrDictionary.GetClientDictionaryString(1672016), GoOnUse, null, message, null, NGUIText.Alignment.Left, -1, -1, null, null, null, null, null, -1);
                }
                break;
            case GCConfirmType.RideItemCheckRideType:
                // Same scheme as the fly check with six impact ids; the last matching impact in
                // the list decides the value.
                int ConstDefinedData = -1;
                impactInfoList = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
                for (int i = 0; i < impactInfoList.Count; i++)
                {
                    if (impactInfoList[i].ImpactId == 11035)
                    {
                        ConstDefinedData = 103500021;
                    }
                    else if (impactInfoList[i].ImpactId == 11036)
                    {
                        ConstDefinedData = 103500022;
                    }
                    else if (impactInfoList[i].ImpactId == 11037)
                    {
                        ConstDefinedData = 103500023;
                    }
                    else if (impactInfoList[i].ImpactId == 11038)
                    {
                        ConstDefinedData = 103500024;
                    }
                    else if (impactInfoList[i].ImpactId == 11039)
                    {
                        ConstDefinedData = 103500025;
                    }
                    else if (impactInfoList[i].ImpactId == 11040)
                    {
                        ConstDefinedData = 103500026;
                    }
                }
                if (ConstDefinedData != -1 && message.Param1 < ConstDefinedData)
                {
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(83011), StrDictionary.GetClientDictionaryString(1672016), GoOnUse, null, message, null, NGUIText.Alignment.Left, -1, -1, null, null, null, null, null, -1);
                }
                else
                {
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(83010), StrDictionary.GetClientDictionaryString(1672016), GoOnUse, null, message, null, NGUIText.Alignment.Left, -1, -1, null, null, null, null, null, -1);
                }
                break;
        }
    }

    /// <summary>
    /// Opens UI 125 with the team target id set through TeamRootUILogic.SetTargetId.
    /// </summary>
    public static void ShowTeamPlatform(object param)
    {
        int targetId = (int)param;
        UIManager.ShowUI(125, TeamRootUILogic.SetTargetId, targetId);
    }

    /// <summary>
    /// Opens the same UI 125 but routes the id to MyTeamUILogic.ShowTargetPanel.
    /// </summary>
    public static void ShowAutoMatch(object param)
    {
        int targetId = (int)param;
        UIManager.ShowUI(125, MyTeamUILogic.ShowTargetPanel, targetId);
    }

    /// <summary>
    /// Confirms the vitality case to the server with ConfirmType 1 and the original Param1.
    /// </summary>
    public static void GoOnUsed_AddVitality(object vParam)
    {
        int iParam = (int)vParam;

        CG_ComfirmOperation message = new CG_ComfirmOperation();

        message.ConfirmType = 1;
        message.Param1 = iParam;

        NetworkSystem.Instance.SendMessage(message);
    }

    public static void GoOnUse(object vParam)
    {
        // Expects the GC_ShowConfirmUI passed by the fly and ride cases; Param1 is read as the
        // item base id and Param2 as the count to use.
        GC_ShowConfirmUI getVParam = vParam as GC_ShowConfirmUI;

        int itemBaseId = getVParam.Param1;
        int count = getVParam.Param2;

        // The backpack is searched by base id, so the item used is whichever entry GetItemByItemId
        // returns.
        CItem item = GameManager.Instance.PlayerDataPool.BackPack.GetItemByItemId(itemBaseId);
        Singleton<ObjManager>.Instance.MainPlayer.UseItem(item, count, true);
    }

    public static void AcceptTeamRoundMission(object param)
    {
        int missionId = (int)param;
        // Does nothing when the mission id has no activity row; otherwise it builds a team-ship
        // path to the row's target NPC position and hands OnSelectNPC the NPC data id.
        FB_ActivityBase activity_data = FB_ActivityBaseProvider.Instance.GetDataById(missionId);
        if (activity_data != null)
        {
            AutoSearchPoint pathPoint = new AutoSearchPoint(activity_data.TargetNpcSceneID, activity_data.TargetNpcPosX, activity_data.TargetNpcPosZ);
            pathPoint.ChangeSenceType = 2;
            GameManager.gameManager.AutoSearch.BuildTeamShipPath(pathPoint, false, 2.0f, GameManager.gameManager.AutoSearch.OnSelectNPC, activity_data.TargetNpcDataID);
        }
    }
}
