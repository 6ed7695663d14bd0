using System.Collections.Generic;
using Shark;

/// <summary>
/// One chat line as the chat windows show it: filled by ChatManager from GC_ChatGetMsg (player, sound and emotion
/// messages), by the chat input panels for what the main player sends, and by the system messages (text and links only).
/// A copy made with Init(other, true) stands as the time separator line before the message it copies.
/// </summary>
public class ChatInfo
{
	public EChannalType Channal { get; set; }
	public string Contents { get; set; }
	public List<UrlData> UrlData { get; set; }
	public long Guid { get; set; } = -1;
	public string Name { get; set; }
	public int Vip { get; set; }
	public int MenPai { get; set; }
	public int Level { get; set; }
	public int Sex { get; set; }
	public bool IsMainPlayerSend { get; set; }
	public bool AutoSend { get; set; }
	public long RecGuid { get; set; } = -1;
	public long SendTime { get; set; }
	public int WorldId { get; set; } = -1;
	public string ServerName { get; set; }
	public int HeadPeiShiId { get; set; } = -1;
	public int ChatPeiShiId { get; set; } = -1;
	public int EmotionId { get; set; } = -1;
	public bool IsRobot { get; set; }
	public int HuaShenLevel { get; set; }
	public SMDQQGameData QQDataWanKaInfo { get; set; }
	public ulong SoundDataGuid { get; set; }
	public float SoundDataLength { get; set; } = 1f;
	public string SoundData { get; set; }
	public bool IsUrl { get; set; }
	/// <summary>The line is the time separator shown before a message.</summary>
	public bool IsDataTime { get; set; }

	/// <summary>A message from another server (cross-server chat) carries its world id and server name.</summary>
	public bool IsKuaFu
	{
		get { return WorldId >= 0 && !string.IsNullOrEmpty(ServerName); }
	}

	public bool IsSoundChat
	{
		get { return SoundDataGuid > 0 || !string.IsNullOrEmpty(SoundData); }
	}

	/// <summary>A player message, text with links (what the main player sends, or what the server hands on).</summary>
	public void Init(EChannalType type, string contents, List<UrlData> urlData, long guid, string name, int vip, int menPai, int level,
		bool isMainPlayerSend, bool autoSend = false, long recGuid = -1, long sendTime = -1, int worldId = -1, string serverName = null,
		int headPeiShiId = -1, int chatPeiShiId = -1, int emotionId = -1, bool isRobot = false, int huaShenLevel = -1, SMDQQGameData wanKaInfo = null)
	{
		CleanUp();
		SetPlayer(type, contents, guid, name, vip, menPai, level, isMainPlayerSend, sendTime, headPeiShiId, chatPeiShiId, huaShenLevel, wanKaInfo);
		UrlData = urlData;
		AutoSend = autoSend;
		RecGuid = recGuid;
		WorldId = worldId;
		ServerName = serverName;
		EmotionId = emotionId;
		IsRobot = isRobot;
	}

	/// <summary>A sound message: the sound is known by its guid, or its data came with the message (base64).</summary>
	public void Init(EChannalType type, string contents, long guid, string name, int vip, int menPai, int level, bool isMainPlayerSend,
		long sendTime, ulong soundDataGuid, float soundDataLength, string soundData, long recGuid, int headPeiShiId, int chatPeiShiId,
		int huaShenLevel, SMDQQGameData wanKaInfo)
	{
		CleanUp();
		SetPlayer(type, contents, guid, name, vip, menPai, level, isMainPlayerSend, sendTime, headPeiShiId, chatPeiShiId, huaShenLevel, wanKaInfo);
		SoundDataGuid = soundDataGuid;
		SoundDataLength = soundDataLength;
		SoundData = soundData;
		RecGuid = recGuid;
	}

	/// <summary>A big emotion sent by a player.</summary>
	public void Init(EChannalType type, string contents, long guid, string name, int vip, int menPai, int level, bool isMainPlayerSend,
		long recGuid, long sendTime, int worldId, string serverName, int headPeiShiId, int chatPeiShiId, int emotionId,
		int huaShenLevel, SMDQQGameData wanKaInfo)
	{
		CleanUp();
		SetPlayer(type, contents, guid, name, vip, menPai, level, isMainPlayerSend, sendTime, headPeiShiId, chatPeiShiId, huaShenLevel, wanKaInfo);
		RecGuid = recGuid;
		WorldId = worldId;
		ServerName = serverName;
		EmotionId = emotionId;
	}

