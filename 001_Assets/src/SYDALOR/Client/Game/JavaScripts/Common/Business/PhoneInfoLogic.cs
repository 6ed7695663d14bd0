/*
 * Keeps a status bar current with latency, network type, battery level, charging state and clock.
 * Awake wires the widgets, registers for ping events, runs the start-up reads and then creates a
 * repeating timer. The timer's callback, UpdateMessage, counts down the ping and network intervals
 * and asks CheckRefreshTime whether the current server minute should trigger a clock or battery
 * refresh. Battery and time readings are cached in fields so the widgets are touched only when a
 * reading changes. The IsUpdateBatteryStateNow flag on the game manager forces both battery checks
 * once.
 */
using System;
using System.Collections.Generic;
using UnityEngine; 

public class PhoneInfoLogic : ComponentBase
{
    private const int PingLimit = 200;

    /// <summary>
    /// 网络延迟环境
    /// </summary>
    public UILabel m_PingLabel;
    public UILabel m_NetLabel;
    /// <summary>
    /// Seconds left until the next network check; SetNet counts it down and resets it to 30.
    /// </summary>
    private float mNetRefreshFrequency = 30;
    public UISlider m_BatterSlider;
    private float mLatstBatteryPower;

    public UILabel m_Time;
    private string mLastTime;
    private bool mHaveChangeTime;
    /// <summary>
    /// Starts at 0, so the first SetPing call already opens the ping gate; afterwards it is reset
    /// to 1 second.
    /// </summary>
    float mPingRefreshFrequency;

    /// <summary>
    /// Starts at -1, so the first state check counts as a change unless the platform reports -1.
    /// </summary>
    int mLastBatteryStatus = -1;

    bool RefreshPing;
    bool RefreshNet;
    NetworkReachability netWorkType;

    private GameObject mBatteryStateIcon;
    public UISprite mSignalSprite;
    /// <summary>
    /// Indexed by the signal level enum value minus one, so the enum's numbering decides which
    /// sprite each level gets.
    /// </summary>
    private string[] signalLst = {"wifi_1", "wifi_2", "wifi_3", "wifi_4"};

    void Start()
    {
        SetStartNet();
        //获取手机最开始的电量，显示
        CheckBatteryPower();
        CheckBatteryState();
    }

