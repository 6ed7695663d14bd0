/*
 * Caches received voice-chat audio and its lengths by guid, and drives one recording at a time
 * through SpeechRecogConnector. BeginSpeech stores the channel, target and start time. EndSpeech
 * measures the duration, then either cancels a recording of one second or less or stops the
 * recorder. OnEndOfSpeech then reads the recognizer's JSON, decodes the base64 PCM and sends it
 * with the recognized text as CG_ChatSoundMsg_Ask. The channel, target and duration fields are the
 * state these calls share, and CleanUpSoundInfo resets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Shark;
using UnityEngine;

internal class ChatSoundContainer
{
	/// <summary>
	/// Audio bytes by message guid, emptied all at once when it grows past 20 entries.
	/// </summary>
	private Dictionary<ulong, byte[]> m_dicSoundDataCache = new Dictionary<ulong, byte[]>();

	private Dictionary<ulong, ChatSoundInfo> m_dicSoundDataLength = new Dictionary<ulong, ChatSoundInfo>();

	private EChannalType m_SoundSendChannal;

	private long m_SoundSendTarget = -1L;

	private float m_SpeechBeginTime;

	private float m_SpeechDuration;

	private bool m_IsInSpeech;

	public bool IsInSpeech => m_IsInSpeech;

	private const int MaxCacheCount = 20;

	public void CleanUp()
	{
		m_dicSoundDataCache.Clear();
		m_dicSoundDataLength.Clear();
		CleanUpSoundInfo();
	}

	public void CleanUpSoundInfo()
	{
		m_SoundSendChannal = EChannalType.Null;
		m_SoundSendTarget = -1L;
		m_SpeechBeginTime = Time.time;
		m_SpeechDuration = 0f;
	}

	public void AddChatSoundData(ulong nGuid, byte[] vSoundData)
	{
		// The whole cache is cleared, not only the oldest entry: with 21 entries cached, the next
		// add starts from an empty cache.
		if (m_dicSoundDataCache.Count > 20)
		{
			m_dicSoundDataCache.Clear();
		}
		// Removing first lets a repeated guid replace its data, where Add alone would throw on a
		// duplicate key.
		if (m_dicSoundDataCache.ContainsKey(nGuid))
		{
			m_dicSoundDataCache.Remove(nGuid);
		}
		m_dicSoundDataCache.Add(nGuid, vSoundData);
	}

	public byte[] GetChatSoundData(ulong nGuid)
	{
		if (!m_dicSoundDataCache.ContainsKey(nGuid))
		{
			return null;
		}
		return m_dicSoundDataCache[nGuid];
	}

	public void AddChatSoundDataLength(ulong nGuid, float fSoundDataLength, EChannalType type)
	{
		if (m_dicSoundDataLength.ContainsKey(nGuid))
		{
			// An existing entry is updated in place instead of being replaced.
			m_dicSoundDataLength[nGuid].ResetSoundInfo(fSoundDataLength, type);
		}
		else
		{
			m_dicSoundDataLength.Add(nGuid, new ChatSoundInfo(fSoundDataLength, type));
		}
	}

	public float GetChatSoundDataLength(ulong nGuid)
	{
		if (!m_dicSoundDataLength.TryGetValue(nGuid, out var value))
		{
			// An unknown guid gives -1.
			return -1f;
		}
		return value.SoundLength;
	}

	public EChannalType GetChatSoundDataChannal(ulong nGuid)
	{
		if (!m_dicSoundDataLength.TryGetValue(nGuid, out var value))
		{
			return EChannalType.Null;
		}
		return value.ChannalType;
	}

	public bool IsRecordPermission()
	{
		return SpeechRecogConnector.Instence.isRecordPermissionGranted();
	}

	public void BeginSpeech(EChannalType channal, long lTarget)
	{
		m_SoundSendChannal = channal;
		m_SoundSendTarget = lTarget;
		m_SpeechBeginTime = Time.time;
		m_IsInSpeech = true;
		FB_ChatLimit dataById = FB_ChatLimitProvider.Instance.GetDataById((int)channal);
		if (dataById != null)
		{
			SpeechRecogConnector.Instence.setHighVolLimit(dataById.HighVolLimit);
		}
		SpeechRecogConnector.Instence.startSpeech();
	}

	public bool EndSpeech()
	{
		m_IsInSpeech = false;
		// Example: a recording started at 10.0 s and ended at 10.8 s lasts 0.8 s, which is at most
		// 1, so it is cancelled and false is returned.
		m_SpeechDuration = Time.time - m_SpeechBeginTime;
		if (m_SpeechDuration <= 1f)
		{
			CancleSpeech();
			return false;
		}
		SpeechRecogConnector.Instence.stopSpeech();
		return true;
	}

	public void CancleSpeech()
	{
		CleanUpSoundInfo();
		SpeechRecogConnector.Instence.cancelSpeech();
	}

	public float GetSpeechTime()
	{
		return Time.time - m_SpeechBeginTime;
	}

	public void OnEndOfSpeech(string jsonStr)
	{
		// Results of recordings of one second or less are ignored; the fields are copied first
		// because CleanUpSoundInfo resets them.
		if (!(m_SpeechDuration <= 1f))
		{
			EChannalType soundSendChannal = m_SoundSendChannal;
			long soundSendTarget = m_SoundSendTarget;
			float speechDuration = m_SpeechDuration;
			CleanUpSoundInfo();
			CEventManager.Instance.FireEvent(EEventType.Event_ChatSetSpeechState);
			if (string.IsNullOrEmpty(jsonStr))
			{
				MessageTipManager.ShowTips(2211);
			}
			else
			{
				// A Null channel means no BeginSpeech set one since the last reset, so nothing is
				// sent.
				if (soundSendChannal == EChannalType.Null)
				{
					return;
				}
				JsonData jsonData = JsonMapper.ToObject(jsonStr);
				IDictionary dictionary = jsonData as IDictionary;
				if (dictionary == null)
				{
					return;
				}
				byte[] soundData = null;
				string sentenceText = null;
				if (dictionary.Contains("pcmContentStr"))
				{
					// The recognizer result carries the recorded audio as base64 PCM; without it
					// nothing is sent.
					soundData = Convert.FromBase64String((string)jsonData["pcmContentStr"]);
				}
				if (soundData == null)
				{
					return;
				}
				if (dictionary.Contains("sentenceTxt"))
				{
					sentenceText = (string)jsonData["sentenceTxt"];
				}
				CEventManager.Instance.FireEvent(EEventType.Event_AnswerGuildDinnerQuestion, sentenceText);
				CG_ChatSoundMsg_Ask cG_ChatSoundMsg_Ask = new CG_ChatSoundMsg_Ask();
				cG_ChatSoundMsg_Ask.Channal = (int)soundSendChannal;
				cG_ChatSoundMsg_Ask.Message = sentenceText;
				cG_ChatSoundMsg_Ask.Sound = soundData;
				cG_ChatSoundMsg_Ask.SoundDataLength = speechDuration;
				cG_ChatSoundMsg_Ask.TargetId = soundSendTarget;
				NetworkSystem.Instance.SendMessage(cG_ChatSoundMsg_Ask);
			}
		}
	}
}