	/// <summary>A local line of a channel (no sender guid), with an optional name.</summary>
	public void Init(EChannalType type, string contents, string name = null, List<UrlData> urlData = null)
	{
		CleanUp();
		Channal = type;
		Contents = contents;
		Name = name;
		UrlData = urlData;
		SendTime = ServerTimeHelper.CurServerTime;
	}

	/// <summary>A system message.</summary>
	public void Init(string contents, bool isUrl, List<UrlData> urlData)
	{
		CleanUp();
		Channal = EChannalType.EChannalTypeSystem;
		Contents = contents;
		IsUrl = isUrl;
		UrlData = urlData;
		SendTime = ServerTimeHelper.CurServerTime;
	}

	/// <summary>A copy of another line; with isDataTime the copy is the time separator shown before it.</summary>
	public void Init(ChatInfo other, bool isDataTime = false)
	{
		CleanUp();
		if (other == null)
		{
			return;
		}
		Channal = other.Channal;
		Contents = other.Contents;
		UrlData = other.UrlData;
		Guid = other.Guid;
		Name = other.Name;
		Vip = other.Vip;
		MenPai = other.MenPai;
		Level = other.Level;
		Sex = other.Sex;
		IsMainPlayerSend = other.IsMainPlayerSend;
		AutoSend = other.AutoSend;
		RecGuid = other.RecGuid;
		SendTime = other.SendTime;
		WorldId = other.WorldId;
		ServerName = other.ServerName;
		HeadPeiShiId = other.HeadPeiShiId;
		ChatPeiShiId = other.ChatPeiShiId;
		EmotionId = other.EmotionId;
		IsRobot = other.IsRobot;
		HuaShenLevel = other.HuaShenLevel;
		QQDataWanKaInfo = other.QQDataWanKaInfo;
		SoundDataGuid = other.SoundDataGuid;
		SoundDataLength = other.SoundDataLength;
		SoundData = other.SoundData;
		IsUrl = other.IsUrl;
		IsDataTime = isDataTime;
	}

	public void SetSexData(int sex)
	{
		Sex = sex;
	}

	private void SetPlayer(EChannalType type, string contents, long guid, string name, int vip, int menPai, int level, bool isMainPlayerSend,
		long sendTime, int headPeiShiId, int chatPeiShiId, int huaShenLevel, SMDQQGameData wanKaInfo)
	{
		Channal = type;
		Contents = contents;
		Guid = guid;
		Name = name;
		Vip = vip;
		MenPai = menPai;
		Level = level;
		IsMainPlayerSend = isMainPlayerSend;
		SendTime = sendTime > 0 ? sendTime : ServerTimeHelper.CurServerTime;
		HeadPeiShiId = headPeiShiId;
		ChatPeiShiId = chatPeiShiId;
		HuaShenLevel = huaShenLevel;
		QQDataWanKaInfo = wanKaInfo;
	}

	/// <summary>The line is done with (shown and dropped): its content goes, so a pooled object comes back clean.</summary>
	public void Recycle()
	{
		CleanUp();
	}

	public void CleanUp()
	{
		Channal = default(EChannalType);
		Contents = null;
		UrlData = null;
		Guid = -1;
		Name = null;
		Vip = 0;
		MenPai = 0;
		Level = 0;
		Sex = 0;
		IsMainPlayerSend = false;
		AutoSend = false;
		RecGuid = -1;
		SendTime = 0;
		WorldId = -1;
		ServerName = null;
		HeadPeiShiId = -1;
		ChatPeiShiId = -1;
		EmotionId = -1;
		IsRobot = false;
		HuaShenLevel = 0;
		QQDataWanKaInfo = null;
		SoundDataGuid = 0;
		SoundDataLength = 1f;
		SoundData = null;
		IsUrl = false;
		IsDataTime = false;
	}
}
