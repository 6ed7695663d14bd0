/*
 * Drives one day cell of the daily sign-in calendar. Init shows the day number, an optional VIP
 * label and the reward item. It then picks the cell's state, sign now (m_OK with effect),
 * retroactive sign or signed, from the mission counters for last sign-in, sign-in count and
 * monthly retroactive count. A sign click sends CG_RewardType Type 1 with nParam1 1. A retroactive
 * sign goes through a confirm box and uses nParam1 0. Both also send an SDK event. HideSignOK and
 * HideRetroactive let the caller switch a cell to signed and report whether anything changed.
 */
using UnityEngine;
using LitJson;
using Shark;
using Games.Item;

public class DailySignItem : ComponentBase
{
    UILabel m_DayLabel;
    UILabel m_VipLabel;
    UIItemCtrl m_ItemCtrl;
    GameObject m_OK;
    GameObject m_Retroactive;
    GameObject m_Sign;

    FB_SignInReward vCurTab;

    int m_BitNum;

    GameObject m_Effect;

	public override void Awake()
	{
        // Computed once per cell and passed to every ChangeItem call.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6201);
        m_DayLabel = transform.Find("ItemRoot/Label").GetComponent<UILabel>();
        m_VipLabel = transform.Find("ItemRoot/VipLabel").GetComponent<UILabel>();
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(transform.Find("ItemRoot/SquareItemBig").gameObject);

        m_OK = transform.Find("ItemRoot/OK").gameObject;
        m_Retroactive = transform.Find("ItemRoot/BuDorvera").gameObject;
        m_Effect = transform.Find("Effect").gameObject;
        m_Sign = transform.Find("ItemRoot/Sign").gameObject;

        UIEventListener.Get(m_OK.transform.Find("OnClickMask").gameObject).onClick = OnClickSign;
        UIEventListener.Get(m_Retroactive.transform.Find("OnClickMask").gameObject).onClick = OnClickRetroactive;

        // The effect is created only when the node has no children, so a reused cell does not
        // stack effects. It stays hidden until Init chooses the sign-now state.
        if (m_Effect.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_qiandao_01", m_Effect, 0, "BG_FirstEffect");
        }

        m_Effect.SetActive(false);
	}

    public override void OnRecle()
    {
        // Hides the effect so a recycled cell does not carry it into its next use.
        m_Effect.SetActive(false);
    }

