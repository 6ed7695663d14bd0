using System.Collections.Generic;
using Shark;

/// <summary>
/// The fortune (xing yun / qi yuan) system of the main player: the daily guide event drawn (zhan bu) and whether it is
/// accepted, the extra draws, the blessing event, the luck value and the fortune missions.
/// Filled by the GC_XingYun* handlers, read by the fortune panels and the qi yuan red point.
/// </summary>
public class XingYunData
{
	/// <summary>A draw costs this many bound yuan bao (the draw panel shows the same price).</summary>
	public const int ExtraCostBindYuanBao = 20;
	/// <summary>SMDXingYunMissionData.IsFinishState of a mission done whose reward can be taken (QiYuanMissionItem's get button).</summary>
	public const int MissionStateFinished = 1;
	/// <summary>SMDXingYunMissionData.IsFinishState of a mission whose reward was taken (QiYuanMissionItem's done mark).</summary>
	public const int MissionStateRewarded = 2;

	/// <summary>The guide event of the day (its FB_XingYunGuideEvent id).</summary>
	public int CurGuildId { get; private set; } = -1;
	public bool IsGuildAccept { get; set; }
	public bool GuideEventFinished { get; private set; }
	public int DailyFortune { get; private set; }
	public int TotalFortune { get; private set; }
	/// <summary>The luck value.</summary>
	public int CurExp { get; private set; }
	/// <summary>How many extra draws were made today.</summary>
	public int ExtraCount { get; private set; }
	/// <summary>The draw animation of the panel runs.</summary>
	public bool IsPlaying { get; set; }
	/// <summary>A draw was asked since the panel opened.</summary>
	public bool HasZhanbu { get; set; }

	public SMDXingYunBlessEventData BlessEventData { get; private set; } = new SMDXingYunBlessEventData();
	/// <summary>The event the last draw gave.</summary>
	public SMDExtractXingYunGuideEventData ExtraEventData { get; private set; } = new SMDExtractXingYunGuideEventData();
	/// <summary>The events drawn and not accepted yet.</summary>
	public List<SMDExtractXingYunGuideEventData> ExtraListData { get; } = new List<SMDExtractXingYunGuideEventData>();
	public List<SMDXingYunMissionData> MissionListData { get; } = new List<SMDXingYunMissionData>();

	public int XingYunBlessEventId
	{
		get { return BlessEventData != null ? BlessEventData.XingYunBlessEventId : -1; }
	}

	public void InitXingYunData(SMDXingYunUserData data)
	{
		if (data == null)
		{
			return;
		}
		MissionListData.Clear();
		MissionListData.AddRange(data.XingYunMissionList);
		if (data.XingYunGuideEventData != null)
		{
			CurGuildId = data.XingYunGuideEventData.XingYunGuideEventId;
			GuideEventFinished = data.XingYunGuideEventData.XingYunGuideEventState;
		}
		if (data.XingYunBlessEventData != null)
		{
			BlessEventData = data.XingYunBlessEventData;
		}
		CurExp = data.XingYunCurLuckyValue;
		ExtraListData.Clear();
		ExtraListData.AddRange(data.ExtraGuideEventData);
		if (ExtraListData.Count > 0)
		{
			ExtraEventData = ExtraListData[ExtraListData.Count - 1];
		}
		DailyFortune = data.XingYunDailyFortune;
		TotalFortune = data.XingYunTotalFortune;
		ExtraCount = data.XingYunExtraCount;
		IsGuildAccept = data.IsGuideEventAccept;
	}

	/// <summary>The count of extra draws made (from the user data or a draw answer).</summary>
	public void GetExtraCount(int count)
	{
		ExtraCount = count;
	}

	public void GetCurLuckyValue(int value)
	{
		CurExp = value;
	}

	/// <summary>A draw gave an event: it is the one shown and the one a next draw would replace.</summary>
	public void SetExtraData(SMDExtractXingYunGuideEventData data)
	{
		if (data == null)
		{
			return;
		}
		ExtraEventData = data;
		ExtraListData.Clear();
		ExtraListData.Add(data);
		IsPlaying = false;
	}

