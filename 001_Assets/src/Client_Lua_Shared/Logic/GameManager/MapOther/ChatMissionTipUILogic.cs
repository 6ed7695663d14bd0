/*
 * Fills and shows a small panel describing one chat mission, and hides it again from its close
 * button. Awake binds the three labels and the close button by index from the attribute list, and
 * ShowChatMissionPanel needs those bindings. ShowChatMissionPanel looks up the mission, writes its
 * name, follow-up target text and description, then activates the panel; an unknown id leaves the
 * panel as it was. The description is either the mission entry's own text or, when the mission has
 * a round config, a colored line built from the name, an optional level limit and round progress.
 */
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Script Logic Component
/// </summary>
public class ChatMissionTipUILogic : ComponentBase
{
    public UILabel MissionName;

    public UILabel MissionTarget;

    public UILabel MissionDesc;

    public override void Awake()
    {
        // Bindings depend on list order: label 0 is the name, 1 the target and 2 the description,
        // so reordering the list mixes them up.
        AttributeList ctrlWithTag = this.GetAttrList();
        List<UILabel> lstLabel = ctrlWithTag.m_lstLabel;
        this.MissionName = lstLabel[0];
        this.MissionTarget = lstLabel[1];
        this.MissionDesc = lstLabel[2];
        List<UIButton> lstUIButton = ctrlWithTag.m_lstUIButton;
        lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnCloseBtnClick)));
    }

    public void ShowChatMissionPanel(int nMissionId)
    {
        Shark.FB_MissionDictionary dataById = FB_MissionDictionaryProvider.Instance.GetDataById(nMissionId);
        if(dataById == null)
        {
            return;
        }

        UIManager.SetLabel(this.MissionName, dataById.MissionName);
        UIManager.SetLabel(this.MissionTarget, GameManager.gameManager.MissionManager.GetChatMissionFollowFormatTxt(nMissionId));
        string strTxtId = GetMissionDesc(dataById);
        // The description goes through the name/sex formatter, then every "[1c2832]" tag is
        // stripped from it.
        UIManager.SetLabel(this.MissionDesc, StrDictionary.GetClientString_WithNameSex(strTxtId).Replace("[1c2832]", ""));

       
        // The panel is activated only after all three labels hold the new text.
        base.gameObject.SetActive(true);
    }

    public void OnCloseBtnClick()
    {
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// A SubId of -1 returns the plain MissionDesc; otherwise the text is built from the round
    /// config, and a missing config gives an empty string.
    /// </summary>
    private string GetMissionDesc(FB_MissionDictionary vMissionDictionary)
    {
        Int32 missionId = vMissionDictionary.Id;
        FB_MissionBase missionBaseData = FB_MissionBaseProvider.Instance.GetDataById(missionId);
        if (missionBaseData.SubId != -1)
        {
            FB_MissionRoundConfig missionRoundConfigData = FB_MissionRoundConfigProvider.Instance.GetDataById(missionBaseData.SubId);
            if (missionRoundConfigData == null)
            {
                return string.Empty;
            }
            string[] missionColorTab = new string[] { "[FFC918]", "[3DD3FD]", "[FF8338]", "[FFFFFF]", "[F551FF]" };
            StringBuilder sb = MyStrBuilder.Get();
            // MissionType indexes the color prefix table; an out-of-range type such as 7 falls
            // back to "[FFFFFF]".
            if (missionBaseData.MissionType >= 0 && missionBaseData.MissionType < missionColorTab.Length)
            {
                sb.Append(missionColorTab[missionBaseData.MissionType]);
            }
            else
            {
                sb.Append("[FFFFFF]");
            }
            FB_MissionLimit missionLimitData = FB_MissionLimitProvider.Instance.GetDataById(missionId);
            if (missionLimitData != null && missionLimitData.LowLevel > 0)
            {
                sb.Append(StrDictionary.GetClientDictionaryString_WithNameSex(11429, new object[] { Utils.GetLvlString(missionLimitData.LowLevel, true) }));
            }
            // The +1 turns the value from GetRoundInSection into the displayed round, e.g. 2
            // becomes 3.
            int nCurRoundCanDo = (MissionRoundManager.Instance.GetRoundInSection(missionRoundConfigData.Id) + 1);
            int nCurSessions = MissionRoundManager.Instance.GetSection(missionRoundConfigData.Id);
            int cdRound = MissionRoundManager.Instance.GetRoundInCDTime(missionRoundConfigData.Id);
            // A section of 0, or one above the configured Sessions (e.g. 5 of 3), is shown as 1.
            if (nCurSessions == 0 || nCurSessions > missionRoundConfigData.Sessions)
            {
                nCurSessions = 1;
            }
            string missionTitle = StrDictionary.GetClientDictionaryString(missionRoundConfigData.RoundTitle, new object[] { nCurRoundCanDo, missionRoundConfigData.Rounds, nCurSessions, missionRoundConfigData.Sessions, cdRound, missionRoundConfigData.DoubleExp });
            sb.Append(vMissionDictionary.MissionName);
            // "[-]" ends the color opened by the prefix, so the round title gets its own color.
            sb.Append("[-]");
            sb.Append("[53c7ff]");
            sb.Append(missionTitle);
            var str = sb.ToString();
            // The string is read before the builder goes back through Recycle.
            MyStrBuilder.Recycle(sb);
            return str;
        }
        else
        {
            return vMissionDictionary.MissionDesc;
        }
    }

      
}
