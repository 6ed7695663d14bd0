/*
 * Drives the special fitting panel. While it is enabled, it sets the special-fit flags on the
 * honor data, the main player and the camera, hides the NPC bubble root, and listens for the show
 * event. Disabling reverses each of these, closes the fitting camera and starts path search on a
 * main mission. OnShowUI fires the show event with a description id and a duration. Init shows the
 * text and arms m_EndTime, and Update closes the panel once that time has passed.
 */
using Shark;
using UnityEngine;
public class SpecialFittingUILogic : ComponentBase
{
    private UILabel Desc;
    private UIButton CloseBtn;
    private UISprite Bg;

    private float m_EndTime;

    public override void Awake()
    {
        InitAttr();
        float scale = 1.0f;
        // The aspect ratio is capped at 840/360 ≈ 2.333 and divided by 16:9, and Bg only widens
        // when the result exceeds 1. For 2400x1080 this gives 2.222 / 1.778 = 1.25, so a width of
        // 1000 becomes 1250; 1920x1080 and narrower screens leave the width unchanged.
        float screenNow = Mathf.Min((float)Screen.width / Screen.height, 840 / 360.0f);
        float screenStd = 1.7777778f;
        scale = screenNow / screenStd;
        if (scale > 1.0f) Bg.width = (int)(Bg.width * scale);
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    private void InitAttr()
    {
        AttributeList AttrList = GetAttrList();
        Desc = AttrList.m_lstLabel[0];
        CloseBtn = AttrList.m_lstUIButton[0];
        Bg = AttrList.m_lstSprite[0];
    }

    public override void OnEnable()
    {
        GameManager.gameManager.PlayerDataPool.HonorData.IsSkipThisAchievement = true;
        Singleton<ObjManager>.Instance.MainPlayer.IsSpecialFit = true; ;
        CameraLogic.Instance.IsSpecialFit = true;

        CEventManager.Instance.FireEvent(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, false);
        CEventManager.Instance.RegisterEvent<int, float>(EEventType.Event_ShowSpecialFittingPanel, Init);

    }


    public override void OnDisable()
    {
        GameManager.gameManager.PlayerDataPool.HonorData.IsSkipThisAchievement = false;
        Singleton<ObjManager>.Instance.MainPlayer.IsSpecialFit = false; ;
        CameraLogic.Instance.IsSpecialFit = false;

        CEventManager.Instance.FireEvent(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, true);
        // Unregisters the same Init delegate that OnEnable registered, so a hidden panel ignores
        // show events.
        CEventManager.Instance.UnRegisterEvent<int, float>(EEventType.Event_ShowSpecialFittingPanel, Init);
        HideFittingCameraEffect();

    }

    private void HideFittingCameraEffect()
    {
        Singleton<FittingManager>.Instance.CloseFittingCamera();
        //寻路
        var enumor = GameManager.gameManager.MissionManager.Missions.MissionDict.GetEnumerator();
        // Missions with no table row are skipped. Only the first main mission that is not
        // level-limited, in the dictionary's enumeration order, gets a path search, because break
        // stops the loop there.
        while (enumor.MoveNext())
        {
            var db = FB_MissionBaseProvider.Instance.GetDataById(enumor.Current.Value.MissionId);
            if (null != db && db.MissionType == (int)MissionType.MISSION_MAIN)
            {
                if (!GameManager.gameManager.MissionManager.IsLevelLimitMainMission(enumor.Current.Value))
                {
                    GameManager.gameManager.MissionManager.OnMissionPathSearch(enumor.Current.Value);
                    break;
                }
            }
        }
        enumor.Dispose();
    }

    private void Init(int nDescId, float fTime)
    {
        UIManager.SetLabel(Desc, StrDictionary.GetClientDictionaryString(nDescId));
        // m_EndTime is absolute game time in seconds, so Init(id, 5) at Time.time 10 arms the
        // close for 15.
        m_EndTime = Time.time + fTime;
    }

    public override void Update()
    {
        // A value of 0 or below means no deadline is armed, so the panel stays open until Init has
        // run.
        if (m_EndTime > 0f && m_EndTime < Time.time)
        {
            OnCloseBtnClick();
        }
    }

    public void OnCloseBtnClick()
    {
        // Disarming first stops Update from closing the panel again on later ticks.
        m_EndTime = -1f;
        UIManager.CloseUI((int)EUIPrefabID.PanelSpecialFitting);
    }

    public void OnSkipBtnClick()
    {
        CloseBtn.gameObject.SetActive(true);
    }

    public static void OnShowUI(bool bSucc, object[] param)
    {
        if (!bSucc)
            return;
        // The casts unbox, so param[0] must be a boxed int and param[1] a boxed float; a boxed
        // double or long throws InvalidCastException.
        CEventManager.Instance.FireEvent(EEventType.Event_ShowSpecialFittingPanel, (int)param[0], (float)param[1]);
    }
}
