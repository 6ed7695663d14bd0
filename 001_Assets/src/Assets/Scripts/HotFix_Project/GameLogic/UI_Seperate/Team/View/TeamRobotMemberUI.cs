/*
 * Shows a popup offering robot teammates for a team-platform target. When a target id arrives
 * through an event, SetRobotData looks up that target's robot id range and picks one or two random
 * robots, depending on how many members the team already has. It then fills a card for each robot
 * and records them in robatInfos. The confirm button sends robatInfos to the server in a join
 * request. Both decline buttons tell TeamManager that no robot is wanted. Every button closes the
 * popup.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class TeamRobotMemberUI : ComponentBase
{
    /// <summary>
    /// First robot card. It sits in the left slot when two robots are offered and is moved to the
    /// centre when only one is.
    /// </summary>
    GameObject m_RobatItem1;
    /// <summary>
    /// Second robot card, made visible only when two robots are offered.
    /// </summary>
    GameObject m_RobatItem2;
    /// <summary>
    /// Calls OnEnable directly after wiring the buttons, so the target-id listener is registered as
    /// soon as the popup is created.
    /// </summary>
    public override void Awake()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundKeys.COMMON_GUI);
        InitAttr();
        OnEnable();
    }

    /// <summary>
    /// AttributeList slots are read by index: objects 0 and 1 are the two cards, button 0 confirms,
    /// and buttons 1 and 2 both route to the decline handler.
    /// </summary>
    void InitAttr()
    {
        AttributeList attr = this.gameObject.GetComponent<AttributeList>();
        m_RobatItem1 = attr.m_lstGameObj[0];

        m_RobatItem2 = attr.m_lstGameObj[1];

        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(NeedRobatMemberOkBtn));     //机器人入队

        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(NeedRobatMemberNoBtn));     //不需要机器人
        attr.m_lstUIButton[2].onClick.Add(new EventDelegate(NeedRobatMemberNoBtn));     //关闭UI
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetRobotMemberData, SetRobotData);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetRobotMemberData, SetRobotData);
    }

    /// <summary>
    /// Removes the target-id listener through OnDisable when the popup is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    public override void Update()
    {

    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundKeys.COMMON_CLOSE_GUI);
        UIManager.CloseUI(UIInfo.TeamRootUILogic);
    }

    /// <summary>
    /// Resets the view first: it hides card two, empties robatInfos and puts card one back in the
    /// left slot. If no platform row exists for targetId, or the member count is neither 1 nor 2,
    /// nothing is filled and robatInfos stays empty.
    /// </summary>
    public void SetRobotData(int targetId)
    {
        if (m_RobatItem2.activeSelf)
        {
            m_RobatItem2.SetActive(false);

        }
        //刷新机器人数据
        robatInfos.Clear();
        m_RobatItem1.transform.localPosition = new Vector3(-155, 30, m_RobatItem1.transform.localPosition.z);
        FB_TeamPlatform dataById = FB_TeamPlatformProvider.Instance.GetDataById(targetId);
        if (dataById == null)
        {
            return;
        }
        if (GameManager.gameManager.TeamManager.MemberCountIncludeRobot == 1)       //入队后有一个机器人需要外界邀请
        {
            m_RobatItem2.SetActive(true);
            // Unity's int Random.Range excludes its upper bound, so the +1 lets MaxRobotId be
            // chosen.
            int randRobotid1 = Random.Range(dataById.MinRobotId, dataById.MaxRobotId + 1);
            // This range contains only MaxRobotId, so the second robot always starts as the
            // highest id.
            int randRobotid2 = Random.Range(dataById.MaxRobotId , dataById.MaxRobotId + 1);
            // Trace with Min=100 and Max=105: if rand1 is 105, rand2 goes from 105 to 106, which
            // is past Max, so it becomes 104.
            if (randRobotid1 == randRobotid2)
            {
                randRobotid2 += 1;
                if (randRobotid2 > dataById.MaxRobotId)
                {
                    randRobotid2 -= 2; 
                }
            }
            FB_RobotBase item = FB_RobotBaseProvider.Instance.GetDataById(randRobotid1);
            FB_RobotBase item1 = FB_RobotBaseProvider.Instance.GetDataById(randRobotid2);
            // Each robot's combat value is drawn from its own row's min and max bounds. That value
            // is shown on the card and sent as CombatPower.
            long mincombat = Random.Range(item.MinRobotCombat, item.MaxRobotCombat + 1);
            long mincombat1 = Random.Range(item1.MinRobotCombat, item1.MaxRobotCombat + 1);
            SetRobatItem(m_RobatItem1, randRobotid1,mincombat);
            SetRobatItem(m_RobatItem2, randRobotid2, mincombat1);
            // UserGuid carries the robot id. Entries are added in card order.
            TeamMemberInfo info = new TeamMemberInfo();
            info.UserGuid = randRobotid1;
            info.CombatPower = mincombat;
            robatInfos.Add(info);
            TeamMemberInfo info1 = new TeamMemberInfo();
            info1.UserGuid = randRobotid2;
            info1.CombatPower = mincombat1;
            robatInfos.Add(info1);
        }
        else if (GameManager.gameManager.TeamManager.MemberCountIncludeRobot == 2)      //入队后有一个机器人
        {
            // For a single robot, an id already on the team is stepped up by one. Past Max it
            // drops by two, so with Max=105 a taken 105 becomes 104.
            int randRobotid1 = Random.Range(dataById.MinRobotId, dataById.MaxRobotId + 1);
            if(GameManager.gameManager.TeamManager.CheckTeamAlreadyHaveRobot(randRobotid1))
            {
                randRobotid1 += 1;
                if (randRobotid1 > dataById.MaxRobotId)
                {
                    randRobotid1 -= 2;
                }
            }
            FB_RobotBase item = FB_RobotBaseProvider.Instance.GetDataById(randRobotid1);
            long mincombat = Random.Range(item.MinRobotCombat, item.MaxRobotCombat + 1);
            // With only one card shown, it is centred at x=0.
            m_RobatItem1.transform.localPosition = new Vector3(0, 30, m_RobatItem1.transform.localPosition.z);
            SetRobatItem(m_RobatItem1, randRobotid1, mincombat);
            TeamMemberInfo info = new TeamMemberInfo();
            info.UserGuid = randRobotid1;
            info.CombatPower = mincombat;
            robatInfos.Add(info);
        }
    }

    /// <summary>
    /// Fills a card by following robot row to role row to model row. The child objects are found by
    /// their names in the card hierarchy.
    /// </summary>
    void SetRobatItem(GameObject go, int id, long combat)
    {
        FB_RobotBase dataById = FB_RobotBaseProvider.Instance.GetDataById(id);
        FB_RoleBaseAttr roleData = FB_RoleBaseAttrProvider.Instance.GetDataById(dataById.RoleId);
        // Levels above 350 are shown minus 350 with a different background sprite. For example,
        // level 362 is shown as 12.
        int showLv = (roleData.Level > 350) ? roleData.Level - 350 : roleData.Level;
        UIManager.SetLabel(go.transform.Find("LevelLabel").GetComponent<UILabel>(), showLv.ToString());
        UIManager.SetSprite(go.transform.Find("HeadIcon").GetComponent<UISprite>(), FB_CharModelProvider.Instance.GetDataById(roleData.CharModelID).HeadPic);
        UIManager.SetSprite(go.transform.Find("LevelBg").GetComponent<UISprite>(), (roleData.Level > 350) ? "DianFengLvl_00" : "DianFengLvl_01");
        UIManager.SetLabel(go.transform.Find("NameLabel").GetComponent<UILabel>(), roleData.Name.ToString());
        CombatShow combatItem = this.CheckAndAddComp<CombatShow>(go.transform.Find("CombatRoot/Combat").gameObject, true);
        combatItem.SetCombat(combat, isSmall: false, hasEffect: true, (int)UIInfo.TeamRobotMemberUI);
    }

    //机器人加入队伍
    void NeedRobatMemberOkBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundKeys.COMMON_JOIN_TEAM);
        // A join request is sent only while the team has fewer than three members, robots
        // included. Otherwise a tip is shown. The popup closes in both cases.
        if (GameManager.gameManager.TeamManager.MemberCountIncludeRobot < 3)
        {
            CG_TeamJoinRobot comd = new CG_TeamJoinRobot();
            comd.TeamMemDataList = robatInfos;
            NetworkSystem.Instance.SendMessage(comd);
        }else
        {
            MessageTipManager.ShowTips(5020007);
        }
        UIManager.CloseUI(UIInfo.TeamRobotMemberUI);
    }
    //不需要机器人入队
    void NeedRobatMemberNoBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundKeys.COMMON_JOIN_TEAM);
        // Passes -1 to TeamManager before closing.
        GameManager.gameManager.TeamManager.CheckNeedRobatMember(-1);
        UIManager.CloseUI(UIInfo.TeamRobotMemberUI);
    }
    /// <summary>
    /// Robots currently offered. Filled by SetRobotData and sent unchanged by the confirm button.
    /// </summary>
    List<TeamMemberInfo> robatInfos = new List<TeamMemberInfo>();
}