    public override void OnDisable()
    {
         
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

	public void Init(int nDay, FB_SignInReward vTab)
    {
        ProfilerUtil.BeginSample(" DailySignItem.Init 1");

        // nDay arrives zero-based and becomes 1-based for the label. The state checks below use
        // nDay - 1, the original index.
        nDay++;
        vCurTab = vTab;
        m_DayLabel.text = StrDictionary.GetClientDictionaryString(1662460, nDay);
        if (vTab.VipTime <= 1 || vTab.VipLvl <= 0)
        {
            m_VipLabel.gameObject.SetActive(false);
        }
        else
        {
            m_VipLabel.gameObject.SetActive(true);
        }
        
        string str = "";
        // VipTime 2 uses string 2003020, while other values use 2003020 + VipTime, so 3 gives
        // 2003023.
        if (vTab.VipTime == 2)
        {
            str = StrDictionary.GetClientDictionaryString(2003020);
        }
        else
        {
            str = StrDictionary.GetClientDictionaryString(2003020 + vTab.VipTime);
        }

        m_VipLabel.text = StrDictionary.GetClientDictionaryString(2003251, vTab.VipLvl.ToString() + str);

        CItem data = new CItem();
        data.ItemId = vTab.ItemID;
        data.ItemCount = vTab.ItemNum;
        m_ItemCtrl.ChangeItem(data, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        int nSignTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_LastSignInDay);      // 年月日
        // nSignTime / 100 drops the last two decimal digits and is compared with the
        // CheckRefreshTime result. nSignTime % 100 is compared with the cell's zero-based index.
        int nNowTime = (int)TimeCheckHelp.CheckRefreshTime(nSignTime / 100, ERefreshType.RT_EveryDayZero);
        ProfilerUtil.EndSample();

        // When the sign-in count is a multiple of 30 and the last sign-in matches the current
        // refresh value, every cell shows as signed. For example, a count of 30 with a sign-in
        // today does this.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SignInCount) % 30 == 0 && nSignTime / 100 == nNowTime)
        {
            // 显示所有的按扭状态
            m_Effect.SetActive(false);
            m_OK.SetActive(false);
            m_Retroactive.SetActive(false);
            m_Sign.SetActive(true);
        }
        else
        {
            ProfilerUtil.BeginSample(" DailySignItem.Init 2");
            // Example with low digits 5: cells 0 to 4 show signed. Cell 5 shows sign-now when the
            // dates differ, and otherwise shows retroactive if allowed.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_LastSignInDay) % 100 > nDay - 1)
            {
                //已经签到过
                m_OK.SetActive(false);
                m_Retroactive.SetActive(false);
                m_Sign.SetActive(true);
            }
            else if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_LastSignInDay) % 100 == nDay - 1)
            {
                if (nSignTime / 100 != nNowTime)
                {
                    // 不用补签
                    m_Effect.SetActive(true);
                    m_OK.SetActive(true);
                    m_Retroactive.SetActive(false);
                    m_Sign.SetActive(false);
                }
                else
                {
                    // 隔天并且又没有签,补签
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_RetroactiveSignInTimesPerMonth) % 100 < 3)
                    {
                        // 补签有效
                        m_OK.SetActive(false);
                        m_Retroactive.SetActive(true);
                        m_Sign.SetActive(false);
                    }
                    else
                    {
                        // 已经补过签了
                        m_OK.SetActive(false);
                        m_Retroactive.SetActive(false);
                        m_Sign.SetActive(false);
                    }
                }
            }
            else if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_LastSignInDay) % 100 == nDay
                     && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_RetroactiveSignInTimesPerMonth) % 100 < 3)
            {
                // 连续签到后,所有的签到条不可签到,但可以补签,
                m_OK.SetActive(false);
                m_Retroactive.SetActive(true);
                m_Sign.SetActive(false);
            }
            else
            {
                // 不让补签并且已经签过的显示不能签
                m_OK.SetActive(false);
                m_Retroactive.SetActive(false);
                m_Sign.SetActive(false);
            }

            ProfilerUtil.EndSample();
        }
    }

    public void OnClickItem(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CItem data = new CItem();
        data.ItemId = vCurTab.ItemID;
        // Converts the cell position into the first UIRoot's local space and shifts it right and
        // up by half the widget size.
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint((go.transform.position));
        pos.x += go.GetComponent<UIWidget>().width / 2;
        pos.y += go.GetComponent<UIWidget>().height / 2;
        
    }

    public  void OnClickSign(GameObject go)
    {
        CG_RewardType peocket = new CG_RewardType();
        peocket.Type = 1;               //签到1
        // nParam1 1 marks a normal sign, and Retroactive sends 0. The SDK event is identical for
        // both.
        peocket.nParam1 = 1;
        NetworkSystem.Instance.SendMessage(peocket);

        JsonData jd = ChanConnector.GetJsonData();
        jd["event_type"] = "EventDailyCheck";
        jd["Amount"] = 1.ToString();
        SdkEvent.Dot(jd);
    }

    public void OnClickRetroactive(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Nothing is sent until the player confirms, at which point Retroactive runs as the OK
        // callback.
        MessageBoxLogic.OpenOKBox(StrDictionary.GetClientDictionaryString(8712), null, Retroactive);
    }

    void Retroactive()
    {
        CG_RewardType peocket = new CG_RewardType();
        peocket.Type = 1;               //签到1
        peocket.nParam1 = 0;
        NetworkSystem.Instance.SendMessage(peocket);

        JsonData jd = ChanConnector.GetJsonData();
        jd["event_type"] = "EventDailyCheck";
        jd["Amount"] = 1.ToString();
        SdkEvent.Dot(jd);
    }

    public bool HideSignOK()
    {
        // Returns true only if the sign-now button was showing. In that case the effect is hidden
        // too, and the cell switches to signed.
        if (m_OK.activeSelf)
        {
            m_OK.SetActive(false);
            m_Effect.SetActive(false);
            m_Sign.SetActive(true);
            return true;
        }
        return false;
    }

    public bool HideRetroactive()
    {
        if (m_Retroactive.activeSelf)
        {
            m_Retroactive.SetActive(false);
            m_Sign.SetActive(true);
            return true;
        }
        return false;
        
    }

    public void SetRetroactive(bool show)
    {
        // Toggles only the retroactive button and leaves m_Sign as it is.
        m_Retroactive.SetActive(show);
    }
}
