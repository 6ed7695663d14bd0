/*
 * A lazily created instance whose calls only log through LogEvent and report failure.
 * setHighVolLimit is the only call with an effect: it stores the value that HighVolLimit returns.
 */
using UnityEngine;

/// <summary>
/// 语音识别/录音播放SDK接口。桌面上没有这个SDK：每个调用只打日志，说"不可用"（没有录音权限，播放失败）。
/// </summary>
public class SpeechRecogConnector
{
	private static SpeechRecogConnector m_Instence;

	public static SpeechRecogConnector Instence
	{
		get
		{
			if (m_Instence == null)
			{
				m_Instence = new SpeechRecogConnector();
			}
			return m_Instence;
		}
	}

	private int m_HighVolLimit;

	public int HighVolLimit
	{
		get { return m_HighVolLimit; }
	}

	static void LogEvent(string name, params object[] args)
	{
		// Arguments are joined with commas, e.g. setHighVolLimit(80) logs "setHighVolLimit(80):
		// not available".
		Debug.Log("[SpeechRecogConnector] " + name + "(" + string.Join(", ", args) + "): not available");
	}

	public bool isRecordPermissionGranted()
	{
		LogEvent("isRecordPermissionGranted");
		return false;
	}

	public void setHighVolLimit(int nLimit)
	{
		m_HighVolLimit = nLimit;
		LogEvent("setHighVolLimit", nLimit);
	}

	public void startSpeech()
	{
		LogEvent("startSpeech");
	}

	public void stopSpeech()
	{
		LogEvent("stopSpeech");
	}

	public void cancelSpeech()
	{
		LogEvent("cancelSpeech");
	}

	public bool playPcmAudioWithData(string pcmContent)
	{
		// Logs the content length, not the content, e.g. 0 for null.
		LogEvent("playPcmAudioWithData", pcmContent == null ? 0 : pcmContent.Length);
		return false;
	}

	public bool playPcmAudioWithFilePath(string filePath)
	{
		LogEvent("playPcmAudioWithFilePath", filePath);
		return false;
	}

	public void stopPcmAudio()
	{
		LogEvent("stopPcmAudio");
	}
}
