/*
 * Shows the prison scene's name and description and, while the player's PK value is nonzero, hides
 * the exit button and shows a countdown to LastReducePkValueTime; once PK value is zero the exit
 * button appears instead. Awake binds the nodes and the exit button handler, calls OnEnable to
 * fill the name, and creates the update timer. Clicking exit plays a sound and requests a move to
 * scene id 10.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 监狱界面逻辑
/// </summary>
public class PrisonSceneStageLogic : ComponentBase
{
    /// <summary> 离开按钮对象节点</summary>
	private GameObject m_ExitBtn;
    /// <summary>倒计时面板</summary>
    private GameObject m_CoutDownPanel;
    /// <summary>倒计时节点 </summary>
	private GameObject m_CountDown;
    /// <summary> 倒计时文本</summary>
	private UILabel m_CountDownLabel;
    /// <summary>监狱场景名称</summary>
    private UILabel m_PrisonName;
    /// <summary> 描述信息</summary>
	private UILabel m_DicInfo;

	/// <summary>
	/// 初始化属性 创建刷新定时器
	/// </summary>
    public override void Awake()
	{
        // The exit button object, countdown panel and countdown root are found by fixed child
        // paths under "Sprite".
        m_ExitBtn = transform.Find("Sprite/Sprite").gameObject;
        m_CoutDownPanel = transform.Find("Sprite/Label").gameObject;
        m_CountDown = transform.Find("Sprite").gameObject;
        AttributeList attrList = GetAttrList();
        List<UILabel> lstLabel = attrList.m_lstLabel;
        // Label order in the attribute list is fixed: countdown, prison name, description.
        m_CountDownLabel = lstLabel[0];
        m_PrisonName = lstLabel[1];
        m_DicInfo = lstLabel[2];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(ExitBtnOnClick));
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        InitName();
    }

    public void OnShow()
    {
        // Guarded by IsInited because InitName dereferences the labels that Awake assigns.
        if (IsInited)
        {
            InitName();
        }
    }

    public void InitName()
    {
        int nSceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        FB_SceneClass pData = FB_SceneClassProvider.Instance.GetDataById(nSceneId);
        if (pData != null)
        {
            m_PrisonName.text = pData.Name;
        }

        m_DicInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(1410003);
    }

    /// <summary>
    /// 离开按钮点击
    /// </summary>
	public void ExitBtnOnClick()
	{
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        CG_WorldTrans transmit = new CG_WorldTrans();
        // The exit always transfers to scene id 10, whatever the current prison scene is.
        transmit.SceneId = 10;
        Singleton<ObjManager>.Instance.MainPlayer.ChangeScene(transmit);
	}

    int nTime1 = -1;
    public override void Update()
    {
        PlayerData pData = GameManager.gameManager.PlayerDataPool;
        int nPkValue = pData.PkValue;
        long lLastReduceTime = pData.LastReducePkValueTime;
        if (nPkValue == 0)
        {
            m_ExitBtn.SetActive(true);
            m_CountDownLabel.gameObject.SetActive(false);
            m_CoutDownPanel.gameObject.SetActive(false);
            return;
        }
        // LastReducePkValueTime is treated as DateTime ticks, while server time in milliseconds is
        // scaled by TicksPerMillisecond (10,000), so both values are compared on the same tick
        // scale.
        DateTime createTime = new DateTime(lLastReduceTime);
        DateTime systemTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (createTime > systemTime)
        {
            TimeSpan left = createTime - systemTime;
            // The cache compares only the seconds component. For example, 1 h 2 m 5 s left renders
            // as 1, 2 and 5 with the unit strings, and days are never shown. Once the target time
            // has passed, the label keeps its last text but stays visible.
            if (nTime1 != left.Seconds)
            {
                nTime1 = left.Seconds;
                // The pooled builder is recycled right after ToString, so it must not be used
                // after that.
                var builder = MyStrBuilder.Get();
                builder.Append(left.Hours).Append(Utils.Hour)
                    .Append(left.Minutes).Append(Utils.Minute)
                    .Append(left.Seconds).Append(Utils.Second);
                var str = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_CountDownLabel.text = str;
            }
        }
        m_ExitBtn.SetActive(false);
        m_CoutDownPanel.gameObject.SetActive(true);
        m_CountDownLabel.gameObject.SetActive(true);
    }
}
