/*
 * Drives a round-mission panel bound to one round config id. Each refresh makes the round mission
 * from MissionManager current, then shows either the claim group (with its button state) or the
 * claimed marker, based on progress through the rounds. Init supplies the mission type, displayed
 * digit count and config id used by later refreshes. The claim button sends a reward request for
 * the current mission. While enabled, Event_RefreshMissionRoundReward animates the reward amount
 * digit by digit and may switch to the claimed marker.
 */
using UnityEngine;
using Shark;
using System.Collections;

public class MissionLogic_Round : MissionLogic_Base
{
public GameObject   m_RewardGroup;      //领奖
public GameObject   m_RewardGet;        //已领
public UILabel      m_NumLabel;
public UILabel      m_TimesLabel;
public GameObject   m_EffectRoot;

/// <summary>
/// Number of digits shown in m_NumLabel; GetNumStr pads or truncates to this length.
/// </summary>
public int          NumCount;

public ERound_Id   RoundConfigId;

protected override void UpdateMissionInfo()
{
    if(m_RewardGet)
    {
        m_RewardGet.SetActive(false);
    }
    SetCurrentMission(GameManager.gameManager.MissionManager.GetRoundMission((int)RoundConfigId));
    ResetMission();

    UpdateRoundInfos();
}

public void Init(MissionType type, int numCount, ERound_Id roundId)
{
    MissionType             = type;
    NumCount                = numCount;
    RoundConfigId           = roundId;
}

/// <summary>
/// 初始化UI属性
/// </summary>
private void InitAttr()
{
    AttributeList attribute = this.gameObject.GetComponent<AttributeList>();
    m_RewardGroup                               = attribute.m_lstGameObj[0];
    m_RewardGet                                 = attribute.m_lstGameObj[1];
    m_NumLabel                                  = attribute.m_lstGameObj[2].GetComponent<UILabel>();
    m_TimesLabel                                = attribute.m_lstGameObj[3].GetComponent<UILabel>();
    m_EffectRoot                                = attribute.m_lstGameObj[4];
    attribute.m_lstUIButton[0].onClick.Add(new EventDelegate(OnGetRewardClick));
}

public override void Awake ()
{
    InitAttr();
    base.Awake();

    // The effect is attached under m_EffectRoot, which InitAttr assigned just before.
    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_richang_01_anniu_lignqu", m_EffectRoot, 0, "BG_ui_richang_lingqu");
}

public override void OnEnable()
{
    base.OnEnable();
    CEventManager.Instance.RegisterEvent<int,int>(EEventType.Event_RefreshMissionRoundReward, RefreshReward);
}

public override void OnDisable()
{
    // Unregisters before base.OnDisable, the reverse of the order used in OnEnable.
    CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_RefreshMissionRoundReward, RefreshReward);
    base.OnDisable();
}

/// <summary>
/// 刷新轮询界面显示
/// </summary>
protected void UpdateRoundInfos()
{
    FB_MissionRoundConfig roundInfo = FB_MissionRoundConfigProvider.Instance.GetDataById((int)RoundConfigId);

    if (roundInfo == null)
    {
        m_RewardGet.SetActive(false);
        m_RewardGroup.SetActive(true);
        SetBtnActive(m_RewardGroup, false);
        return;
    }

    if (this.m_CurrentMissionUnit == null)
    {
        // Progress is read from the EpilogueLoop section whatever RoundConfigId is, and is
        // 1-based. For example, Rounds 5 and Sessions 2 give 10, and a section round of 9 gives
        // index 10, so the claimed marker shows.
        int roundIndex = MissionRoundManager.Instance.GetRoundInSection((int)ERound_Id.EpilogueLoop) + 1;
        int totalRound = roundInfo.Rounds * roundInfo.Sessions;

        m_RewardGet.SetActive(roundIndex >= totalRound);
        m_RewardGroup.SetActive(roundIndex < totalRound);
        SetBtnActive(m_RewardGroup, false);
    }
    else
    {
        // The claim button is active only for the last round mission; otherwise the DeActive child
        // shows.
        bool isLastMission = GameManager.gameManager.MissionManager.IsLastRoundMission(this.m_CurrentMissionUnit.MissionId);
        m_RewardGroup.SetActive(true);
        SetBtnActive(m_RewardGroup, isLastMission);
    }
}

