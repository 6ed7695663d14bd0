/*
 * Shows the brawl copy scene's stage panel. Awake loads six format strings, binds eight labels,
 * fills them once and creates an update timer. Enabling subscribes to the countdown event and
 * redraws the title and stats from BrawlCSData. When the event arrives the countdown appears, and
 * Update counts it down against server time until it hides.
 */
using System;
using Shark;
using UnityEngine;

public class BrawlCopySceneStageUILogic : ComponentBase
{
	public override void Awake()
	{
		this.m_Str1 = StrDictionary.GetClientDictionaryString(2003158, new object[0]);
		this.m_Str2 = StrDictionary.GetClientDictionaryString(2003159, new object[0]);
		this.m_Str3 = StrDictionary.GetClientDictionaryString(2003160, new object[0]);
		this.m_Str4 = StrDictionary.GetClientDictionaryString(2003161, new object[0]);
		this.m_Str5 = StrDictionary.GetClientDictionaryString(2003162, new object[0]);
		this.m_Str6 = StrDictionary.GetClientDictionaryString(2003163, new object[0]);
		this.m_CountDown = this.transform.Find("CountDown").gameObject;
		AttributeList attrList = base.GetAttrList();
		this.m_Title = attrList.m_lstLabel[0];
		this.BrawlCSTarget = attrList.m_lstLabel[1];
		this.BrawlCSPlayerKill = attrList.m_lstLabel[2];
		this.BrawlCSMonsterKill = attrList.m_lstLabel[3];
		this.BrawlCSStage = attrList.m_lstLabel[4];
		this.BrawlCSScore = attrList.m_lstLabel[5];
		this.BrawlCSExp = attrList.m_lstLabel[6];
		this.m_CountDownNumLabel = attrList.m_lstLabel[7];
		// Awake calls OnEnable itself, so the first refresh and the event registration happen
		// here.
		this.OnEnable();
		base.CreateUpdateTimer(UpdateTimerType.OneThousand);
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<long>(EEventType.Event_ShowBrawlCountDown, new Action<long>(this.ShowBrawlCountDown));
		this.UpdateCopySceneStage();
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_ShowBrawlCountDown, new Action<long>(this.ShowBrawlCountDown));
	}

	public override void Update()
	{
		if (this.m_CountDown.activeSelf)
		{
			// m_LeaveTime is read as DateTime ticks. Server time is multiplied by 10000 because
			// one millisecond is 10000 ticks.
			DateTime d = new DateTime(this.m_LeaveTime);
			DateTime d2 = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
			// The cast truncates toward zero: 5.7 s left shows 5, and -0.5 s still shows 0. The
			// countdown therefore hides only once a full second has passed.
			int leftSeconds = (int)(d - d2).TotalSeconds;
			// The label is rewritten only when the whole-second value changes. Because nTime1
			// starts at -1, any first non-negative value is drawn.
			if (this.nTime1 != leftSeconds)
			{
				this.nTime1 = leftSeconds;
				if (leftSeconds < 0)
				{
					this.m_CountDown.SetActive(false);
					return;
				}
				this.m_CountDownNumLabel.text = leftSeconds.ToString();
			}
		}
	}

	private void UpdateCopySceneStage()
	{
		// Copy scene limit row 60 supplies the title. If that row is missing, the title keeps its
		// old text.
		FB_CopySceneLimit dataById = FB_CopySceneLimitProvider.Instance.GetDataById(60);
		if (dataById != null)
		{
			this.m_Title.text = dataById.Name;
		}
		BrawlCSData brawlCSData = GameManager.gameManager.PlayerDataPool.BrawlCSData;
		this.BrawlCSTarget.text = this.m_Str1;
		this.BrawlCSPlayerKill.text = string.Format(this.m_Str2, brawlCSData.PlayerKillScore);
		this.BrawlCSMonsterKill.text = string.Format(this.m_Str3, brawlCSData.MonsterKillScore);
		this.BrawlCSStage.text = string.Format(this.m_Str4, brawlCSData.CurStage, brawlCSData.TotalStage);
		// The shown score is capped at the total, so 120 of 100 appears as 100 of 100.
		int shownScore = Mathf.Min(brawlCSData.CurScore, brawlCSData.TotalScore);
		this.BrawlCSScore.text = string.Format(this.m_Str5, shownScore, brawlCSData.TotalScore);
		this.BrawlCSExp.text = string.Format(this.m_Str6, Utils.GetExpString(brawlCSData.Exp));
	}

	public void ShowBrawlCountDown(long leaveTime)
	{
		this.m_CountDown.SetActive(true);
		this.m_LeaveTime = leaveTime;
	}

	public UILabel m_Title;

	public UILabel BrawlCSTarget;

	public UILabel BrawlCSPlayerKill;

	public UILabel BrawlCSMonsterKill;

	public UILabel BrawlCSStage;

	public UILabel BrawlCSScore;

	public UILabel BrawlCSExp;

	private GameObject m_CountDown;

	public UILabel m_CountDownNumLabel;

	private long m_LeaveTime;

	private int nTime1 = -1;

	private string m_Str1;

	private string m_Str2;

	private string m_Str3;

	private string m_Str4;

	private string m_Str5;

	private string m_Str6;
}