	public void SetBuffEvent(SMDXingYunBlessEventData data)
	{
		if (data != null)
		{
			BlessEventData = data;
		}
	}

	/// <summary>Whether the blessing's reward was taken.</summary>
	public void BGetBlessEventReward(bool got)
	{
		BlessEventData.XingYunBlessEventState = got;
	}

	/// <summary>The drawn event was accepted: it becomes the event of the day.</summary>
	public void AcceptGuildEvent(int dailyFortune, int totalFortune, int guideEventId)
	{
		DailyFortune = dailyFortune;
		TotalFortune = totalFortune;
		CurGuildId = guideEventId;
		ExtraListData.Clear();
	}

	public void GetGuideEventFinishState(int totalFortune, bool finished, int dailyFortune)
	{
		TotalFortune = totalFortune;
		GuideEventFinished = finished;
		DailyFortune = dailyFortune;
	}

	public void AddFortuneByItem(int fortune)
	{
		DailyFortune = fortune;
	}

	public void UpdateMissionList(List<SMDXingYunMissionData> list)
	{
		MissionListData.Clear();
		if (list != null)
		{
			MissionListData.AddRange(list);
		}
	}

	/// <summary>The reward of a mission was taken: the mission stays in the list, marked done.</summary>
	public void GetMissionReward(int missionId)
	{
		for (int i = 0; i < MissionListData.Count; i++)
		{
			if (MissionListData[i].XingYunMissionId == missionId)
			{
				MissionListData[i].IsFinishState = MissionStateRewarded;
			}
		}
	}

	public bool HasFinishMission()
	{
		for (int i = 0; i < MissionListData.Count; i++)
		{
			if (MissionListData[i].IsFinishState == MissionStateFinished)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>A drawn event waits to be accepted.</summary>
	public bool HasEvent()
	{
		return ExtraListData.Count > 0 && ExtraListData[0].ExtraEventId > 0;
	}

	/// <summary>
	/// The cost row of the next draw of the day (XingYunExtractBase, by draw number ExtraCount + 1); past the last row,
	/// the last row goes on. Null while the table is empty.
	/// </summary>
	public Tab_XingYunExtractBase GetExtractBaseData()
	{
		int next = ExtraCount + 1;
		Tab_XingYunExtractBase row = DataInstance<Tab_XingYunExtractBase>.Instance.GetDataById(next);
		if (row != null)
		{
			return row;
		}
		List<Tab_XingYunExtractBase> list = DataInstance<Tab_XingYunExtractBase>.Instance.ListData;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].Id < next && (row == null || list[i].Id > row.Id))
			{
				row = list[i];
			}
		}
		return row;
	}

	public bool IsFirstExtra()
	{
		return ExtraCount == 0;
	}

	/// <summary>The blessing gives an item (FB_XingYunBlessing.BlessType 2).</summary>
	public bool BlessTypeIsItem()
	{
		FB_XingYunBlessing bless = FB_XingYunBlessingProvider.Instance.GetDataById(XingYunBlessEventId);
		return bless != null && bless.BlessType == 2;
	}

	public bool HasEnoughBangYuan()
	{
		return GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao() >= ExtraCostBindYuanBao;
	}

	/// <summary>Bound yuan bao pay first; yuan bao stand in for them, as many as the draw panel shows for the next draw.</summary>
	public bool HasEnoughMoney()
	{
		return HasEnoughBangYuan() || GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= ExtraCostYuanBao();
	}

	/// <summary>The next draw's price in yuan bao: its XingYunExtractBase row's CostMoneyCount on the draw the row names (ExtraCostTimes), else the bound price.</summary>
	int ExtraCostYuanBao()
	{
		Tab_XingYunExtractBase row = GetExtractBaseData();
		return row != null && row.ExtraCostTimes == ExtraCount + 1 ? row.CostMoneyCount : ExtraCostBindYuanBao;
	}
}
