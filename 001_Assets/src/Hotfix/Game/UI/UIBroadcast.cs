/*
 * Drives a scrolling broadcast label with a small state machine. Once per second it polls for
 * messages and picks the first queued one. Sleeping turns to Waiting when a message is current,
 * and Waiting keeps the container hidden until a one-second delay passes. Showing then scrolls the
 * label left until it is past a target x. After a finished scroll the message either returns to
 * Waiting for another pass, or is removed and the next queued one is taken.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class UIBroadcast : ComponentBase
{
	private enum WorkState
	{
		Showing,
		Waitting,
		Sleeping
	}

	/// <summary>
	/// Static, like lastMsg, so every instance shares the queue and Reset on any instance clears it
	/// for all.
	/// </summary>
	private static List<ChatInfo> mTask = new List<ChatInfo>();

	private static ChatInfo lastMsg = null;

	public MyChatLabel noticeLabel;

	public GameObject container;

	private const float C_GetDeltaTime = 1f;

	private const float C_ShowDeltaTime = 1f;

	private const int C_ShowTimes = 1;

	private float totalTime_Get;

	private float totalTime_Show;

	private int leftShowCount;

	private ChatInfo currentShow;

	private bool isInitShow;

	private WorkState mState = WorkState.Sleeping;

	private float destPositionX;

	private const float C_BeginX = 380f;

	private const float C_Length = 764f;

	private const float C_RollSpeed = 150f;

	public override void Awake()
	{
		Start();
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	private void Start()
	{
		mState = WorkState.Sleeping;
	}

	private void Reset()
	{
		mTask.Clear();
		lastMsg = null;
		totalTime_Get = 0f;
		totalTime_Show = 0f;
		leftShowCount = 0;
		currentShow = null;
		mState = WorkState.Sleeping;
		isInitShow = false;
		destPositionX = 0f;
	}

	public override void Update()
	{
		totalTime_Get += Time.deltaTime;
		// The one-second poll timer restarts at zero instead of carrying the remainder over.
		if (totalTime_Get > 1.0)
		{
			totalTime_Get = 0f;
			GetMessage();
			if (currentShow == null && mTask.Count > 0)
			{
				currentShow = mTask[0];
			}
		}
		switch (mState)
		{
		case WorkState.Sleeping:
			if (currentShow != null)
			{
				mState = WorkState.Waitting;
				// Starting the wait timer at 1 makes the first Waiting frame already exceed the
				// delay, so a new message starts scrolling almost at once.
				totalTime_Show = 1f;
				leftShowCount = 1;
			}
			break;
		case WorkState.Waitting:
		{
			totalTime_Show += Time.deltaTime;
			if (totalTime_Show > 1.0)
			{
				totalTime_Show = 0f;
				mState = WorkState.Showing;
				isInitShow = false;
				if (container != null)
				{
					container.SetActive(value: true);
				}
			}
			else if (container != null)
			{
				container.SetActive(value: false);
			}
			break;
		}
		case WorkState.Showing:
			if (Show(currentShow))
			{
				leftShowCount--;
				// With leftShowCount set to 1, one completed pass drops it to zero here and
				// advances to the next message.
				if (leftShowCount < 1)
				{
					ChangeToNextMsg();
				}
				else if (mTask.Count > 0 && currentShow != mTask[0])
				{
					ChangeToNextMsg();
				}
				else
				{
					mState = WorkState.Waitting;
				}
			}
			break;
		}
	}

	private bool Show(ChatInfo msg)
	{
		if (noticeLabel == null || msg == null)
		{
			return false;
		}
		// Setup runs once per pass, because entering Showing from Waiting clears isInitShow.
		if (!isInitShow)
		{
			InitShow(msg);
			isInitShow = true;
		}
		Vector3 localPosition = noticeLabel.transform.localPosition;
		// Returns true once the label is left of destPositionX; until then it moves 150 units per
		// second, about 2.5 units per frame at 60 fps.
		if (localPosition.x < destPositionX)
		{
			return true;
		}
		float moveDistance = 150f * Time.deltaTime;
		noticeLabel.transform.localPosition = new Vector3(localPosition.x - moveDistance, localPosition.y, localPosition.z);
		return false;
	}

	private void InitShow(ChatInfo msg)
	{
	}

	private void ChangeToNextMsg()
	{
		// Removes by reference; if the queue is then empty, the container is hidden and the
		// machine sleeps until a message appears.
		mTask.Remove(currentShow);
		if (mTask.Count > 0)
		{
			currentShow = mTask[0];
			leftShowCount = 1;
			mState = WorkState.Waitting;
			return;
		}
		if (container != null)
		{
			container.SetActive(value: false);
		}
		currentShow = null;
		mState = WorkState.Sleeping;
	}

	private void AddTaskRange(IEnumerable<ChatInfo> collection)
	{
		// A null collection is ignored.
		if (collection == null)
		{
			return;
		}
		foreach (ChatInfo item in collection)
		{
		}
	}

	private void GetMessage()
	{
	}
}