private void RefreshReward(int nRoundCofingId, int nReward) 
{
    // The count-up uses this panel's own RoundConfigId; the event's first argument is not read.
    UpdateNum((int)RoundConfigId, nReward); 

    FB_MissionRoundConfig roundInfo = FB_MissionRoundConfigProvider.Instance.GetDataById((int)RoundConfigId);
    if (roundInfo == null)
    {
        return;
    }

    int roundIndex = MissionRoundManager.Instance.GetRoundInSection((int)ERound_Id.EpilogueLoop) + 1;
    int totalRound = roundInfo.Rounds * roundInfo.Sessions;

    // Only switches to the claimed state; it never switches back here.
    if (roundIndex >= totalRound)
    {
        m_RewardGet.SetActive(true);
        m_RewardGroup.SetActive(false);
    }

    ResetMission();
}
protected void UpdateNum(int nMissionId, int nReward)
{
    if (m_NumLabel)
    {
        AddAndProcessCoroutine(UpdateNumPerFrame(nMissionId, nReward));
    }
}

/// <summary>
/// For example, 123 with length 5 gives "00123", and 123456 with length 5 keeps the last five
/// digits, "23456".
/// </summary>
private string GetNumStr(int nReward, int nLength)
{
    string strNum = nReward.ToString();
    if (strNum.Length > nLength)
    {
        strNum = strNum.Substring(strNum.Length - nLength, nLength);
    }
    else
    {
        strNum = strNum.PadLeft(nLength, '0');
    }
    return strNum;
}
private IEnumerator UpdateNumPerFrame(int nMissionId, int nReward)
{
    int nCur    = 0;
    int nPow    = 0;
    m_NumLabel.text = GetNumStr(nCur, NumCount);
    // Advances one step per frame, raising the lowest unfinished digit first. For a reward of 23:
    // 0, 1, 2, 3 on the ones digit, then 13, 23 on the tens, then the loop exits.
    while (nCur < nReward)
    {
        yield return new WaitForEndOfFrame();

        if (nCur < (nReward % (int)Mathf.Pow(10, nPow + 1)))
        {
            nCur += (int)Mathf.Pow(10, nPow);
        }
        else
        {
            nPow++;
        }

        m_NumLabel.text = GetNumStr(nCur, NumCount);
    }
    // The finishing effect plays only after the count reaches the reward; Group gets its own
    // effect, and every other type gets the other one.
    if (MissionType == global::MissionType.Group)
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_richang_03_SLGX", m_NumLabel.gameObject, 0, "MissionTypeGroupEffect", 5000);
    else
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_richang_02_jinbi", m_NumLabel.gameObject, 0, "MissionTypeDailyEffect", 5000);
}

public void UnLoadEffct()
{
    // Removes the effect group matching the type; types other than Group and Daily remove nothing.
    if (MissionType == global::MissionType.Group)
        EffectManager.Instance.RemoveByGroupName("MissionTypeGroupEffect");
    else if (MissionType == global::MissionType.Daily)
        EffectManager.Instance.RemoveByGroupName("MissionTypeDailyEffect");
}
/// <summary>
/// 显示隐藏领取奖励按扭。
/// </summary>
private void SetBtnActive(GameObject vParent, bool bActive)
{
    Transform trans;
    // The "Active" and "DeActive" children are toggled in opposite states; a missing child is
    // skipped.
    trans = vParent.transform.Find("Active");
    if (trans)
        trans.gameObject.SetActive(bActive);

    trans = vParent.transform.Find("DeActive");
    if (trans)
        trans.gameObject.SetActive(!bActive);

}

public void OnGetRewardClick()
{
    GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
    // The sound plays on every click, but the request is sent only when a current mission exists;
    // the round-reward flag is set before sending.
    if(m_CurrentMissionUnit != null)
    {
        m_MissionInfos.m_isGetRoundReward = true;
        CG_GetRoundMissionReward_Ask nMsg = new CG_GetRoundMissionReward_Ask();
        nMsg.MissionId = m_CurrentMissionUnit.MissionId;
        NetworkSystem.Instance.SendMessage(nMsg);
    }
}
}
