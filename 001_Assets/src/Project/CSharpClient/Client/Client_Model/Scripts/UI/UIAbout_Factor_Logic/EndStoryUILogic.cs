/*
 * Shows a timed chapter-end screen. An Event_InitEndStoryUI event fills the title and content
 * labels and starts loading a background texture chosen by the player's current mission section. A
 * per-frame timer then adds up elapsed time and closes the screen once m_DisplayTime is passed.
 * Closing hands the selected NPC and mission ID to MissionAceepetDel, which may open the next
 * mission's pre-story. Destroying the component unregisters the event and brings the UI roots
 * back.
 */
using Games.LogicObj;
using Shark;
using UnityEngine;

public class EndStoryUILogic : ComponentBase
{
    private UILabel m_Title;
    private UILabel m_Contect;
    private UITexture m_TitleTex;
    /// <summary>
    /// Stays -1 until InitAttr runs; after that it holds the display duration in seconds that
    /// Update compares with the accumulated frame time.
    /// </summary>
    private float m_DisplayTime = -1;
    private Obj_NPC m_SelectNpc;
    private int m_MissionID;
    private AttributeList m_AttriList;
    private float m_TotalTime;

    public override void Awake()
    {
        // InitAttr must run before the event can fire, because InitEndStoryUI writes to the labels
        // it caches; the frame timer is what drives Update.
        InitAttr();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, int, int, Obj_NPC>(EEventType.Event_InitEndStoryUI, InitEndStoryUI);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, int, int, Obj_NPC>(EEventType.Event_InitEndStoryUI, InitEndStoryUI);
    }

    public override void OnDestroy()
    {
        OnDisable();
        // The pop-up root is shown in both branches; the main UI is restored only when no pop-up
        // UI is open.
        if (UIManager.IsHavePopUI())
        {
            UIManager.ShowPopUIRoot();
        }
        else
        {
            UIManager.ShowMainUI();
            UIManager.ShowPopUIRoot();
        }
    }

    void InitAttr()
    {
        // The null check makes the lookup run once; label 0 becomes the title, label 1 the content
        // and texture 0 the background.
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            m_Title = m_AttriList.m_lstLabel[0];
            m_Contect = m_AttriList.m_lstLabel[1];
            m_TitleTex = m_AttriList.m_lstTexture[0];
            m_DisplayTime = (float)(4.4);
        }
    }

    void InitEndStoryUI(int nChapterStringID, int nChapterNameStringID, int nMissionId, Obj_NPC vSelectNpc)
    {
        m_MissionID = nMissionId;
        m_SelectNpc = vSelectNpc;
        // Resetting here restarts the 4.4-second countdown for every init event.
        m_TotalTime = 0;
        UIManager.ClearAllCacheUI();        //加载完成后清除缓存界面
        Vector3 pos = transform.localPosition;
        pos.y = UIRoot.list[0].manualHeight /4;
        
        // The section ID picks the background loaded below; for example, section 12 loads
        // "Texture/EndStory/12" into m_TitleTex.
        int sectionId = GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionId;
        
        m_Contect.text = StrDictionary.GetClientDictionaryString(nChapterStringID);
        m_Title.text = StrDictionary.GetClientDictionaryString(nChapterNameStringID);

        //这里根据大章节ID加载背景图
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(("Texture/EndStory/") + sectionId, m_TitleTex));

    }

    public override void Update()
    {
        m_TotalTime += Time.deltaTime;
        // When the total passes m_DisplayTime, the UI is closed with MissionAceepetDel as its
        // callback and the NPC and mission ID as its parameters, and the main player targets the
        // NPC if one was given.
        if (m_TotalTime > m_DisplayTime)
        {
            UIManager.CloseUI(UIInfo.EndStoryUI, false, false, MissionAceepetDel,m_SelectNpc, m_MissionID);
            if (m_SelectNpc != null)
            {
                ObjManager.Instance.MainPlayer.OnSelectTarget(m_SelectNpc);
            }
        }
    }
    
    void MissionAceepetDel(bool mSync, object[] mpram)
    {
        // Parameters are read in the order they were handed to CloseUI: index 0 is the NPC and
        // index 1 is the mission ID.
        FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(System.Convert.ToInt32(mpram[1]));

        if (missionBase != null)
        {
            int nextMissionID = missionBase.NextMissionID;
            // An event is fired only when all three hold: the mission names a next mission, it is
            // flagged IsAutoAptMission, and the next mission has a pre-story ID other than -1.
            // Otherwise nothing happens.
            if (nextMissionID != -1 && missionBase.IsAutoAptMission)
            {
                FB_MissionBase missionBaseNext = FB_MissionBaseProvider.Instance.GetDataById(nextMissionID);
                if (missionBaseNext != null)
                {
                    if (missionBaseNext.PreMissionStoryID != -1)
                    {
                        Obj_NPC npcObj = (mpram[0] as Obj_NPC);
                        int StoryId = missionBaseNext.PreMissionStoryID;
                        // The story event passes Mission_Accept_Auto with the next mission ID as
                        // its argument, and a null action.
                        System.Action<System.Object> function = GameManager.gameManager.MissionManager.Mission_Accept_Auto;
                        System.Object param = nextMissionID;
                        System.Action action = null;
                        CEventManager.Instance.FireEvent<Obj_NPC, int, System.Action<System.Object>, System.Object>(EEventType.Event_OpenMissionStory, npcObj,
                            StoryId, function, param, action);
                    }
                }
            }
        }
    }
}
