/*
 * Fills the guild-battle ready panel. Awake binds widgets from the AttributeList by fixed index,
 * sets the title and time text, then calls OnEnable, which runs Init. Init lists up to 16 guild
 * names from GuildBattleGuidDic and hides the unused slots. It shows Tips once 16 or more guilds
 * are listed, and colors the week label by whether today's server weekday matches the configured
 * battle day. The enter button is always left disabled.
 */
using System;
using System.Collections.Generic;
using Role;
using Shark;
using UnityEngine;
using UnityEngine.UI;

class GuildBattleReadyPanelLogic : ComponentBase
{
	private GameObject Tips;
	private UIButton EnterSceneBtn;
	private UILabel Title;
	private UILabel Time;
	private UILabel WeekLabel;
	private UILabel[] GuildList = new UILabel[16];
	private UILabel OneRoundLabel;
	private UILabel TwoRoundLabel;

	private GuildBattleData GuildBattleInfo { get { return GameManager.gameManager.GuildManager.GuildBattle; } }

	public override void Awake()
	{
		InitInspector();

		//准备界面提示公会战开启
		UIManager.SetLabel(Title, StrDictionary.GetClientDictionaryString(14002));

		// SeverOpenedThreeDay fills slot and day. Only slot is read, and only when the call
		// returns true.
		int slot, day = 0;
		if (ActivityUtils.SeverOpenedThreeDay(out slot, out day)) //如果开服三天内
		{
			if (slot <= 2)  //如果开服2天内
			{
				UIManager.SetLabel(Time, StrDictionary.GetClientDictionaryString(14141)); //提示开服3天内提交时间最少
			}
			else
			{
				// This branch and the one below show the same text with the configured ready time.
				// Only slot <= 2 inside the first three days gets different text.
				UIManager.SetLabel(Time, StrDictionary.GetClientDictionaryString(14003, UITool.GetTimeString(GameManager.gameManager.ServerCfg.GuildBattleReadyTime)));
			}
		}
		else
		{
			UIManager.SetLabel(Time, StrDictionary.GetClientDictionaryString(14003, UITool.GetTimeString(GameManager.gameManager.ServerCfg.GuildBattleReadyTime)));
		}

		// Calls OnEnable so the guild list and week label are filled as soon as the widgets are
		// bound.
		OnEnable();
	}

	/// <summary>
	/// Relies on a fixed label order: indexes 0–4 are the single labels and 5–20 are the 16 guild
	/// slots. It therefore needs at least 21 labels, one game object and one button.
	/// </summary>
	void InitInspector()
	{
		AttributeList list = transform.GetComponent<AttributeList>();

		List<GameObject> objectList = list.m_lstGameObj;
		List<UILabel> labelList = list.m_lstLabel;
		List<UISprite> spriteList = list.m_lstSprite;
		List<UITexture> textureList = list.m_lstTexture;
		List<UIButton> buttomList = list.m_lstUIButton;

		Tips = objectList[0];
		EnterSceneBtn = buttomList[0];

		Title = labelList[0];
		Time = labelList[1];
		WeekLabel = labelList[2];
		OneRoundLabel = labelList[3];
		TwoRoundLabel = labelList[4];

		for (int i = 0; i < GuildList.Length; ++i)
		{
			GuildList[i] = labelList[5 + i];
		}
	}

	public override void OnEnable()
	{
		Init();
	}

	void Init()
	{
        int index = 0;
        // Shows dictionary values in enumeration order. With 10 entries, slots 0–9 are shown,
        // 10–15 are hidden and Tips stays off.
        foreach (var item in GuildBattleInfo.GuildBattleGuidDic)
        {
            if (index >= GuildList.Length)
                break;
            GuildList[index].gameObject.SetActive(true);
            UIManager.SetLabel(GuildList[index], item.Value);
            ++index;
        }
        for (int i = index; i < GuildList.Length; ++i) { //多余的隐藏
			GuildList[i].gameObject.SetActive(false);
		}

		Tips.SetActive(GuildBattleInfo.GuildBattleGuidDic.Count >= 16);

		//服务器时间转换日期时间格式
		DateTime date = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
		// Maps Sunday from 0 to 7 so weekdays run from 1 (Monday) to 7, the form compared against
		// the config below.
		int week = date.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)date.DayOfWeek;

		bool isRight = false; //判断时间星期对不对
		int slot, day = 0;
		if (ActivityUtils.SeverOpenedThreeDay(out slot, out day)) //如果开服三天内
		{
			if (slot <= 2)  //如果开服2天内
			{
				// Integer division keeps only the digits above the ten-thousands place as the
				// weekday. For example, 61930 / 10000 = 6, so today must be Saturday.
				isRight = week == GameManager.gameManager.ServerCfg.GuildBattleOneRoundTime / 10000;
				UIManager.SetLabel(WeekLabel, StrDictionary.GetClientDictionaryString(14142)); //提示开服2天内开放时间最少
			}
			else
			{
				// In this early-days case the expected day is fixed to Sunday (7) instead of
				// coming from the config.
				isRight = week == 7;
				UIManager.SetLabel(WeekLabel, StrDictionary.GetClientDictionaryString(14143));
			}
		}
		else
		{
			isRight = week == GameManager.gameManager.ServerCfg.GuildBattleOneRoundTime / 10000;
			UIManager.SetLabel(WeekLabel, StrDictionary.GetClientDictionaryString(14143));
		}
		// Uses the first color code when the weekday matches and the second when it doesn't.
		UIManager.SetLabelColor(WeekLabel, isRight ? "[5FFFB9FF]" : "[FF5D6BFF]");

		UIManager.SetLabelColor(OneRoundLabel, "[5FFFB9FF]");
		UIManager.SetLabelColor(TwoRoundLabel, "[5FFFB9FF]");

		// The button is disabled on every Init and given a fixed sprite, whatever the weekday
		// check found.
		EnterSceneBtn.isEnabled = false;
		EnterSceneBtn.GetComponent<UISprite>().spriteName = "1_public_Tab_2";
	}
}
