/*
 * Shows the greeting-card exchange counter and starts its task. Init reads mission flag CardIsGot3
 * and switches the labels, red point, effect and button gray state between the claimed and the
 * unclaimed look. It runs in Awake after InitInspector wires the controls, and again on each
 * OnEnable so a reopened panel reflects the flag. The button handler either shows a tip when the
 * exchange is already claimed or path-searches to the card task and closes UI 582.
 */
using Shark;
using UnityEngine;

class GreetingGiftPanel : ComponentBase
{
    /// <summary>
    /// 任务完成信息
    /// </summary>
    private UILabel m_missionCompleteLabel;
    /// <summary>
    /// 贺卡数信息
    /// </summary>
    private UILabel m_countLabel;
    /// <summary>
    /// 按钮红点
    /// </summary>
    private GameObject m_btnRedPoint;
    /// <summary>
    /// 按钮特效
    /// </summary>
    private GameObject m_btnEffect;
    /// <summary>
    /// 按钮灰度
    /// </summary>
    private GrayUISprite m_btnSp;

    public override void Awake()
    {
        InitInspector();
        Init();
    }
    public override void OnEnable()
    {
        Init();
    }
    /// <summary>
    /// Binds controls by their slot in the attribute list, so the prefab's order must match; the
    /// gray sprite comes from game object slot 1.
    /// </summary>
    private void InitInspector()
    {
        AttributeList att = GetAttrList();
        m_missionCompleteLabel = att.m_lstLabel[0];
        m_countLabel = att.m_lstLabel[1];
        m_btnRedPoint = att.m_lstGameObj[0];
        m_btnSp =att.m_lstGameObj[1].GetComponent<GrayUISprite>();
        m_btnEffect = att.m_lstGameObj[2];

        att.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickGetMissionBtn));
    }
    private void Init()
    {
        // The dictionary strings get numeric arguments: 1, 1 and 2 when the flag is set, and 0, 1
        // and 0 when it is not.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.eMDItembool_CardIsGot3))
        {
            m_missionCompleteLabel.text = StrDictionary.GetClientDictionaryString(30007036, 1, 1);
            m_countLabel.text = StrDictionary.GetClientDictionaryString(30007037, 2);
            m_btnRedPoint.SetActive(false);
            m_btnEffect.SetActive(false);
            m_btnSp.SetGray();
        }
        else
        {
            m_missionCompleteLabel.text = StrDictionary.GetClientDictionaryString(30007036, 0, 1);
            m_countLabel.text = StrDictionary.GetClientDictionaryString(30007037, 0);
            m_btnRedPoint.SetActive(true);
            m_btnEffect.SetActive(true);
            m_btnSp.ClearGray();
        }
    }

    /// <summary>
    /// 领取任务
    /// </summary>
    public void OnClickGetMissionBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.SOUND_COMMON_BTNCLICK, 1);
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.eMDItembool_CardIsGot3))
        {
            MessageTipManager.ShowTips(30007043);
            return;
        }

        // A stored mission id of 0 means none is assigned, so one is picked with
        // RandomHelper.Range between 40001 and 40021.
        int missionId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDItem_CardMissionCur);
        if (missionId == 0)
        {
            missionId = RandomHelper.Instance.Range(40001, 40021);
        }
        MissionUnit missionUnit = GameManager.gameManager.MissionManager.GetMissionUnit(missionId);
        // A mission the manager does not hold is built fresh, so path search still has a unit to
        // work with.
        if (missionUnit == null)
        {
            missionUnit = new MissionUnit(missionId);
        }
        GameManager.gameManager.MissionManager.OnMissionPathSearch(missionUnit);
        UIManager.CloseUI(582);
    }
}
