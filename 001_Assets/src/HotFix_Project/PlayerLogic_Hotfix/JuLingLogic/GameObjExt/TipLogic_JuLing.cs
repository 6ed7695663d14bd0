/*
 * A tip-panel component that shows one stage of a tiered challenge and lets the player start a
 * challenge or a sweep. On the Event_InitJuLingChallenge event, InitItemInfo gets a shown stage id
 * and the player's current stage id. It toggles the buttons, background height and finished
 * marker, then InitTipPanel fills the reward grid and up to three description labels. The type
 * number derived from the current id is stored in curCsBaseType, which the button handlers read;
 * -1 makes them do nothing. Awake caches the inspector references before registering the event,
 * and OnDisable unregisters it.
 */
using Games;
using Games.GlobeDefine;
using Games.Item;
using Games.JuLing;
using Games.RandomEvent;
using Games.Shared.JuLing;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

internal class TipJulingEnter:ComponentBase
{
    UnityEngine.GameObject m_BtnChallenge;
    UnityEngine.GameObject m_BtnSweep;
    UnityEngine.GameObject m_AwItem;
    UnityEngine.GameObject m_Finished;

    UIGrid m_AwGrid;

    UILabel[] m_LabStageDes;

    UISprite m_SprBg; 

    /// <summary>
    /// Type number from the current stage id (id / 100000), kept only when it equals the Att or Def
    /// value and set to -1 otherwise.
    /// </summary>
    int curCsBaseType = -1;
    /// <summary>
    /// Computed once in InitVar and passed to every ChangeItem call so reward slots show their
    /// count.
    /// </summary>
    int m_BitNum = -1;
    /// <summary>
    /// Item ids used only to pick the icons for the experience slot and the score slot.
    /// </summary>
    const int ExpIcon = 160000022;
    const int AttIcon = 150000023;
    const int DefIcon = 150000022;
    public override void Awake()
    {
        InitVar();
        InitInspector();
        // Registering after InitInspector ensures the handler never runs before the button, label
        // and sprite fields are set.
        this.OnEnable();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_InitJuLingChallenge, InitItemInfo);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_InitJuLingChallenge, InitItemInfo);
    }
    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<UnityEngine.GameObject> objList = attrList.m_lstGameObj;
        // Objects are taken by fixed position in the attribute list, so reordering the list breaks
        // the mapping.
        m_AwGrid = objList[0].GetComponent<UIGrid>();
        m_AwItem = objList[1];
        m_BtnChallenge = objList[2];
        m_BtnSweep = objList[3];
        m_Finished = objList[6];

        // Index 0 holds the limit description, and indices 1 and 2 hold the stage-unlock lines
        // written by InitAwStageInfo.
        m_LabStageDes = new UILabel[3];
        for (int i = 0; i < 3; i++)
        {
            m_LabStageDes[i] = attrList.m_lstLabel[i];
        }
        m_SprBg = attrList.m_lstSprite[0];

        UIEventListener.Get(objList[5]).onClick = OnBtnMask;
        UIEventListener.Get(m_BtnChallenge).onClick = OnBtnChallenge;
        UIEventListener.Get(m_BtnSweep).onClick = OnBtnSweep;
    }

    void InitVar()
    {
        curCsBaseType = -1;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.eShowNum);
    }

    void ResetInspector()
    {
        m_BtnChallenge = null;
        m_BtnSweep = null;
        m_AwGrid = null;
        m_AwItem = null;
        m_Finished = null;
        m_LabStageDes = null;
        m_SprBg = null;
    }
    void ResetVar()
    {
        curCsBaseType = -1;
        m_BitNum = -1;
    }

    void OnBtnChallenge(GameObject go)
    {
        int curSceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        // Scene class ids 1100 to 1160 inclusive refuse a challenge with a tip. This check runs
        // before the curCsBaseType check, so the tip shows even when no valid type is set.
        if (curSceneId >= 1100 && curSceneId <= 1160)
        {
            MessageTipManager.ShowTips((int)StringID.STRID_JUNLIN_1);
            return;
        }
        if (curCsBaseType == -1)
            return;

        CG_RequestJuLingChallenge msg = new CG_RequestJuLingChallenge();
        msg.IsFreeChallenge = false;
        msg.JuLingType = (int)curCsBaseType;
        NetworkSystem.Instance.SendMessage(msg);
        // Both UIs close right after the request is sent, without waiting for a reply.
        UIManager.CloseUI(367);
        UIManager.CloseUI(518);
    }

    void OnBtnSweep(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundIdDefine.Button);
        FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (sceneClass == null)
            return;
        // Sweeping is refused in scenes of type 2 and in scene 101.
        if (sceneClass.Type == 2 || sceneClass.SceneID == 101)
        {
            MessageTipManager.ShowTips((int)StringID.STRID_JUNLIN_0);
            return;
        }
        int copyId = -1;

        // Only the Att and Def types map to a copy scene; any other value leaves copyId at -1 and
        // the method returns.
        if (curCsBaseType == (int)EJuLingCsType.Att)
            copyId = (int)ECopySceneId.JuLingAtt;
        if (curCsBaseType == (int)EJuLingCsType.Def)
            copyId = (int)ECopySceneId.JuLingDef;

        if (copyId == -1)
            return;

        FB_CopySceneLimit m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(copyId);
        if (m_CopySceneData == null)
            return;

        FB_ActivityBase m_Data = FB_ActivityBaseProvider.Instance.GetDataById((int)EActivityType.eJuLing);
        int times = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int timesBuy = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int day = TimeCheckHelp.CheckRefreshTime(times / 100, ERefreshType.ERT_Day);

        // The event fires in the ShowUI callback so UI 225 gets the copy scene and activity rows
        // once it has been shown.
        UIManager.ShowUI(225, (ab, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitMopUpNeedUI, m_CopySceneData, m_Data, 0);
        });
        UIManager.CloseUI(518);
    }

    void OnBtnMask(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundIdDefine.Cancel);
        UIManager.CloseUI(518);
    }

    void InitItemInfo(int BaseId, int curCSId)
    {
        // For example, 200005 / 100000 gives 2, which is kept only if 2 is the Att or Def value.
        curCsBaseType = curCSId / 100000;
        if (curCsBaseType != (int)EJuLingCsType.Att && curCsBaseType != (int)EJuLingCsType.Def)
        {
            curCsBaseType = -1;
        }
        // Equal ids mean the shown stage is the current one, so both buttons show and the
        // background grows to 470. Any other stage hides them and uses 400.
        if (BaseId == curCSId)
        {
            if(!m_BtnSweep.activeSelf)
            {
                m_BtnSweep.SetActive(true);
            }
            if (!m_BtnChallenge.activeSelf)
            {
                m_BtnChallenge.SetActive(true);
            }
            m_SprBg.height = 470; 
        }
        else
        {
            if (m_BtnSweep.activeSelf)
            {
                m_BtnSweep.SetActive(false);
            }
            if (m_BtnChallenge.activeSelf)
            {
                m_BtnChallenge.SetActive(false);
            }
            m_SprBg.height = 400;  
        }
        // A shown stage below the current one counts as finished, e.g. 100003 against 100005.
        m_Finished.SetActive(BaseId < curCSId);
        InitTipPanel(BaseId);
    }

    void InitTipPanel(int BaseId)
    {
        FB_JuLingCSbase jlBase = FB_JuLingCSbaseProvider.Instance.GetDataById(BaseId);
        if (jlBase == null)
            return;
        // InitAwStageInfo may overwrite this label when there is no next unlock.
        m_LabStageDes[0].text = (StrDictionary.GetClientDictionaryString(1671012)) + jlBase.LimitDesc;
        InitAwLocal(jlBase);
        InitAwStageInfo(BaseId);
    }

    void InitAwLocal(FB_JuLingCSbase jlBase)
    {
        EJuLingCsType baseType = (EJuLingCsType)(jlBase.ID / 100000);
        CItem item = null;
        GameObject awItemObj = null;
        // Slot 0 is experience and is added only when GetAwExp returns non-zero. Slot 1 is the
        // stage score and is always added. Each call adds new children under the grid.
        for (int i = 0; i < 2; i++)
        {
            if(i == 0)
            {
                long nExp = GetAwExp();
                if (nExp != 0)
                {
                    awItemObj = NGUITools.AddChild(m_AwGrid.gameObject, m_AwItem, false);
                    var comp = this.CheckAndAddComp<UIItemCtrl>(awItemObj);
                    item = new CItem();
                    item.ItemId = ExpIcon;
                    comp.ChangeItem(item, m_BitNum);
                    comp.SetCountLabel(Utils.GetExpString(nExp));
                    comp.SetBtnOnClickNoneBtn();
                }
            }
            else if(i == 1)
            {
                awItemObj = NGUITools.AddChild(m_AwGrid.gameObject, m_AwItem, false);
                var comp = this.CheckAndAddComp<UIItemCtrl>(awItemObj);
                item = new CItem();
                // If the type is neither Att nor Def, the item keeps its default id.
                if (baseType == EJuLingCsType.Att)
                {
                    item.ItemId = AttIcon;
                }
                else if (baseType == EJuLingCsType.Def)
                {
                    item.ItemId = DefIcon;
                }
                comp.ChangeItem(item, m_BitNum);
                comp.SetCountLabel(jlBase.Totaljifen);
                comp.SetBtnOnClickNoneBtn();
            }
        }
        // Lays out the children added above.
        m_AwGrid.Reposition();
    }

    void InitAwStageInfo(int BaseId)
    {
        int nextId = GetNextInfoId(BaseId);
        if (nextId == -1)
        {
            m_LabStageDes[0].text = (StrDictionary.GetClientDictionaryString(185012));
            m_LabStageDes[1].enabled = false;
            m_LabStageDes[2].enabled = false;
            return;
        }

        int strIndex = 1;

        // nextId is read as state * 10000 + level. For example, 30001 gives state 3, which uses
        // dictionary string 2003077, and level 1. Level 1 adds the unlock line. A level line is
        // added only if a level-up row exists for nextId.
        int FuLingState = nextId / 10000;
        if (FuLingState >= 0 && FuLingState <= 8)
        {
            string StrFuLingState = StrDictionary.GetClientDictionaryString(2003074 + FuLingState);
            if(nextId % 10000 == 1)
            {
                m_LabStageDes[strIndex].text = StrDictionary.GetClientDictionaryString(1671009, StrFuLingState);
                m_LabStageDes[strIndex].enabled = true;
                strIndex++;
            }
            FB_EquipFuLingLevelUp FB_EquipFuLingLevelUp = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(nextId);
            if (FB_EquipFuLingLevelUp != null)
            {
                m_LabStageDes[strIndex].text = StrDictionary.GetClientDictionaryString(1671010, StrFuLingState, nextId % 10000);
                m_LabStageDes[strIndex].enabled = true;
                strIndex++;
            }

        }

        // Hides every label past the last one written, so stale text from an earlier stage does
        // not remain.
        for (int i = strIndex; i < m_LabStageDes.Length; i++)
        {
            m_LabStageDes[i].enabled = false;
        }
    }


    long GetAwExp()
    {
        long nExp = 0;
        int playerLv = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
        FB_ActivityBonus levelData = FB_ActivityBonusProvider.Instance.GetDataById(playerLv);
        // The length check keeps the EJuLing index inside the parameter list. Otherwise the
        // experience stays 0 and the slot is skipped.
        if (levelData != null && levelData.ParamListLength > (int)EActivityParamType.EJuLing)
        {
            nExp = levelData.GetParamList((int)EActivityParamType.EJuLing);
        }
        return nExp;
    }
    /// <summary>
    /// Walks ListData in stored order. After the row with BaseId, it returns the FuLingId of the
    /// first later row with the same type and a FuLingId other than -1. It returns -1 if BaseId is
    /// absent or no such row follows, so the result depends on the table order.
    /// </summary>
    int GetNextInfoId(int BaseId)
    {
        int jlType = BaseId / 100000;
        int nextInfoId = -1;

        List<FB_JuLingCSbase> lstData = FB_JuLingCSbaseProvider.Instance.ListData;

        bool IsContinue = false;
        if (lstData.Count > 0)
        {
            for (int i = 0; i < lstData.Count; i++)
            {
                if (lstData[i].ID == BaseId)
                {
                    IsContinue = true;
                }
                else if (IsContinue && lstData[i].ID/100000 == jlType && lstData[i].FuLingId != -1)
                {
                    nextInfoId = lstData[i].FuLingId;
                    break;
                }
            }
        }
        return nextInfoId;
    }

}
