/*
 * Collects chat entries for the client and spreads each one over several per-channel and shared
 * stores. Incoming server messages, local notices and system broadcasts are taken from an object
 * pool, filled in, and put into a per-channel cache. Separate pooled copies go to a short
 * main-view buffer and, where the channel calls for it, to shout, notice, friend or private
 * queues. The per-channel cache is moved into the per-channel display buffer only when
 * UpdateChatCache is called. Alongside this it runs a voice-message auto-play queue with one
 * playback state (guid, start time, duration) and checks send rules per channel. CleanUpChatTimer
 * must run before any send check or cooldown reset, because the send timer is created only there.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Games.Chat;
using Games.Global;
using Games.Item;
using Games.Mission;
using GameWealth;
using Shark;
using UnityEngine;

public class ChatManager
{
	/// <summary>
	/// Per-channel send cooldown timer; it stays null until CleanUpChatTimer creates it.
	/// </summary>
	private ChatTimer m_ChatLimitTime;

	/// <summary>
	/// Guid of the voice message being played or fetched; 0 means none.
	/// </summary>
	private ulong m_PlayingSoundGuid;

	/// <summary>
	/// Set while voice data has been requested from the server and not yet played.
	/// </summary>
	private bool m_IsDownSoundData;

	/// <summary>
	/// Page size for paging chat history; GetChatInfoListByStep uses the same value as a literal
	/// 20.
	/// </summary>
	public const int STEPCOUNT = 20;

	private const int MaxCacheCount = 20;

	public bool IsPlayerShout;

	public bool IsSystemShout;

	public ulong PlayingSoundGuid
	{
		get
		{
			return m_PlayingSoundGuid;
		}
	}

	public bool IsDownSoundData
	{
		get
		{
			return m_IsDownSoundData;
		}
		set
		{
			m_IsDownSoundData = value;
		}
	}

	public ChatTimer ChatLimitTime
	{
		get
		{
			return m_ChatLimitTime;
		}
	}

	/// <summary>
	/// Source of every ChatInfo this class creates. Each container gets its own instance, never one
	/// shared with another container.
	/// </summary>
	private ObjectPool<ChatInfo> m_ChatInfoPool = new ObjectPool<ChatInfo>();

	/// <summary>
	/// Per-channel display history, filled only when UpdateChatCache moves a channel's cache into
	/// it.
	/// </summary>
	private Dictionary<EChannalType, ChatContainer> m_ChatBuffer = new Dictionary<EChannalType, ChatContainer>();

	/// <summary>
	/// Per-channel store that new entries go to first; WorldShout entries are kept under World.
	/// </summary>
	private Dictionary<EChannalType, ChatContainer> m_ChatCache = new Dictionary<EChannalType, ChatContainer>();

	/// <summary>
	/// Short mixed-channel list for the main chat view, capped at 10 by CleanUp.
	/// </summary>
	private ChatContainer m_MainChatBuffer = new ChatContainer();

	private ChatContainer m_ShoutChatBuffer = new ChatContainer();

	private ChatContainer m_SystemShoutBuffer = new ChatContainer();

	private ChatContainer m_SystemNoticeBuffer = new ChatContainer();

	private ChatContainer m_SendHistoryBuffer = new ChatContainer();

	/// <summary>
	/// Items shown in chat, by guid, held in a small store that is emptied in one step when it
	/// grows too large.
	/// </summary>
	private Dictionary<ulong, ShowItem> m_dicChatShowEquip = new Dictionary<ulong, ShowItem>();

	private ChatSoundContainer m_ChatSoundContain = new ChatSoundContainer();

	/// <summary>
	/// Guids waiting for auto-play, front first; AddSoundQueue(guid) can push one to the front.
	/// </summary>
	private List<ulong> m_AutoPlaySoundList = new List<ulong>();

	/// <summary>
	/// -1 here and in m_PlaySoundDuration means nothing is playing; IsPlayingSound tests both
	/// fields.
	/// </summary>
	private float m_PlaySoundStartTime = -1f;

	private float m_PlaySoundDuration = -1f;

	public float WaitStartTime = -1f;

	/// <summary>
	/// King message lists by guid; InitKingMessage stores the given list objects as they are, and
	/// UpdateKingMessage appends to them.
	/// </summary>
	private Dictionary<long, List<SMDKingMsgUnit>> m_KingMessage = new Dictionary<long, List<SMDKingMsgUnit>>();

	public ChatManager()
	{
		// Makes a buffer and a cache for channel values 1 to 17, except 8 and 9, which gives 15 of
		// each; lookups for any other channel find no entry and return null or 0.
		for (int i = 1; i < 18; i++)
		{
			if (i != 8 && i != 9)
			{
				m_ChatBuffer.Add((EChannalType)i, new ChatContainer());
				m_ChatCache.Add((EChannalType)i, new ChatContainer());
			}
		}
		// Runs after the dictionaries are built so that the new containers also get cleaned and
		// the buffer caps are set.
		CleanUp();
	}

	/// <summary>
	/// Resets all chat state: the pool, caps on the main buffer (10) and send history (15), queues,
	/// shown items, voice state, king messages, and every per-channel buffer and cache. The send
	/// timer is left as it is.
	/// </summary>
	public void CleanUp()
	{
		m_ChatInfoPool.Init(20);
		m_MainChatBuffer.CleanUp();
		m_MainChatBuffer.SetMaxCount(10);
		m_ShoutChatBuffer.CleanUp();
		m_SystemShoutBuffer.CleanUp();
		m_SystemNoticeBuffer.CleanUp();
		m_SendHistoryBuffer.CleanUp();
		m_SendHistoryBuffer.SetMaxCount(15);
		m_dicChatShowEquip.Clear();
		m_ChatSoundContain.CleanUp();
		ClearAutoPlaySound();
		m_KingMessage.Clear();
		Dictionary<EChannalType, ChatContainer>.Enumerator enumerator = m_ChatBuffer.GetEnumerator();
		while (enumerator.MoveNext())
		{
			enumerator.Current.Value.CleanUp();
		}
		enumerator.Dispose();
		enumerator = m_ChatCache.GetEnumerator();
		while (enumerator.MoveNext())
		{
			enumerator.Current.Value.CleanUp();
		}
		enumerator.Dispose();
	}

	/// <summary>
	/// Clears only the World, WorldShout, Team, Guild and NationCountry channels, in both the
	/// display buffer and the cache; every other channel keeps its entries.
	/// </summary>
	public void CleanChat()
	{
		Dictionary<EChannalType, ChatContainer>.Enumerator enumerator = m_ChatBuffer.GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (enumerator.Current.Key != EChannalType.EChannalType_World && enumerator.Current.Key != EChannalType.EChannalType_WorldShout && enumerator.Current.Key != EChannalType.EChannalType_Team && enumerator.Current.Key != EChannalType.EChannalType_Guild && enumerator.Current.Key != EChannalType.EChannalType_NationCountry)
			{
				continue;
			}
			enumerator.Current.Value.CleanUp();
		}
		enumerator.Dispose();
		enumerator = m_ChatCache.GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (enumerator.Current.Key != EChannalType.EChannalType_World && enumerator.Current.Key != EChannalType.EChannalType_WorldShout && enumerator.Current.Key != EChannalType.EChannalType_Team && enumerator.Current.Key != EChannalType.EChannalType_Guild && enumerator.Current.Key != EChannalType.EChannalType_NationCountry)
			{
				continue;
			}
			enumerator.Current.Value.CleanUp();
		}
		enumerator.Dispose();
	}

	public void CleanChat(EChannalType channalType)
	{
		if (m_ChatBuffer.ContainsKey(channalType))
		{
			m_ChatBuffer[channalType].CleanUp();
		}
		if (m_ChatCache.ContainsKey(channalType))
		{
			m_ChatCache[channalType].CleanUp();
		}
	}

	public ChatInfo AllocChatInfo()
	{
		return m_ChatInfoPool.Alloc();
	}

	/// <summary>
	/// Pages backwards from the newest entries, 20 per step. With 45 entries, step 0 gives indices
	/// 25–44, step 1 gives 5–24, step 2 gives the remaining 0–4, and step 3 returns null.
	/// </summary>
	public List<ChatInfo> GetChatInfoListByStep(EChannalType type, int ChatStep)
	{
		ChatContainer value = null;
		if (!m_ChatBuffer.TryGetValue(type, out value))
		{
			return null;
		}
		if (value == null)
		{
			return null;
		}
		int count = value.GetCount();
		// A negative start means this page reaches past the oldest entry, so only the leftover
		// count is taken, starting at index 0.
		int startIndex = count - (ChatStep + 1) * 20;
		int stepCount = ((startIndex >= 0) ? 20 : Mathf.Max(0, count - ChatStep * 20));
		if (stepCount <= 0)
		{
			return null;
		}
		startIndex = Mathf.Max(0, startIndex);
		return value.ChatInfoList.GetRange(startIndex, stepCount);
	}

	public int GetChatInfoMaxCount(EChannalType type)
	{
		ChatContainer value = null;
		if (!m_ChatBuffer.TryGetValue(type, out value))
		{
			return 0;
		}
		if (value == null)
		{
			return 0;
		}
		return value.MaxCount;
	}

	/// <summary>
	/// Returns the live list of the cache container itself, so callers see later additions.
	/// </summary>
	public List<ChatInfo> GetChatInfoCacheLst(EChannalType type)
	{
		ChatContainer value = null;
		if (!m_ChatCache.TryGetValue(type, out value))
		{
			return null;
		}
		if (value == null)
		{
			return null;
		}
		return value.ChatInfoList;
	}

	public List<ChatInfo> GetMainChatInfoLst()
	{
		return m_MainChatBuffer.ChatInfoList;
	}

	public void ClearMainChatInfo()
	{
		m_MainChatBuffer.CleanUp();
	}

	public int GetMainChatInfoCount()
	{
		return m_MainChatBuffer.GetCount();
	}

	public void RemoveMainChatInfo(int nIndex)
	{
		m_MainChatBuffer.RemoveChatInfo(nIndex);
	}

	public int GetChatInfoCount(EChannalType type)
	{
		ChatContainer value = null;
		if (!m_ChatBuffer.TryGetValue(type, out value))
		{
			return 0;
		}
		if (value == null)
		{
			return 0;
		}
		return value.GetCount();
	}

	public int GetCacheChatInfoCount(EChannalType type)
	{
		ChatContainer value = null;
		if (!m_ChatCache.TryGetValue(type, out value))
		{
			return 0;
		}
		if (value == null)
		{
			return 0;
		}
		return value.GetCount();
	}

	/// <summary>
	/// Sends WorldShout entries to the World cache, so both show in one channel. An entry whose
	/// channel has no cache is dropped silently.
	/// </summary>
	public void AddChatInfoToCache(ChatInfo vChatInfo)
	{
		ChatContainer value = null;
		EChannalType channalType = vChatInfo.Channal;
		if (channalType == EChannalType.EChannalType_WorldShout)
		{
			m_ChatCache.TryGetValue(EChannalType.EChannalType_World, out value);
		}
		else
		{
			m_ChatCache.TryGetValue(vChatInfo.Channal, out value);
		}
		if (value != null)
		{
			value.AddChatInfo(vChatInfo);
		}
	}

	public void AddLocalChat(EChannalType vType, string contents, string name = null, List<UrlData> url = null)
	{
		// URL offsets are set against the raw contents before the entry is built from them.
		ChatTool.SetUrlStartPosition(contents, url);
		ChatInfo chatInfo = m_ChatInfoPool.Alloc();
		chatInfo.Init(vType, contents, name, url);
		AddChatInfoToCache(chatInfo);
		// A second pooled instance, so the cache and the main buffer never hold the same object.
		ChatInfo mainChatInfo = m_ChatInfoPool.Alloc();
		mainChatInfo.Init(vType, contents, name, url);
		m_MainChatBuffer.AddChatInfo(mainChatInfo);
	}

	/// <summary>
	/// Turns a server chat packet into one cached entry, routes it by channel, and may add a copy
	/// to the main view. A send by the main player also restarts that channel's cooldown.
	/// </summary>
	public void AddChatMessageToCache(GC_ChatGetMsg vMsg, bool vIsMainPlayerSend, bool isRobot = false)
	{
		// -1 stands for "no RecId", because the field is optional in the packet.
		long recId = -1L;
		if (vMsg.RecIdSpecified)
		{
			recId = vMsg.RecId;
		}
		ChatTool.SetUrlStartPosition(vMsg.Message, vMsg.url);
		EChannalType eChannalType = (EChannalType)vMsg.MsgType;
		// The shield check treats the message as system text when it has no valid sender, meaning
		// a negative id or an empty name.
		vMsg.Message = ChatTool.CheckShieldString(vMsg.Message, vMsg.url, eChannalType, vMsg.SenderId < 0 || string.IsNullOrEmpty(vMsg.SenderName));
		ChatInfo chatInfo = m_ChatInfoPool.Alloc();
		// Three ways to build the entry: voice (it has a sound guid or inline data), emotion
		// (positive emotion id), or plain text with URLs. Only voice entries go to the auto-play
		// queue.
		if (vMsg.SoundDataGuid > 0L || vMsg.SoundDataSpecified)
		{
			// Inline voice bytes are kept as Base64; when there are none, null is passed and the
			// data must be fetched later by guid.
			string serverSoundData = ((!vMsg.SoundDataSpecified) ? null : Convert.ToBase64String(vMsg.SoundData));
			// When the packet has no length, the clip is given 1 second, and that value later
			// serves as the playback duration.
			chatInfo.Init(eChannalType, vMsg.Message, vMsg.SenderId, vMsg.SenderName, vMsg.Vip, vMsg.MenPai, vMsg.Level, vIsMainPlayerSend, vMsg.SendTime, vMsg.SoundDataGuid, (!vMsg.SoundDataLengthSpecified) ? 1f : vMsg.SoundDataLength, serverSoundData, recId, vMsg.HeadPeiShiId, vMsg.ChatPeiShiId, vMsg.YuanShenLevel, vMsg.QQData);
			chatInfo.SetSexData(vMsg.Sex);
			AddSoundQueue(chatInfo);
		}
		else if (vMsg.EmotionIdSpecified && vMsg.EmotionId > 0)
		{
			chatInfo.Init(eChannalType, vMsg.Message, vMsg.SenderId, vMsg.SenderName, vMsg.Vip, vMsg.MenPai, vMsg.Level, vIsMainPlayerSend, recId, vMsg.SendTime, vMsg.WorldIdSpecified ? vMsg.WorldId : (-1), vMsg.ServerNameSpecified ? vMsg.ServerName : null, vMsg.HeadPeiShiId, vMsg.ChatPeiShiId, vMsg.EmotionId, vMsg.YuanShenLevel, vMsg.QQData);
			chatInfo.SetSexData(vMsg.Sex);
		}
		else
		{
			chatInfo.Init(eChannalType, vMsg.Message, vMsg.url, vMsg.SenderId, vMsg.SenderName, vMsg.Vip, vMsg.MenPai, vMsg.Level, vIsMainPlayerSend, false, recId, vMsg.SendTime, vMsg.WorldIdSpecified ? vMsg.WorldId : (-1), vMsg.ServerNameSpecified ? vMsg.ServerName : null, vMsg.HeadPeiShiId, vMsg.ChatPeiShiId, -1, isRobot, vMsg.YuanShenLevel, vMsg.QQData);
			chatInfo.SetSexData(vMsg.Sex);
		}
		AddChatInfoToCache(chatInfo);
		switch (eChannalType)
		{
		case EChannalType.EChannalType_Private:
			AddPrivateMessage(chatInfo);
			break;
		// A shout gets its own copy in the shout queue on top of the World-cache entry added
		// above.
		case EChannalType.EChannalType_WorldShout:
		{
			ChatInfo shoutInfo = AllocChatInfo();
			shoutInfo.Init(chatInfo, false);
			AddShoutMessage(shoutInfo);
			break;
		}
		case EChannalType.EChannalType_FriendSys:
			AddFriendSysMessage(chatInfo);
			break;
		}
		// Private and friend-system messages, and entries with empty contents, stay out of the
		// main view.
		if (eChannalType != EChannalType.EChannalType_FriendSys && eChannalType != EChannalType.EChannalType_Private && !string.IsNullOrEmpty(chatInfo.Contents))
		{
			ChatInfo mainChatInfo = m_ChatInfoPool.Alloc();
			mainChatInfo.Init(chatInfo, false);
			mainChatInfo.IsRobot = isRobot;
			m_MainChatBuffer.AddChatInfo(mainChatInfo);
		}
		if (vIsMainPlayerSend)
		{
			// Needs m_ChatLimitTime to have been created by CleanUpChatTimer.
			m_ChatLimitTime.ResetTimer(eChannalType, Time.time);
		}
	}

	/// <summary>
	/// Hands the channel's whole cache to the display buffer's container overload. It returns false
	/// when either store is missing or the cache holds nothing, which lets callers skip a refresh.
	/// </summary>
	public bool UpdateChatCache(EChannalType vType)
	{
		ChatContainer value = null;
		if (!m_ChatCache.TryGetValue(vType, out value))
		{
			return false;
		}
		if (value == null)
		{
			return false;
		}
		ChatContainer value2 = null;
		if (!m_ChatBuffer.TryGetValue(vType, out value2))
		{
			return false;
		}
		if (value2 == null)
		{
			return false;
		}
		if (value.GetCount() <= 0)
		{
			return false;
		}
		value2.AddChatInfo(value);
		return true;
	}

	private void AddFriendSysMessage(ChatInfo vChatInfo)
	{
		GameManager.gameManager.FriendManager.AddFriendSysMsg(vChatInfo);
	}

	public void AddPrivateMessage(ChatInfo vChatInfo)
	{
		GameManager.gameManager.FriendManager.AddPrivateMsg(vChatInfo);
	}

	/// <summary>
	/// Builds a personal system notice from string-dictionary templates chosen by type, with up to
	/// three boxed parameters whose runtime types must match the casts in each case. It then posts
	/// the notice to the cache and the main view. For the two country-invade types, and for any
	/// type without a case, the message stays empty and is still posted.
	/// </summary>
	public void AddPersonMessage(ESystemMessageType nType, object nParam1 = null, object nParam2 = null, object nParam3 = null)
	{
		string message = "";
		// Pooled URL list; entries are added only by the XunBao case.
		List<UrlData> urlList = MyListPool<UrlData>.Get();
		switch (nType)
		{
		case ESystemMessageType.ESystemMessageType_GetItem:
		{
			int itemId = (int)nParam1;
			int vCount = (int)nParam2;
			ItemTool.GetItemNameAndQuality(itemId, out var nName2, out var rankLv);
			string nStr = ChatTool.SetTextColor(ColorManager.ItemQualityColor[rankLv], nName2);
			FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(itemId);
			// Items whose ClassID is 17 use a different template from all other items.
			message = ((commonItem == null || commonItem.ClassID != 17) ? StrDictionary.GetClientDictionaryString(2214, vCount, nStr) : StrDictionary.GetClientDictionaryString(2244, vCount, nStr));
			break;
		}
		case ESystemMessageType.ESystemMessageType_ExpChange:
		{
			long expCount = (long)nParam1;
			int moneyAmount = (int)nParam2;
			long moneyTempID = (long)nParam3;
			string moneyName = StrDictionary.GetClientDictionaryString(1672003);
			// Picks one of four templates from whether a money amount and a money template id are
			// positive. For example, amount 0 with id 5 uses the third branch.
			if (moneyAmount <= 0 && moneyTempID <= 0)
			{
				message = StrDictionary.GetClientDictionaryString(2215, expCount, moneyName);
			}
			else if (moneyAmount > 0 && moneyTempID <= 0)
			{
				message = StrDictionary.GetClientDictionaryString(2216, expCount, moneyName, moneyAmount, moneyName);
			}
			else if (moneyAmount <= 0 && moneyTempID > 0)
			{
				message = StrDictionary.GetClientDictionaryString(2224, expCount, moneyName, moneyTempID, moneyName);
			}
			else
			{
				message = StrDictionary.GetClientDictionaryString(2225, expCount, moneyName, moneyTempID, moneyName, moneyAmount, moneyName);
			}
			break;
		}
		case ESystemMessageType.ESystemMessageType_MoneyChange:
		{
			string moneyName2 = Utils.GetMoneyName((MONEYTYPE)nParam1);
			// When the currency has no name, the method returns here and posts nothing.
			if (string.IsNullOrEmpty(moneyName2))
			{
				return;
			}
			long moneyCount = Convert.ToInt64(nParam2);
			message = StrDictionary.GetClientDictionaryString(2215, moneyCount, moneyName2);
			break;
		}
		case ESystemMessageType.ESystemMessageType_LvChange:
		{
			int lvl = (int)nParam1;
			message = StrDictionary.GetClientDictionaryString(2217, Utils.GetLvlString(lvl, bAddSpace: true));
			break;
		}
		case ESystemMessageType.ESystemMessageType_AchieveWares:
		{
			string content3 = (string)nParam1;
			message = StrDictionary.GetClientDictionaryString(2218, content3);
			break;
		}
		case ESystemMessageType.ESystemMessageType_XunBao:
		{
			int prizeType = Convert.ToInt32(nParam3);
			// DateTime ticks are 100 ns, so multiplying by 10000 reads CurServerTime as
			// milliseconds; only the time of day is formatted.
			string timeStr = new DateTime(ServerTimeHelper.CurServerTime * 10000).ToString("HH:mm:ss");
			string droppedItem = (string)nParam1;
			long num7 = (long)nParam2;
			int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_ExoticsUseTimes);
			int price = 0;
			string content4 = "";
			// The first three uses carry no price. From the fourth on, n = uses − 3 is looked up
			// in the price ranges.
			if (missionDataById <= 3)
			{
				message = StrDictionary.GetClientDictionaryString(2230, timeStr, droppedItem);
			}
			else
			{
				FB_RevivePrice revivePrice = FB_RevivePriceProvider.Instance.GetDataById(2);
				if (revivePrice != null)
				{
					for (int i = 0; i < revivePrice.PriceRangeListLength; i++)
					{
						// Takes the price on an exact match with a range start, or when n falls
						// between this start and the next one (or lies past the last). With starts
						// [1,5,10], n=7 takes index 1 and n=17 takes index 2; n below the first
						// start matches nothing, and the price stays 0.
						if (missionDataById - 3 == revivePrice.GetPriceRangeList(i))
						{
							price = revivePrice.GetPriceList(i);
							content4 = Utils.GetMoneyName((MONEYTYPE)revivePrice.GetPriceTypeList(i));
							break;
						}
						if (missionDataById - 3 > revivePrice.GetPriceRangeList(i) && (i + 1 >= revivePrice.PriceRangeListLength || missionDataById - 3 < revivePrice.GetPriceRangeList(i + 1)))
						{
							price = revivePrice.GetPriceList(i);
							content4 = Utils.GetMoneyName((MONEYTYPE)revivePrice.GetPriceTypeList(i));
							break;
						}
					}
				}
			}
			// Prize types 1 and 21 replace the currency name with their own dictionary text.
			switch (prizeType)
			{
			case 1:
				content4 = StrDictionary.GetClientDictionaryString(1672004);
				break;
			case 21:
				content4 = StrDictionary.GetClientDictionaryString(1672005);
				break;
			}
			message = StrDictionary.GetClientDictionaryString(2229, timeStr, droppedItem, price.ToString(), content4);
			// A price of 0 falls back to the price-free template, which also covers uses of 3 or
			// fewer and a missing price table.
			if (price == 0)
			{
				message = StrDictionary.GetClientDictionaryString(2230, timeStr, droppedItem);
			}
			// -1 means no link; otherwise the dropped-item name becomes a link at its first
			// position in the final message.
			if (num7 != -1)
			{
				UrlData urlData = ChatTool.CreateUrlData(droppedItem, message.IndexOf(droppedItem), EChatUrlType.EChatUrlType_Other, num7.ToString());
				urlList.Add(urlData);
			}
			break;
		}
		case ESystemMessageType.ESystemMessageType_ArenaInfo:
		{
			string arg3 = (string)nParam1;
			message = StrDictionary.GetClientDictionaryString(12101, arg3);
			break;
		}
		case ESystemMessageType.ESystemMessageType_ArenaRankChange:
		{
			int arenaRank = (int)nParam1;
			message = StrDictionary.GetClientDictionaryString(12102, arenaRank);
			break;
		}
		case ESystemMessageType.ESystemMessageType_NoShopInfo:
		{
			int nIdx = (int)nParam1;
			message = StrDictionary.GetClientDictionaryString(nIdx);
			break;
		}
		case ESystemMessageType.ESystemMessageType_AddAttr:
		{
			int strDicId = int.Parse(nParam1.ToString());
			message = StrDictionary.GetClientDictionaryString(strDicId);
			break;
		}
		case ESystemMessageType.ESystemMessageType_NewRank:
		{
			int newRank = (int)nParam1;
			message = StrDictionary.GetClientDictionaryString(11916, newRank);
			break;
		}
		case ESystemMessageType.ESystemMessageType_SummonerLvChange:
		{
			string content = nParam1.ToString();
			int summonerLevel = (int)nParam2;
			message = StrDictionary.GetClientDictionaryString(2245, summonerLevel, content);
			break;
		}
		case ESystemMessageType.ESystemMessageType_ItemGift:
		{
			int arg = (int)nParam1;
			long num10 = (long)nParam2;
			int arg5 = (int)nParam3;
			message = StrDictionary.GetClientDictionaryString(1669505, arg, num10, arg5);
			break;
		}
		case ESystemMessageType.ESystemMessageType_CityHaveTroop:
		{
			long nTempID = (long)nParam1;
			int num9 = (int)nParam2;
			int nChatkeyID = -1;
			// Only values 1 and 2 pick a template; any other value leaves the message empty.
			if (num9 == 1)
			{
				nChatkeyID = 2009;
			}
			else if (num9 == 2)
			{
				nChatkeyID = 2010;
			}
			if (nChatkeyID > 0)
			{
				message = StrDictionary.GetClientDictionaryString(nChatkeyID, nTempID);
			}
			break;
		}
		case ESystemMessageType.ESystemMessageType_CountryInvadeExp:
		case ESystemMessageType.ESystemMessageType_CountryInvadeTunShi:
			break;
		}
		ChatInfo chatInfo = m_ChatInfoPool.Alloc();
		// An empty URL list is passed as null rather than as an empty list.
		chatInfo.Init(message, isUrl: true, (urlList.Count == 0) ? null : urlList);
		AddChatInfoToCache(chatInfo);
		ChatInfo mainChatInfo = m_ChatInfoPool.Alloc();
		mainChatInfo.Init(chatInfo, false);
		m_MainChatBuffer.AddChatInfo(mainChatInfo);
		// Returned last, because Init above received this list while it was still in use.
		MyListPool<UrlData>.Recycle(urlList);
	}
	
	private string SetSystemSprite(string strSpriteName)
	{
		System.Text.StringBuilder stringBuilder = MyStrBuilder.Get();
		stringBuilder.Append("　");
		stringBuilder.Append(strSpriteName);
		stringBuilder.Append("]");
		string result = stringBuilder.ToString();
		MyStrBuilder.Recycle(stringBuilder);
		return result;
	}

	/// <summary>
	/// Not stored here; the entry goes only to listeners of the play-method chat event.
	/// </summary>
	public void AddPlayMethodSystemMessage(string DicInfo)
	{
		ChatInfo info = m_ChatInfoPool.Alloc();
		info.Init(DicInfo, false, (List<UrlData>)null);
		CEventManager.Instance.FireEvent(EEventType.Event_AddPlayMethodChat, 0, -1, info, null);
	}

	/// <summary>
	/// Uses the given text as it is, with no dictionary lookup. Like the other system messages, it
	/// goes to the notice or shout queue and also to the cache and main view.
	/// </summary>
	public void AddSystemShoutMessageByString(string DicInfo, ESystemMessageType type, string[] strParam = null, List<UrlData> strUrl = null)
	{
		string message = null;
		message = DicInfo;
		ChatTool.SetUrlStartPosition(message, strUrl);
		if (IsSystemNotice(type))
		{
			AddSystemNoticeCache(message);
		}
		else
		{
			AddSystemShoutCache(message);
		}
		ChatInfo chatInfo = m_ChatInfoPool.Alloc();
		chatInfo.Init(message, false, strUrl);
		AddChatInfoToCache(chatInfo);
		ChatInfo mainChatInfo = m_ChatInfoPool.Alloc();
		mainChatInfo.Init(chatInfo, false);
		m_MainChatBuffer.AddChatInfo(mainChatInfo);
	}
	
	/// <summary>
	/// Looks up a dictionary string by its numeric id (int.Parse throws on non-numeric text). With
	/// parameters it formats the raw template; when the id or template is missing, the message
	/// stays null.
	/// </summary>
	public void AddSystemShoutMessage(string strDic, ESystemMessageType type, string[] strParam = null, List<UrlData> strUrl = null)
	{
		string message = null;
		string content = null;
		if (strParam == null)
		{
			message = StrDictionary.GetClientDictionaryString(int.Parse(strDic));
		}
		else
		{
			FB_StrDictionary dataById = FB_StrDictionaryProvider.Instance.GetDataById(int.Parse(strDic));
			if (dataById != null)
			{
				content = dataById.StrDictionary;
				if (content != null && content.Length > 0)
				{
					try
					{
						message = string.Format(content, strParam);
						if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
						{
							LogModule.DebugLog("AddSystemShoutMessage:" + message);
						}
					}
					catch (Exception)
					{
						message = content;
						LogModule.ErrorLog("content == " + content + "    strParam Length =" + strParam.Length);
					}
				}
			}
		}

		ChatTool.SetUrlShowStrIDToString(strUrl);
		// URL offsets are first worked out against the template and parameters; when that reports
		// false, they are found in the formatted message instead.
		if (!ChatTool.SetUrlStartPosition(content, strUrl, strParam))
		{
			ChatTool.SetUrlStartPosition(message, strUrl);
		}
		if (IsSystemNotice(type))
		{
			AddSystemNoticeCache(message);
		}
		else
		{
			AddSystemShoutCache(message);
		}
		ChatInfo chatInfo = m_ChatInfoPool.Alloc();
		chatInfo.Init(message, false, strUrl);
		AddChatInfoToCache(chatInfo);
		ChatInfo mainChatInfo = m_ChatInfoPool.Alloc();
		mainChatInfo.Init(chatInfo, false);
		m_MainChatBuffer.AddChatInfo(mainChatInfo);
	}

	/// <summary>
	/// The caller's instance is not kept; both the cache and the main view get fresh pooled copies.
	/// </summary>
	public void AddMianSystemMsgByPlayMothod(ChatInfo chatInfo)
	{
		ChatInfo cachedInfo = m_ChatInfoPool.Alloc();
		cachedInfo.Init(chatInfo, false);
		AddChatInfoToCache(cachedInfo);
		ChatInfo mainChatInfo = m_ChatInfoPool.Alloc();
		mainChatInfo.Init(chatInfo, false);
		m_MainChatBuffer.AddChatInfo(mainChatInfo);
	}

	public void AddSystemShoutMessage(int nStrDicId, ESystemMessageType type, string[] strParam = null, List<UrlData> strUrl = null)
	{
		string strDic = nStrDicId.ToString();
		AddSystemShoutMessage(strDic, type, strParam, strUrl);
	}

	/// <summary>
	/// Only the two kick-off types count as notices; all other types go to the system shout queue.
	/// </summary>
	private bool IsSystemNotice(ESystemMessageType type)
	{
		if (type == ESystemMessageType.ESystemMessageType_Kickoff)
		{
			return true;
		}
		if (type == ESystemMessageType.ESystemMessageType_BeKickoff)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Entries from any other channel are ignored.
	/// </summary>
	public void AddShoutMessage(ChatInfo vChatInfo)
	{
		if (vChatInfo.Channal == EChannalType.EChannalType_WorldShout)
		{
			m_ShoutChatBuffer.Enqueue(vChatInfo);
		}
	}

	/// <summary>
	/// Returns the oldest queued shout, or null when the queue is empty.
	/// </summary>
	public ChatInfo GetShoutMessage()
	{
		ChatInfo chatInfo = m_ShoutChatBuffer.Dequeue();
		if (chatInfo != null)
		{
			return chatInfo;
		}
		return null;
	}

	public void AddSystemShoutCache(string message)
	{
		ChatInfo chatInfo = AllocChatInfo();
		chatInfo.Init(message, false, (List<UrlData>)null);
		m_SystemShoutBuffer.Enqueue(chatInfo);
	}

	public ChatInfo GetSystemShoutCache()
	{
		ChatInfo chatInfo = m_SystemShoutBuffer.Dequeue();
		if (chatInfo != null)
		{
			return chatInfo;
		}
		return null;
	}

	/// <summary>
	/// Reads the list count directly instead of dequeuing, so nothing is removed.
	/// </summary>
	public bool SystemShoutContainCache()
	{
		return m_SystemShoutBuffer.ChatInfoList.Count > 0;
	}

	public void AddSystemNoticeCache(string message)
	{
		ChatInfo chatInfo = AllocChatInfo();
		chatInfo.Init(message, false, (List<UrlData>)null);
		m_SystemNoticeBuffer.Enqueue(chatInfo);
	}

	public ChatInfo GetSystemNoticeCache()
	{
		ChatInfo chatInfo = m_SystemNoticeBuffer.Dequeue();
		if (chatInfo != null)
		{
			return chatInfo;
		}
		return null;
	}

	public void AddSendHistoryMessage(ChatInfo vChatInfo)
	{
		m_SendHistoryBuffer.AddChatInfo(vChatInfo);
	}

	public int GetSendHistoryMsgCount()
	{
		return m_SendHistoryBuffer.GetCount();
	}

	public ChatInfo GetSendHistoryCharInfo(int nIndex)
	{
		return m_SendHistoryBuffer.GetChatInfoByIndex(nIndex);
	}

	/// <summary>
	/// Empties the whole store once it holds more than 20 items, before adding the next, so it
	/// never holds more than 21. Re-adding a known guid replaces its item.
	/// </summary>
	public void AddChatShowEquip(ulong nGuid, ShowItem vEquip)
	{
		if (m_dicChatShowEquip.Count > 20)
		{
			m_dicChatShowEquip.Clear();
		}
		if (m_dicChatShowEquip.ContainsKey(nGuid))
		{
			m_dicChatShowEquip.Remove(nGuid);
		}
		m_dicChatShowEquip.Add(nGuid, vEquip);
	}

	public ShowItem GetChatShowEquip(ulong nGuid)
	{
		ShowItem value = null;
		if (!m_dicChatShowEquip.TryGetValue(nGuid, out value))
		{
			return null;
		}
		return value;
	}

	/// <summary>
	/// Records the length and channel of every voice entry, then queues it for auto-play only for
	/// World, Guild, NationCountry or Team with that channel's preference on. Own messages are not
	/// queued, nor is anything while the player is in the other world.
	/// </summary>
	public void AddSoundQueue(ChatInfo chatInfo)
	{
		if (!chatInfo.IsSoundChat)
		{
			return;
		}
		m_ChatSoundContain.AddChatSoundDataLength(chatInfo.SoundDataGuid, chatInfo.SoundDataLength, chatInfo.Channal);
		switch (chatInfo.Channal)
		{
		// Other channels, WorldShout included, get their data recorded but are never auto-played.
		default:
			return;
		case EChannalType.EChannalType_World:
			if (!PlayerPreferenceData.ChatAPSoundWorld)
			{
				return;
			}
			break;
		case EChannalType.EChannalType_Guild:
			if (!PlayerPreferenceData.ChatAPSoundGuild)
			{
				return;
			}
			break;
		case EChannalType.EChannalType_NationCountry:
			if (!PlayerPreferenceData.ChatAPSoundCurrent)
			{
				return;
			}
			break;
		case EChannalType.EChannalType_Team:
			if (!PlayerPreferenceData.ChatAPSoundTeam)
			{
				return;
			}
			break;
		case EChannalType.EChannalType_WorldShout:
			return;
		}
		if (!Utils.IsInOtherWorld())
		{
			if (!chatInfo.IsMainPlayerSend)
			{
				m_AutoPlaySoundList.Add(chatInfo.SoundDataGuid);
			}
		}
	}

	/// <summary>
	/// Moves a known clip (non-negative recorded length) to the front, so a clip the player asks
	/// for plays before older queued ones.
	/// </summary>
	public void AddSoundQueue(ulong guid)
	{
		float chatSoundDataLength = m_ChatSoundContain.GetChatSoundDataLength(guid);
		if (chatSoundDataLength >= 0f)
		{
			m_AutoPlaySoundList.Remove(guid);
			m_AutoPlaySoundList.Insert(0, guid);
		}
	}

	public void RemoveSoundListFirst()
	{
		if (m_AutoPlaySoundList.Count > 0)
		{
			m_AutoPlaySoundList.RemoveAt(0);
		}
	}

	/// <summary>
	/// 0 means the queue is empty, the same value that marks "nothing playing".
	/// </summary>
	public ulong PeekSoundQueue()
	{
		if (m_AutoPlaySoundList.Count > 0)
		{
			return m_AutoPlaySoundList[0];
		}
		return 0uL;
	}

	/// <summary>
	/// Runs backwards so RemoveAt does not skip the next item. It drops queued clips whose channel
	/// preference is now off, or whose channel is not one of the four auto-play channels. The clip
	/// that is playing is left alone.
	/// </summary>
	public void UpdateAutoPlaySoundData()
	{
		for (int i = m_AutoPlaySoundList.Count - 1; i >= 0; i--)
		{
			if (m_AutoPlaySoundList[i] != m_PlayingSoundGuid)
			{
				switch (m_ChatSoundContain.GetChatSoundDataChannal(m_AutoPlaySoundList[i]))
				{
				case EChannalType.EChannalType_World:
					if (!PlayerPreferenceData.ChatAPSoundWorld)
					{
						m_AutoPlaySoundList.RemoveAt(i);
					}
					break;
				case EChannalType.EChannalType_Guild:
					if (!PlayerPreferenceData.ChatAPSoundGuild)
					{
						m_AutoPlaySoundList.RemoveAt(i);
					}
					break;
				case EChannalType.EChannalType_NationCountry:
					if (!PlayerPreferenceData.ChatAPSoundCurrent)
					{
						m_AutoPlaySoundList.RemoveAt(i);
					}
					break;
				case EChannalType.EChannalType_Team:
					if (!PlayerPreferenceData.ChatAPSoundTeam)
					{
						m_AutoPlaySoundList.RemoveAt(i);
					}
					break;
				default:
					m_AutoPlaySoundList.RemoveAt(i);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Puts every playback field back to its idle value: -1 times, guid 0, no download pending.
	/// </summary>
	public void ClearAutoPlaySound()
	{
		m_AutoPlaySoundList.Clear();
		m_PlaySoundStartTime = -1f;
		m_PlaySoundDuration = -1f;
		m_PlayingSoundGuid = 0uL;
		m_IsDownSoundData = false;
	}

	public void AddChatSoundData(ulong nGuid, byte[] vSoundData)
	{
		m_ChatSoundContain.AddChatSoundData(nGuid, vSoundData);
	}

	public byte[] GetChatSoundData(ulong nGuid)
	{
		return m_ChatSoundContain.GetChatSoundData(nGuid);
	}

	/// <summary>
	/// Without record permission, a tip is shown and recording does not start.
	/// </summary>
	public void BeginSpeech(EChannalType channal, long lTarget = -1L)
	{
		if (!m_ChatSoundContain.IsRecordPermission())
		{
			MessageTipManager.ShowTips(2303);
		}
		else
		{
			m_ChatSoundContain.BeginSpeech(channal, lTarget);
		}
	}

	public bool EndSpeech()
	{
		return m_ChatSoundContain.EndSpeech();
	}

	public void CancleSpeech()
	{
		m_ChatSoundContain.CancleSpeech();
	}

	public float GetSpeechTime()
	{
		return m_ChatSoundContain.GetSpeechTime();
	}

	public void OnEndOfSpeech(string jsonStr)
	{
		m_ChatSoundContain.OnEndOfSpeech(jsonStr);
	}

	/// <summary>
	/// When the clip is not stored locally, it records the guid, asks the server for the data,
	/// flags the download, and returns false so the caller knows nothing is playing yet.
	/// </summary>
	public bool playPcmAudioWithData(ulong guid)
	{
		byte[] chatSoundData = GetChatSoundData(guid);
		if (chatSoundData == null)
		{
			m_PlayingSoundGuid = guid;
			CG_RequestSoundData cG_RequestSoundData = new CG_RequestSoundData();
			cG_RequestSoundData.SoundDataGuid = guid;
			NetworkSystem.Instance.SendMessage(cG_RequestSoundData);
			m_IsDownSoundData = true;
			return false;
		}
		return playPcmAudioWithData(chatSoundData, guid);
	}

	public bool playPcmAudioWithData(byte[] soundData, ulong guid)
	{
		string pcmContentStr = Convert.ToBase64String(soundData);
		return playPcmAudioWithData(pcmContentStr, guid);
	}

	/// <summary>
	/// Pauses music and sound effects before playback and resumes them when playback fails to
	/// start, so they are never left paused after a failure.
	/// </summary>
	public bool playPcmAudioWithData(string pcmContentStr, ulong guid)
	{
		m_IsDownSoundData = false;
		GameManager.gameManager.SoundManager.BGMPause();
		GameManager.gameManager.SoundManager.SoundEffectPause();
		if (SpeechRecogConnector.Instence.playPcmAudioWithData(pcmContentStr))
		{
			m_PlayingSoundGuid = guid;
			m_PlaySoundStartTime = Time.time;
			// The duration comes from the recorded clip length, which IsPlayingSound uses to
			// decide when playback has ended.
			m_PlaySoundDuration = m_ChatSoundContain.GetChatSoundDataLength(guid);
			return true;
		}
		GameManager.gameManager.SoundManager.BGMGoesOn();
		GameManager.gameManager.SoundManager.SoundEffectGosOn();
		return false;
	}

	/// <summary>
	/// Judges playback by time alone. If it started at 10 with duration 3, this is true up to time
	/// 13; called after that, it stops playback, resumes game audio and returns false.
	/// </summary>
	public bool IsPlayingSound()
	{
		if (m_PlaySoundStartTime >= 0f && m_PlaySoundDuration >= 0f)
		{
			if (m_PlaySoundStartTime + m_PlaySoundDuration >= Time.time)
			{
				return true;
			}
			stopPcmAudio();
		}
		return false;
	}

	public bool playPcmAudioWithFilePath(string filePath)
	{
		return SpeechRecogConnector.Instence.playPcmAudioWithFilePath(filePath);
	}

	/// <summary>
	/// For the current guid it only reports whether it is still playing; for any other guid it
	/// stops whatever is playing and returns false.
	/// </summary>
	public bool stopRcmAudioBySoundGuid(ulong guid)
	{
		if (guid == m_PlayingSoundGuid)
		{
			return IsPlayingSound();
		}
		stopPcmAudio();
		return false;
	}

	public void stopPcmAudio()
	{
		SpeechRecogConnector.Instence.stopPcmAudio();
		// The finished or stopped clip is taken out of the auto-play queue, so it does not play
		// again.
		m_AutoPlaySoundList.Remove(m_PlayingSoundGuid);
		m_PlaySoundStartTime = -1f;
		m_PlaySoundDuration = -1f;
		m_PlayingSoundGuid = 0uL;
		m_IsDownSoundData = false;
		GameManager.gameManager.SoundManager.BGMGoesOn();
		GameManager.gameManager.SoundManager.SoundEffectGosOn();
	}

	public List<SMDKingMsgUnit> GetKingMsgByGuid(long lGuid)
	{
		if (m_KingMessage.ContainsKey(lGuid))
		{
			return m_KingMessage[lGuid];
		}
		return null;
	}

	public Dictionary<long, List<SMDKingMsgUnit>> GetAllKingMsg()
	{
		return m_KingMessage;
	}

	/// <summary>
	/// Stores each given list object by guid, replacing any earlier list for the same guid.
	/// </summary>
	public void InitKingMessage(List<SMDKingMsgData> vList)
	{
		for (int i = 0; i < vList.Count; i++)
		{
			SMDKingMsgData sMDKingMsgData = vList[i];
			if (m_KingMessage.ContainsKey(sMDKingMsgData.Guid))
			{
				m_KingMessage[sMDKingMsgData.Guid] = sMDKingMsgData.KingMsgs;
			}
			else
			{
				m_KingMessage.Add(sMDKingMsgData.Guid, sMDKingMsgData.KingMsgs);
			}
		}
	}

	/// <summary>
	/// Appends only for guids InitKingMessage has already seen. Past 20 entries it drops the oldest
	/// one per append.
	/// </summary>
	public void UpdateKingMessage(long lKingGuid, SMDKingMsgUnit vMessage)
	{
		if (m_KingMessage.ContainsKey(lKingGuid))
		{
			List<SMDKingMsgUnit> msgList = m_KingMessage[lKingGuid];
			msgList.Add(vMessage);
			if (msgList.Count > 20)
			{
				msgList.RemoveAt(0);
			}
		}
	}

	/// <summary>
	/// Shows the tip matching a failed send result. LvLimit and TimeLimit read the channel's limit
	/// config, which GetSendResult reports only when that config exists.
	/// </summary>
	public void SendChatMessageTips(EChannalType nChannal, EChatSendResult nResult)
	{
		if (nResult == EChatSendResult.EChatSendResult_Success)
		{
			return;
		}
		FB_ChatLimit dataById = FB_ChatLimitProvider.Instance.GetDataById((int)nChannal);
		switch (nResult)
		{
		default:
			return;
		case EChatSendResult.EChatSendResult_LvLimit:
			MessageTipManager.ShowTips(2204, Utils.GetLvlString(dataById.LevelLimit, true), dataById.Name);
			return;
		case EChatSendResult.EChatSendResult_VitalityLimit:
			MessageTipManager.ShowTips(2203);
			return;
		case EChatSendResult.EChatSendResult_TimeLimit:
		{
			// Seconds left are truncated and shown plus one, so 4.7 s shows as 5; a negative value
			// means no tip.
			int leftTime = (int)m_ChatLimitTime.GetLeftTime(Time.time, nChannal);
			if (leftTime < 0)
			{
				return;
			}
			// World-channel players below the config's VIP level get a different cooldown tip.
			if (nChannal == EChannalType.EChannalType_World && GameManager.gameManager.PlayerDataPool.VipLvl < dataById.VIPLevel)
			{
				MessageTipManager.ShowTips(2232, leftTime + 1);
			}
			else
			{
				MessageTipManager.ShowTips(2205, leftTime + 1);
			}
			return;
		}
		case EChatSendResult.EChatSendResult_NoGuild:
			MessageTipManager.ShowTips(2201);
			return;
		case EChatSendResult.EChatSendResult_NoTeam:
			MessageTipManager.ShowTips(2202);
			return;
		case EChatSendResult.EChatSendResult_SilenceLimit:
			break;
		case EChatSendResult.EChatSendResult_ItemLimit:
			return;
		}
		// SilenceLimit leaves the switch and reaches this point. The remaining silence in ms is
		// turned into whole minutes with a floor of 1, so 90000 ms shows 1 and 30000 ms also shows
		// 1.
		int silenceMinutes = Mathf.Max((int)((GameManager.gameManager.PlayerDataPool.SilenceTime - ServerTimeHelper.CurServerTime) / 60000.0), 1);
		MessageTipManager.ShowTips(2228, silenceMinutes);
	}

	/// <summary>
	/// Creates the send timer on first use and afterwards resets it with the new time and VIP
	/// levels; it must run before any send check.
	/// </summary>
	public void CleanUpChatTimer(float nNowTime, int nOldVipLevel, int nNowVipLevel)
	{
		if (m_ChatLimitTime == null)
		{
			m_ChatLimitTime = new ChatTimer(nNowTime, nOldVipLevel, nNowVipLevel);
		}
		else
		{
			m_ChatLimitTime.CleanUpTimer(nNowTime, nOldVipLevel, nNowVipLevel);
		}
	}

	/// <summary>
	/// Shows the failure tip as a side effect and reduces the result to success or failure.
	/// </summary>
	public bool CanSendChatMessage(EChannalType nChannal)
	{
		EChatSendResult sendResult = GetSendResult(nChannal);
		bool result = sendResult == EChatSendResult.EChatSendResult_Success;
		SendChatMessageTips(nChannal, sendResult);
		return result;
	}

	public EChatSendResult CanSendChatMessageType(EChannalType nChannal)
	{
		EChatSendResult sendResult = GetSendResult(nChannal);
		SendChatMessageTips(nChannal, sendResult);
		return sendResult;
	}

	/// <summary>
	/// Checks a send in a fixed order. Silence always comes first; a channel with no limit config
	/// passes after that. The remaining checks form an else-if chain, so only the first one that
	/// applies is reported. The guild and team checks are reached only when the config sets neither
	/// an item limit nor a vitality limit.
	/// </summary>
	public EChatSendResult GetSendResult(EChannalType nChannal)
	{
		PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
		if (playerDataPool.SilenceTime >= ServerTimeHelper.CurServerTime)
		{
			return EChatSendResult.EChatSendResult_SilenceLimit;
		}
		EChatSendResult result = EChatSendResult.EChatSendResult_Success;
		FB_ChatLimit dataById = FB_ChatLimitProvider.Instance.GetDataById((int)nChannal);
		if (dataById == null)
		{
			return result;
		}
		if (GetChatLimitLevelFieldByConfig(dataById))
		{
			result = EChatSendResult.EChatSendResult_LvLimit;
		}
		else if (!m_ChatLimitTime.CanChatByTime(Time.time, nChannal))
		{
			result = EChatSendResult.EChatSendResult_TimeLimit;
		}
		else if (dataById.ItemLimit > 0)
		{
			if (playerDataPool.BackPack.GetItemCountByDataId(dataById.ItemLimit) < dataById.UseItemNumber)
			{
				result = EChatSendResult.EChatSendResult_ItemLimit;
			}
		}
		else if (dataById.VitalityLimit > 0)
		{
			// Fails only when the replacement item cannot cover the cost (none is set, or too few
			// are held) and vitality is also below the limit.
			if ((dataById.ReplaceItemId < 0 || playerDataPool.BackPack.GetItemCountByDataId(dataById.ReplaceItemId) < dataById.ReplaceItemCount) && playerDataPool.Money.GetMoney_Vitality() < dataById.VitalityLimit)
			{
				result = EChatSendResult.EChatSendResult_VitalityLimit;
			}
		}
		else if (nChannal == EChannalType.EChannalType_Guild)
		{
			if (playerDataPool.GuildId < 0)
			{
				result = EChatSendResult.EChatSendResult_NoGuild;
			}
		}
		else if (nChannal == EChannalType.EChannalType_Team && GameManager.gameManager.TeamManager.TeamId < 0)
		{
			result = EChatSendResult.EChatSendResult_NoTeam;
		}
		return result;
	}
	
	/// <summary>
	/// Returns true when sending is blocked by progress limits. Meeting any one configured
	/// threshold (recharge total, recharge currency or level) unblocks it, and so does a config
	/// with no thresholds. With only LevelLimit 30 set, level 25 is blocked and level 30 is not.
	/// </summary>
	private bool GetChatLimitLevelFieldByConfig(FB_ChatLimit data)
	{
		if (data == null)
		{
			return true;
		}
		if (data.RechargeRMBLimit > 0 && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_TotalRMB) >= data.RechargeRMBLimit)
		{
			return false;
		}
		if (data.RechargeYuanBaoLimit > 0 && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_RechargeCh) >= data.RechargeYuanBaoLimit)
		{
			return false;
		}
		if (data.LevelLimit > 0 && GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= data.LevelLimit)
		{
			return false;
		}
		if (data.RechargeRMBLimit <= 0 && data.RechargeYuanBaoLimit <= 0 && data.LevelLimit <= 0)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Channel 11 needs level 351 or more, the other-world feature open, and function bit 584 set;
	/// all other channels are accepted.
	/// </summary>
	public bool CanReceiveChannalMsg(int nChannal)
	{
		int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		if (nChannal == 11)
		{
			if (level < 351 || !ActivityUtils.IsOpenOtherWorldFunc())
			{
				return false;
			}
			return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 584);
		}
		return true;
	}
	
	/// <summary>
	/// Only channels 12 and 13 pass, and only while function bit 582 is set; every other channel
	/// returns false.
	/// </summary>
	public bool CanReceiveShenYuMsg(int nChannal)
	{
		int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		if ((nChannal == 13 || nChannal == 12) && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 582))
		{
			return true;
		}
		return false;
	}
}
