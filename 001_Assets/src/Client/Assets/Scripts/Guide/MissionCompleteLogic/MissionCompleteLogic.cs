/*
 * One second after it wakes, it closes UI 71. For a mission whose ChapterStringID is not -1, it
 * also clears cached, pop-up and tip UIs and opens UI 72, and in every case it then destroys its
 * own GameObject. InitMissionComplete must set MissionBase before that second ends, because the
 * coroutine reads it afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionCompleteLogic : ComponentBase
{
    public Shark.FB_MissionBase MissionBase { get; set; }

    public bool IsShowDialogue { get; set; }

    public Games.LogicObj.Obj_NPC SelectNpc { get; set; }

    public void InitMissionComplete(Shark.FB_MissionBase vMissionBase, bool IsShowDialogue, Games.LogicObj.Obj_NPC vSelectNpc)
    {
        this.MissionBase = vMissionBase;
        this.IsShowDialogue = IsShowDialogue;
        this.SelectNpc = vSelectNpc;
    }
    public override void Awake()
    {
        Start();
    }

    private void Start()
    {
        EffectManager.MissionCompleteTime = ServerTimeHelper.CurServerTime;
        AddAndProcessCoroutine(CloseUI());
    }

    IEnumerator CloseUI() {
        yield return new WaitForSeconds(1f);
        UIManager.CloseUI(71);
        if (MissionBase.ChapterStringID != -1)
        {
            UIManager.ClearAllCacheUI();
            UIManager.ClosePopUIRoot();
            UIManager.CloseAllTipUI();
            UIManager.ShowUI(72, OpenUIOnCall_MissionChap, new object[] { MissionBase.ChapterStringID, SelectNpc, MissionBase.Id, MissionBase.ChapterNameStringID });
        }
        Destroy(this.gameObject);
    }
    void OpenUIOnCall_MissionChap(bool bSucc, object[] param)
    {
        // The indices match the array built in CloseUI: 0 is the chapter string id, 1 the NPC, 2
        // the mission id and 3 the chapter name id. The event gets them as chapter, chapter name,
        // mission id, NPC.
        var ChapterStringId = (int)param[0];
        var ChapterNameStringId = (int)param[3];
        int Filter = (int)param[2];
        var SelectedNpc = param[1] as Games.LogicObj.Obj_NPC;
        CEventManager.Instance.FireEvent<int, int, int, Games.LogicObj.Obj_NPC>(EEventType.Event_InitEndStoryUI, ChapterStringId, ChapterNameStringId, Filter, SelectedNpc);
    }
}
