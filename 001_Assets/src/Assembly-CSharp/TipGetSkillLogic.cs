/*
 * Shows a popup for a newly gained skill or blood awakening, fills in its icon, name and
 * description from data tables, then flies the icon toward a widget in another UI before the panel
 * closes. Awake wires up the widgets, registers two events and starts a three-second fallback
 * timer. An Event_InitGetSkill event supplies the function record and the skill index, and half a
 * second later InitEffect computes the tween's endpoints from that record. PlayEffect can be
 * started by the close buttons, the task-point event or the timer. When the tween finishes,
 * CallBack fires follow-up events chosen by m_SkillIndex and closes the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Object = UnityEngine.Object;

public class TipGetSkillLogic : ComponentBase
{
    /// <summary>
    /// Index values delivered with Event_InitGetSkill: 0 means blood awakening and 1 to 5 mean
    /// active skill slots. Other indexes, such as the 409000-based passive ID, match no case in
    /// OnDestroy or CallBack.
    /// </summary>
    private enum ESkillType
    {
        Type_Blood = 0,
        Type_Skill_1 = 1,
        Type_Skill_2 = 2,
        Type_Skill_3 = 3,
        Type_Skill_4 = 4,
        Type_Skill_5 = 5,
    }

    private BloodAwakenBtn m_bloodAwaken;
    private GameObject m_KeyBg;
    private UISprite m_SkillIcon;
    private UILabel m_SkillName;
    private UILabel m_SkillDesc;
    private GameObject m_FuncObj;
    private TweenPosition m_TweenPosition;
    private GameObject m_EffectRoot;
    private GameObject m_HidePanel;

    /// <summary>
    /// Stays -1 until InitGetSkill runs, so OnDestroy fires nothing if the panel is destroyed
    /// before it is initialised.
    /// </summary>
    private int m_SkillIndex = -1;

    private FB_FunctionBase m_Data = null;

    private float m_TotalTime = 0;

    private bool m_bPlay = false;

    /// <summary>
    /// OnEnable is called here after InitAttr, so the handlers and the fallback timer are set up
    /// only after the widget fields are filled. Awake also stops auto-combat and auto-search.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        OnEnable();
        Singleton<ObjManager>.Instance.MainPlayer.LeaveAutoCombat();
        GameManager.gameManager.AutoSearch.Stop();
    }

    /// <summary>
    /// Depends on the fixed order of the attribute lists: object 0 is the awaken button with a
    /// keyBg child, 1 the icon, 2 the name, 3 the moving object with the TweenPosition, 4 the panel
    /// faded by TweenAlpha and 5 the effect root. Both buttons route to CloseBtnOnClick.
    /// </summary>
    void InitAttr()
    {
        AttributeList attributeList = GetAttrList();
        List<GameObject> goList = attributeList.m_lstGameObj;
        m_bloodAwaken = this.CheckAndAddComp<BloodAwakenBtn>(goList[0], true);
        m_KeyBg = goList[0].transform.Find("keyBg").gameObject;
        m_SkillIcon = goList[1].GetComponent<UISprite>();
        m_SkillName = goList[2].GetComponent<UILabel>();
        m_TweenPosition = goList[3].GetComponent<TweenPosition>();
        m_FuncObj = goList[3];
        m_HidePanel = goList[4];
        m_EffectRoot = goList[5];

        UIButton[] uiButtons = attributeList.m_lstUIButton.ToArray();
        uiButtons[0].onClick.Add(new EventDelegate(CloseBtnOnClick));
        uiButtons[1].onClick.Add(new EventDelegate(CloseBtnOnClick));

        m_SkillDesc = attributeList.m_lstLabel[0];
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<FB_FunctionBase, int>(EEventType.Event_InitGetSkill, InitGetSkill);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ReachTheTaskExecutionPoint, PlayEffect);
        // Starts the three-second fallback, so the popup plays on its own if nothing has started
        // it by then.
        AddAndProcessCoroutine(UpdatePlayEffect());
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<FB_FunctionBase, int>(EEventType.Event_InitGetSkill, InitGetSkill);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ReachTheTaskExecutionPoint, PlayEffect);
    }

    /// <summary>
    /// Unregisters, then repeats the index-based notification. Index 0 fires Event_ShowBloodBtn
    /// again and indexes 1 to 5 fire Event_UpdateSkillInfo again, in addition to whatever CallBack
    /// already fired.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        switch (m_SkillIndex)
        {
            case (int)ESkillType.Type_Blood:
                CEventManager.Instance.FireEvent(EEventType.Event_ShowBloodBtn);
                break;

            case (int)ESkillType.Type_Skill_1:
            case (int)ESkillType.Type_Skill_2:
            case (int)ESkillType.Type_Skill_3:
            case (int)ESkillType.Type_Skill_4:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSkillInfo, false);
                break;

            case (int)ESkillType.Type_Skill_5:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSkillInfo, false);
                break;
        }
    }

    /// <summary>
    /// Has three branches. Index 0 shows the awaken button with fixed dictionary strings. An index
    /// equal to 409000 plus the player's MenPai is a passive skill ID, so MenPai 3 gives 409003.
    /// Indexes 1 to 5 are active slots. In both skill branches, the icon getters also write the
    /// name and description. Any other index leaves the icon and texts as they were.
    /// </summary>
    public void InitGetSkill(FB_FunctionBase vData, int nSkillnIndex)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CloseBottomRightMenuByWorldBoss);
        m_Data = vData;
        m_SkillIndex = nSkillnIndex;
        if (nSkillnIndex == (int)ESkillType.Type_Blood)
        {
            m_bloodAwaken.gameObject.SetActive(true);
            m_SkillIcon.gameObject.SetActive(false);
            m_KeyBg.SetActive(false);
            m_bloodAwaken.SetAwakenEffectByMenPai(true);
            m_bloodAwaken.UpdateBloodAwaken(1, true);

            m_SkillName.text = StrDictionary.GetClientDictionaryString(1662309);
            m_SkillDesc.text = StrDictionary.GetClientDictionaryString(11000034);
        }
        else if (nSkillnIndex == 409000 + GameManager.gameManager.PlayerDataPool.AttrData.MenPai)
        {
            m_bloodAwaken.gameObject.SetActive(false);
            m_SkillIcon.gameObject.SetActive(true);
            UIManager.SetSkillIcon(m_SkillIcon, GetPassiveSkillIcon(nSkillnIndex));;
        }
        else
        {
            m_bloodAwaken.gameObject.SetActive(false);
            m_SkillIcon.gameObject.SetActive(true);
            switch (nSkillnIndex)
            {
                case 1:
                    UIManager.SetSkillIcon(m_SkillIcon, GetSkillIcon(1));
                    break;

                case 2:
                    UIManager.SetSkillIcon(m_SkillIcon, GetSkillIcon(2));
                    break;

                case 3:
                    UIManager.SetSkillIcon(m_SkillIcon, GetSkillIcon(3));
                    break;

                case 4:
                    UIManager.SetSkillIcon(m_SkillIcon, GetSkillIcon(4));
                    break;

                case 5:
                    UIManager.SetSkillIcon(m_SkillIcon, GetSkillIcon(5));
                    break;
            }
        }

        // After every initialisation, the tween target is resolved half a second later.
        AddAndProcessCoroutine(InitSkillEffect());
    }

    /// <summary>
    /// Requires a FB_OccupationBase row for the player's MenPai. It then maps the slot to a skill
    /// ID and reads FB_SkillEx, writing the name and TheurgyVerse text. When either row is missing
    /// it logs and returns an empty string.
    /// </summary>
    string GetSkillIcon(int nSkillIndex)
    {
        if (FB_OccupationBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AttrData.MenPai) != null)
        {
            int skillId = GetSkillId(nSkillIndex);
            FB_SkillEx skillData = FB_SkillExProvider.Instance.GetDataById(skillId);
            if (skillData == null)
            {
                LogModule.ErrorLog("表 FB_SkillEx ID為 " + skillId + " 的數據不存在");
                return string.Empty;
            }

            m_SkillName.text = skillData.Name;
            m_SkillDesc.text = skillData.TheurgyVerse;
            return skillData.Icon;
        }
        else
        {
            LogModule.ErrorLog("表 FB_OccupationBase ID為 " + GameManager.gameManager.PlayerDataPool.AttrData.MenPai + " 的數據不存在");
        }

        return string.Empty;
    }

    /// <summary>
    /// Uses the index itself as the FB_PassiveSkillBase ID. A missing row returns an empty string
    /// without logging.
    /// </summary>
    string GetPassiveSkillIcon(int nSkillIndex)
    {
        FB_PassiveSkillBase menpaiData = FB_PassiveSkillBaseProvider.Instance.GetDataById(nSkillIndex);
        if (menpaiData != null)
        {
            m_SkillName.text = menpaiData.Name;
            m_SkillDesc.text = StrDictionary.GetClientDictionaryString(menpaiData.SkillDescId);
            return menpaiData.Icon;
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds one entry per MenPaiSkills element, using a ShenTong skill from the same group (ID
    /// divided by 100) if there is one. For example, base 12301 and ShenTong 12305 both give 123,
    /// so 12305 is used. nSkillIndex is then used unchanged as the list position, so it must be
    /// below MenPaiSkills.Count.
    /// </summary>
    int GetSkillId(int nSkillIndex)
    {
        List<int> lst = new List<int>();
        List<int> lstShenTong = GameManager.gameManager.PlayerDataPool.GetShenTongList();
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.MenPaiSkills.Count; i++)
        {
            int j = 0;
            for (; j < lstShenTong.Count; j++)
            {
                if (GameManager.gameManager.PlayerDataPool.MenPaiSkills[i] / 100 == lstShenTong[j] / 100)
                {
                    lst.Add(lstShenTong[j]);
                    break;
                }
            }
            // j equals the count only when the loop found no match, and in that case the base
            // skill is kept.
            if (j == lstShenTong.Count)
            {
                lst.Add(GameManager.gameManager.PlayerDataPool.MenPaiSkills[i]);
            }
        }

        return lst[nSkillIndex];
    }

    /// <summary>
    /// m_bPlay is checked both before and after the wait, so a play started during the three
    /// seconds is not repeated.
    /// </summary>
    private IEnumerator UpdatePlayEffect()
    {
        if (m_bPlay)
        {
            yield break;
        }

        yield return new WaitForSeconds(3);
        if (m_bPlay)
        {
            yield break;
        }
        else
        {
            PlayEffect();
        }
    }

    /// <summary>
    /// Ignored until the component is initialised. It marks playback, fades the hide panel, hides
    /// the effect root and starts the move tween with CallBack attached for when it finishes.
    /// </summary>
    void PlayEffect()
    {
        if (!IsInited)
        {
            return;
        }

        m_bPlay = true;
        m_HidePanel.GetComponent<TweenAlpha>().PlayForward();
        if (m_EffectRoot.activeSelf == true)
        {
            m_EffectRoot.SetActive(false);
        }

        m_TweenPosition.PlayForward();
        m_TweenPosition.AddOnFinished(CallBack);
    }

    public void CloseBtnOnClick()
    {
        if (m_bPlay)
        {
            return;
        }
        else
        {
            PlayEffect();
        }
    }

    private IEnumerator InitSkillEffect()
    {
        yield return new WaitForSeconds(0.5f);
        InitEffect();
    }

    /// <summary>
    /// Looks up the target widget by m_Data.UIName and MovePath. If the UI is missing it logs and
    /// still plays the sound. If the path is missing it logs and returns before the sound. In both
    /// cases the tween endpoints are left unchanged.
    /// </summary>
    void InitEffect()
    {
        if (m_Data == null)
        {
            return;
        }

        GameObject vUI = UIManager.GetUIByName(m_Data.UIName);
        if (vUI != null)
        {
            Transform target = vUI.transform.Find(m_Data.MovePath);
            if (target == null)
            {
                LogModule.ErrorLog("表 FB_FunctionBase ID 為 " + m_Data.ID + " " + m_Data.FunctionName + " 功能的數據飛行目標 " + m_Data.UIName + "/" + m_Data.MovePath + " 路徑配置錯誤!");
                return;
            }


            var targetObj = target.gameObject;
            if (targetObj != null)
            {
                // m_FuncObj's local position is carried through the target's transform into world
                // space, then back into m_FuncObj's own local space. The tween therefore runs from
                // the current local position to the target's equivalent point.
                Vector3 posWorld = targetObj.transform.TransformPoint(m_FuncObj.transform.localPosition);
                Vector3 posLocal = m_FuncObj.transform.InverseTransformPoint(posWorld);
                m_TweenPosition.from = m_FuncObj.transform.localPosition;
                m_TweenPosition.to = posLocal;
            }
            else
            {
                LogModule.ErrorLog("FB_FunctionBase MovePath is Error");
            }
        }
        else
        {
            LogModule.ErrorLog("FB_FunctionBase UIName is Error");
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUNDTABLE_ID.UIAPPER);
    }

    /// <summary>
    /// For slots 1 to 5 it sends the zero-based slot, so index 3 sends 2, before asking for a skill
    /// info refresh. Every index then resumes main-mission pathing and closes TipSkillPanel.
    /// </summary>
    void CallBack()
    {
        switch (m_SkillIndex)
        {
            case (int)ESkillType.Type_Blood:
                CEventManager.Instance.FireEvent(EEventType.Event_ShowBloodBtn);
                break;

            case (int)ESkillType.Type_Skill_1:
            case (int)ESkillType.Type_Skill_2:
            case (int)ESkillType.Type_Skill_3:
            case (int)ESkillType.Type_Skill_4:
                CEventManager.Instance.FireEvent(EEventType.Event_GetSkillEffect, m_SkillIndex - 1);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSkillInfo, false);
                break;

            case (int)ESkillType.Type_Skill_5:
                CEventManager.Instance.FireEvent(EEventType.Event_GetSkillEffect, m_SkillIndex - 1);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateSkillInfo, false);
                break;
        }
        GameManager.gameManager.MissionManager.OnMainMissionPathSearch(false);
        UIManager.CloseUI(UIInfo.TipSkillPanel);
    }
}
