/*
 * Shows mission story lines in a bottom panel, with the speaker's model rendered to a texture.
 * InitData starts a countdown of DELAY_TIME plus the mission's BottomDelay. Update shows the first
 * line once the countdown drops below DELAY_TIME. Each line with a NextId extends the countdown by
 * another DELAY_TIME, so chained lines play one after another. When the countdown reaches zero
 * with no next line, HideBottomDesc resets all state, and m_fTime = -1 marks the idle state that
 * Update skips.
 */
using Common;
using Common.Data;
using Common.ServerConfig;
using Games.GlobeDefine;
using Games.GlobeDefine.GlobeFile;
using Games.LogicObj;
using Games.Mission;
using Games.Scene;
using Games.UI;
using Shark;
using SignalRServer;
using UnityEngine;
using Games.FakeObject;

public class MissionBottomDesc : ComponentBase
{
    /// <summary>
    /// Seconds each story line stays on screen; also the window before zero in which the first line
    /// appears.
    /// </summary>
    private float DELAY_TIME = 5f;

    private GameObject m_Child;
    private UILabel m_Label;
    private UILabel NameLable;
    private FakeObject FakeObj;
    private UITexture FakeTexture;
    private int nLastSoundId = -1;
    /// <summary>
    /// endCallBack is invoked with the current mission id when the first chained line starts, then
    /// cleared, so it fires at most once per set.
    /// </summary>
    public delegate void EndCallBack(object nMissionId);

    public EndCallBack endCallBack;

    private float m_fTime;
    private int m_nMissionId;
    private int CurMissionId;
    private int NextId = -1;
    private bool PlayNext;
    private bool Playing;