    public override void Awake()
    {
        // The helper is created before Start runs below because the iOS battery reads there go
        // through it.
        m_Helper = new PhoneInfoLogicHelper();
        mBatteryStateIcon = transform.Find("bg/BatteryStateIcon").gameObject;
        AttributeList attribute = GetAttrList();
        List<UILabel> listLabel = attribute.m_lstLabel;
        m_PingLabel = listLabel[0];
        m_NetLabel = listLabel[1];
        m_BatterSlider = attribute.m_lstGameObj[0].GetComponent<UISlider>();
        m_Time = listLabel[2];
        mSignalSprite = attribute.m_lstSprite[0];
        // OnEnable and Start are called directly, so ping registration and the initial network and
        // battery display happen during Awake.
        OnEnable();
        Start();
        // The server time helper must exist before the timer starts, since UpdateMessage reaches
        // CheckRefreshTime, which reads it.
        m_ServerTimeHelper = new ServerTimeHelper();
        CreateAndAddTimer(0, 0.2f, -1, false, UpdateMessage);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdatePing, UpdatePing);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdatePing, UpdatePing);
    }

    public override void OnDestroy()
    {
        // Unregisters the ping handler on destroy as well.
        OnDisable();
    }

    void CheckBatteryPower()
    {
        if (BattertyPowerHaveChange())
        {
            UpdateBatterPower();
        }
    }

    void CheckBatteryState()
    {
        if (BatteryStateHaveChange())
        {
            UpdateBatteryState();
        }
    }

    private void UpdateMessage(System.Object o)
    {
        SetPing();
        SetNet();

        // The clock is checked whenever the server minute changes, and it is updated only if
        // TimeHaveChange reports a later time.
        if (CheckRefreshTime(1, 1))
        {
            if (TimeHaveChange())
            {
                UpdateTime();
            }
        }

        // When the force flag is set, short-circuiting skips the minute check. The flag is cleared
        // at the end, so it causes one forced read of power and state.
        if (GameManager.gameManager.IsUpdateBatteryStateNow || CheckRefreshTime(3, 2)) //3分钟检查一次
        {
            CheckBatteryPower();
        }

        if (GameManager.gameManager.IsUpdateBatteryStateNow || CheckRefreshTime(1, 3)) //1分钟检查一次
        {
            CheckBatteryState();
        }
        GameManager.gameManager.IsUpdateBatteryStateNow = false;
    }

    private int nLastRefreshTime = 0;
    private int nLastRefreshBatteryPower = 0;
    private int nLastRefreshBatterState = 0;
    private ServerTimeHelper m_ServerTimeHelper;

    //nTriggerTime：触发的时间点（单位：分钟） ，type：触发的类型 1：时间刷新，2：电量刷新，3：电池充电状态
    public bool CheckRefreshTime(int nTriggerTime, int type)
    {
        bool bRefreshSuccess = false;

        // The current time is turned into minutes since midnight. A trigger fires when that value
        // is a multiple of nTriggerTime and differs from the value last stored for the same type,
        // so frequent polling fires at most once per qualifying minute. For example, 14:03 gives
        // 843, a multiple of 3, so type 2 fires once and then stays false until 14:06 gives 846.
        // The stored values start at 0, so minute 0 does not fire right after start, and an
        // nTriggerTime of 0 never fires.
        int nCurTime = m_ServerTimeHelper.GetCurHour() * 60 + m_ServerTimeHelper.GetCurMinute();
        if (nTriggerTime != 0 && (nCurTime % nTriggerTime == 0))
        {
            if (type == 1 && nCurTime != nLastRefreshTime)
            {
                nLastRefreshTime = nCurTime;
                bRefreshSuccess = true;
            }

            if (type == 2 && nCurTime != nLastRefreshBatteryPower)
            {
                nLastRefreshBatteryPower = nCurTime;
                bRefreshSuccess = true;
            }

            if (type == 3 && nCurTime != nLastRefreshBatterState)
            {
                nLastRefreshBatterState = nCurTime;
                bRefreshSuccess = true;
            }
        }

        return bRefreshSuccess;
    }

    void SetPing()
    {
        // Counts down by the frame time on each call. Once the countdown drops below zero, the
        // ping display gate opens and the countdown restarts at 1 second.
        mPingRefreshFrequency -= Time.deltaTime;
        if (mPingRefreshFrequency < 0)
        {
            RefreshPing = true;
            mPingRefreshFrequency = 1f;
        }
    }

    void SetNet()
    {
        // The network label is re-read every 30 seconds of counted-down frame time.
        mNetRefreshFrequency -= Time.deltaTime;
        if (mNetRefreshFrequency < 0)
        {
            RefreshNet = true;
            mNetRefreshFrequency = 30f;
            UpdateNet();
        }
    }

    /// <summary>
    /// Applies only once SetPing has opened the gate. A ping up to 50 ms maps to Full, up to 100 ms
    /// to Good, up to 150 ms to Mid and anything higher to Low; for example, 120 ms gives Mid.
    /// </summary>
    void UpdatePing(int pingTime)
    {
        if (!RefreshPing)
            return;
        int ping = pingTime;
        m_PingLabel.text = string.Format("[ffffff]{0}ms", ping);
        SignalLevelType signalLvl;
        if (ping <= 50)
            signalLvl = SignalLevelType.Full;
        else if (ping > 50 && ping <= 100)
            signalLvl = SignalLevelType.Good;
        else if (ping > 100 && ping <= 150)
        {
            signalLvl = SignalLevelType.Mid;
        }
        else
            signalLvl = SignalLevelType.Low;
        mSignalSprite.spriteName = signalLst[(int)signalLvl - 1];

    }

    void SetStartNet()
    {
        // The gate is set first because UpdateNet returns early without it.
        RefreshNet = true;
        UpdateNet();
    }

    void UpdateNet()
    {
        if (!RefreshNet)
        {
            return;
        }

        // Nothing is rewritten while the reachability matches the cached value. Carrier data is
        // always labelled "4G".
        if (netWorkType == Application.internetReachability)
            return;

        switch (Application.internetReachability)
        {
            case NetworkReachability.NotReachable:
                netWorkType = NetworkReachability.NotReachable;
                m_NetLabel.text = "None";
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                netWorkType = NetworkReachability.ReachableViaLocalAreaNetwork;
                m_NetLabel.text = "Wifi";
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                netWorkType = NetworkReachability.ReachableViaCarrierDataNetwork;
                m_NetLabel.text = "4G";
                break;
        }
    }

    #region Battery

    PhoneInfoLogicHelper m_Helper;

    float iOSBatteryLevel
    {
        get
        {
            if (m_Helper != null)
            {
                return m_Helper.GetiOSBatteryLevel();
            }
            return 0;
        }
    }

    int iOSBatteryState
    {
        get
        {
            if (m_Helper != null)
            {
                return m_Helper.GetiOSBatteryState();
            }
            return 0;
        }
    }


    bool BatteryStateHaveChange()
    {
        if (mLastBatteryStatus != GetBatteryState())
        {
            mLastBatteryStatus = GetBatteryState();
            return true;
        }
        else
        {
            return false;
        }
    }

    bool BattertyPowerHaveChange()
    {
        // Compares whole percentages, so a change from 0.456 to 0.459 (both 45) counts as no
        // change and leaves the slider as it is.
        if ((int)(mLatstBatteryPower * 100) != (int)(GetBatteryPower() * 100))
        {
            mLatstBatteryPower = GetBatteryPower();
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 电池状态
    /// </summary>
    /// <returns></returns>
    int GetBatteryState()
    {
        // The editor always reports state 0. iOS goes through the helper, and every other platform
        // goes through the Android query.
        if (EnvUtils.IsUnity_Editor())
        {
            return 0;
        }
        if (EnvUtils.IsUNITY_IPHONE() || EnvUtils.IsUNITY_IOS())
        {
            return iOSBatteryState;
        }
        else
        {
            return GetAndroidBatteryState();
        }
    }

    /// <summary>
    /// 电量
    /// </summary>
    /// <returns></returns>
    float GetBatteryPower()
    {
        // Platform readings are percentages, divided by 100 into the 0 to 1 range the slider uses;
        // the editor reports 0.
        float batteryPower = 0;
        if (EnvUtils.IsUnity_Editor())
        {
            return batteryPower;
        }
        if (EnvUtils.IsUNITY_IPHONE() || EnvUtils.IsUNITY_IOS())
        {
            batteryPower = (float) (iOSBatteryLevel/100);
        }
        else
        {
            batteryPower = (float) (GetBatteryLevel()/100);
        }

        return batteryPower;
    }

    int GetAndroidBatteryState()
    {
        // Any exception from the native call yields 0, and off Android or in the editor the result
        // is also 0.
        try
        {
            int result = 0;
            if (EnvUtils.IsUNITY_ANDROID() && !EnvUtils.IsUnity_Editor())
            {
                result = AndroidFuction.CallUnityPlayerActivityMethod<int>("getBatteryState");
            }

            return result;
        }
        catch (Exception)
        {
        }

        return 0;
    }

    float GetBatteryLevel()
    {
        try
        {
            int result = 0;
            if (EnvUtils.IsUNITY_ANDROID() && !EnvUtils.IsUnity_Editor())
            {
                result = AndroidFuction.CallUnityPlayerActivityMethod<int>("getBatteryPercent");
            }

            return result;
        }
        catch (Exception)
        {
        }

        // A failed native call returns -1, which GetBatteryPower turns into -0.01.
        return -1;
    }


    /// <summary>
    /// 刷新电量显示
    /// </summary>
    void UpdateBatterPower()
    {
        // Shows the value cached by BattertyPowerHaveChange, so that check must run first.
        float size = mLatstBatteryPower;
        m_BatterSlider.value = size;
    }

    /// <summary>
    /// The charging icon is shown only for state 1.
    /// </summary>
    void UpdateBatteryState()
    {
        // 1：充电中
        mBatteryStateIcon.gameObject.SetActive(mLastBatteryStatus == 1);
    }

    #endregion

    #region 获取当前时间

    bool TimeHaveChange()
    {
        // CurServerTime is treated as milliseconds and converted to DateTime ticks. It is then
        // reduced to "HH:mm" and parsed back, so only hours and minutes are compared. On the first
        // call mLastTime is null, which Convert.ToDateTime turns into DateTime.MinValue, so the
        // first check reports a change.
        long ticks = ServerTimeHelper.CurServerTime*TimeSpan.TicksPerMillisecond;
        DateTime dt = new DateTime(ticks);
        string tripStartTime = dt.ToString("HH:mm");

        DateTime tripStartTimeDate = Convert.ToDateTime(tripStartTime);

        DateTime oldTripStartTimeDate = Convert.ToDateTime(mLastTime);

        if (tripStartTimeDate > oldTripStartTimeDate)
        {
            mHaveChangeTime = true;
        }
        else
        {
            mHaveChangeTime = false;
        }

        // The cached text is replaced whether or not the time moved forward.
        mLastTime = tripStartTime;

        return mHaveChangeTime;
    }

    void UpdateTime()
    {
        long ticks = ServerTimeHelper.CurServerTime*TimeSpan.TicksPerMillisecond;
        DateTime dt = new DateTime(ticks);
        // Caches the same text that is shown, for the next TimeHaveChange comparison.
        mLastTime = dt.ToString("HH:mm");
        m_Time.text = dt.ToString("HH:mm");
        mHaveChangeTime = false;
    }

    #endregion
}