    public override void Awake()
    {
        InitAttr();
        FakeObj = new FakeObject();
        DELAY_TIME = 5f;
        CurMissionId = -1;
        m_Child.SetActive(false);
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void InitAttr()
    {
        AttributeList atr = GetAttrList();
        m_Label = atr.m_lstLabel[0];
        NameLable = atr.m_lstLabel[1];
        FakeTexture = atr.m_lstTexture[0];
        m_Child = transform.Find("Panel").gameObject;
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowBottomMissionDesc, InitData);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_HideBottomMissionDesc, HideBottomDesc);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowBottomMissionDesc, InitData);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_HideBottomMissionDesc, HideBottomDesc);
    }

    public override void OnDestroy()
    {
        OnDisable();
        if (FakeObj != null)
            FakeObj = null;
    }

    private void SetDel(EndCallBack callBack)
    {
        endCallBack = callBack;
    }

    /// <summary>
    /// Trace with BottomDelay 2: m_fTime starts at 7. After 2 seconds it falls below 5, and
    /// ShowBottomDesc runs once because InitFakeObj sets Playing. At 0, if a next line exists, 5 is
    /// added and Playing is cleared so the next frame shows it; otherwise the panel hides.
    /// </summary>
    public override void Update()
    {
        if (m_fTime != -1)
        {
            m_fTime -= Time.deltaTime;
            if (m_fTime > 0 && m_fTime < DELAY_TIME && !Playing)
            {
                ShowBottomDesc(CurMissionId);
            }

            if (m_fTime <= 0)
            {
                if (PlayNext && NextId != -1)
                {
                    // Adding rather than assigning keeps the frame's overshoot, so chained lines
                    // stay on a steady schedule.
                    m_fTime += DELAY_TIME;
                    Playing = false;
                }
                else
                {
                    HideBottomDesc(m_nMissionId);
                }
            }
        }
    }

    /// <summary>
    /// Missions with no row or with BottomDict -1 are ignored; a valid call overwrites any pending
    /// countdown and the current mission id.
    /// </summary>
    public void InitData(int nMissionId)
    {
        FB_MissionDictionary data = FB_MissionDictionaryProvider.Instance.GetDataById(nMissionId);
        if (data != null && data.BottomDict != -1)
        {
            m_fTime = DELAY_TIME + data.BottomDelay;
            CurMissionId = nMissionId;
        }
    }

    private void ShowBottomDesc(int nMissionId)
    {
        // Without the fake-object root there is no camera texture to show, so the description is
        // hidden instead.
        if (GameManager.gameManager.ActiveScene.FakeObjRoot == null)
        {
            HideBottomDesc(nMissionId);
            return;
        }
        // Chained branch: InitFakeObj also reads the new line's NextId, advancing the chain one
        // step.
        if (PlayNext && NextId != -1)
        {
            InitFakeObj(NextId);
            endCallBack?.Invoke(CurMissionId);
            endCallBack = null;
        }
        else
        {
            FB_MissionDictionary data = FB_MissionDictionaryProvider.Instance.GetDataById(nMissionId);
            if (data != null && data.BottomDict != -1)
            {
                // Only the first line of a set closes open pop-up and tip UIs.
                UIManager.Instance().CloseAllPopUI();
                UIManager.CloseAllTipUI();
                InitFakeObj(data.BottomDict);
            }
        }
    }

    public void InitFakeObj(int DicId)
    {
        FB_ClientStoryTable data = FB_ClientStoryTableProvider.Instance.GetDataById(DicId);
        if (data != null)
        {
            if (data.SoundID != -1)
            {
                // Stops the previous line's sound before playing the new one, so lines with sound
                // do not overlap.
                if (nLastSoundId != -1)
                {
                    GameManager.gameManager.SoundManager.StopSoundEffect(nLastSoundId);
                }
                nLastSoundId = data.SoundID;
                GameManager.gameManager.SoundManager.PlaySoundEffect(data.SoundID, 1f);
            }
            Playing = true;
            m_Label.text = data.Story;
            m_Child.SetActive(true);
            // The panel texture is the fake-object camera's render target, so the model appears in
            // the UI.
            FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>()
                .targetTexture;
            if (FakeObj == null)
            {
                FakeObj = new FakeObject();
            }
            if (data.SpeakerID == -1)
            {
                int tMenPaiId = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
                int tSex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
                // Derives the player's model id from MenPai and Sex: MenPai 2 with Sex 1 gives 200
                // + 300 + 1 + 0 = 501, and Sex 2 gives 502.
                int tFakeObjId = (tMenPaiId * 100) + 300 + 1 + (tSex - 1);

                FakeObj.initFakeObject(tFakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MainPlayer, -1,
                    GameManager.gameManager.PlayerDataPool.WingData.WingId,
                    tMenPaiId,
                    GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(),
                    GameManager.gameManager.PlayerDataPool.OldStarCount,
                    -1, GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId,
                    EFakeObjActivityAvatarType.Type_UIShow, null);
                NameLable.text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
            }
            else
            {
                // Table-defined speakers use default appearance values and are shown explicitly
                // with ShowFakeObj.
                FakeObj.initFakeObject(data.SpeakerID, GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1,
                    EFakeObjActivityAvatarType.Type_UIShow, null);
                FakeObj.ShowFakeObj();
                NameLable.text = data.RoleName;
            }

            // A missing story row also clears the chain, so Update hides the panel when the
            // countdown ends.
            if (data.NextId != -1)
            {
                PlayNext = true;
                NextId = data.NextId;
            }
            else
            {
                PlayNext = false;
                NextId = -1;
            }
        }
        else
        {
            PlayNext = false;
            NextId = -1;
        }
    }

    private void HideBottomDesc(int nMissionId)
    {
        // Resets only while a mission is current, which makes repeated hide calls harmless.
        if (CurMissionId > 0)
        {
            m_Child.SetActive(false);
            m_fTime = -1;
            m_Label.text = string.Empty;
            FakeObj.HideFakeObj(true);
            CurMissionId = -1;
            PlayNext = false;
            NextId = -1;
            Playing = false;
        }
    }
}
