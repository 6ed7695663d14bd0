/*
 * Shows the player's temporary skills from PlayerDataPool.TmpSkillInfo as buttons in a grid, and
 * refreshes each button's cooldown display on every Update. InitSkillList runs when the component
 * wakes and on each add-skill or delete-skill event. It reuses the grid's existing children before
 * cloning the Skill1 template, names each child after its skill id and hides leftover children.
 * UpdateCd and UseSkill both parse that id back from the child's name, so the name is what ties a
 * button to its skill. TmpSkillCD records, per id, whether a cooldown was running.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

internal class TmpSkillUILogic : ComponentBase
{
    UIGrid TmpSkillList;//主界面临时技能栏
    private Transform TmpSkillListTr;
    private GameObject SkillItem;
    /// <summary>
    /// Read live from the player data pool on each access, so skill changes show up as soon as
    /// InitSkillList runs again.
    /// </summary>
    private Dictionary<int, Games.SkillModle.OwnSkillData> TmpSkillInfo { get { return GameManager.gameManager.PlayerDataPool.TmpSkillInfo; } }
    /// <summary>
    /// Per skill id, whether CDTime was above zero at the last refresh; it is rebuilt in
    /// InitSkillList.
    /// </summary>
    private Dictionary<int, bool> TmpSkillCD = new Dictionary<int, bool>();


    public override void Awake()
    {
        TmpSkillList = transform.Find("Grid").GetComponent<UIGrid>();
        TmpSkillListTr = TmpSkillList.transform;
        SkillItem = TmpSkillListTr.Find("Skill1").gameObject;
        SkillItem.GetComponent<UIButton>().onClick.Add(new EventDelegate(UseSkill, SkillItem));
        // Awake calls Start and OnEnable itself, so the list is built and the events are
        // registered as soon as the component wakes.
        Start();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    void Start()
    {
        InitSkillList();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddTmpSkill, InitSkillList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DeleteTmpSkill, InitSkillList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddTmpSkill, InitSkillList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DeleteTmpSkill, InitSkillList);
    }

    public override void Update()
    {
        UpdateSkillCd();
    }

    /// <summary>
    /// 初始化临时技能列表
    /// </summary>
    private void InitSkillList()
    {
        int _Count = 0;
        GameObject goTmpSkillList = TmpSkillList.gameObject;
        // Cleared so that removed skills drop out, because UpdateCd skips any id that is missing
        // here.
        TmpSkillCD.Clear();
        foreach (int key in TmpSkillInfo.Keys)//初始化临时技能列表
        {
            TmpSkillCD.Add(key, TmpSkillInfo[key].CDTime > 0 ? true : false);
            GameObject go = null;
            // Existing children are reused by index before new clones are added. Example: 3 skills
            // and 5 children fill children 0 to 2, and the loop below hides 3 and 4.
            if (_Count < TmpSkillListTr.childCount)
            {
                go = TmpSkillListTr.GetChild(_Count).gameObject;
            }
            if (go == null)
            {
                go = NGUITools.AddChild(goTmpSkillList, SkillItem);
            }
            go.SetActive(true);
            // The name carries the skill id that UpdateCd and UseSkill parse back.
            go.name = key.ToString();
            UpdateCd(go);
            _Count++;
        }
        for (int i = _Count; i < TmpSkillListTr.childCount; i++)
        {
            TmpSkillListTr.GetChild(i).gameObject.SetActive(false);
        }
        // Asks the grid to lay out the children that are now active.
        TmpSkillList.RepositionNow = true;
    }

    private void UpdateSkillCd()
    {
        for (int i = 0; i < TmpSkillListTr.childCount; i++)
        {
            UpdateCd(TmpSkillListTr.GetChild(i).gameObject);
        }
    }

    private void UpdateCd(GameObject go)
    {
        // Hidden buttons, buttons whose name is not a number and ids with no skill data are left
        // unchanged.
        if (!go.activeSelf)
        {
            return;
        }
        int skillId = -1;
        if (!Int32.TryParse(go.name, out skillId))
        {
            return;
        }
        if (!TmpSkillInfo.ContainsKey(skillId))
        {
            return;
        }
        if (!TmpSkillCD.ContainsKey(skillId))
        {
            return;
        }
        Transform tr = go.transform;
        Transform trTmp = null;
        // The flag is refreshed from CDTime before the branches below read it.
        TmpSkillCD[skillId] = TmpSkillInfo[skillId].CDTime > 0;
        if (TmpSkillInfo[skillId].CDTime <= 0 && TmpSkillCD[skillId] == false)
        {
            trTmp = tr.Find("Mask");
            if (trTmp != null)
            {
                trTmp.gameObject.SetActive(false);
            }
            trTmp = tr.Find("CDEffect");
            if (trTmp != null)
            {
                trTmp.gameObject.SetActive(false);
            }
            trTmp = tr.Find("CDIcon");
            if (trTmp != null)
            {
                trTmp.gameObject.SetActive(false);
            }
            trTmp = tr.Find("Label");
            if (trTmp != null)
            {
                trTmp.gameObject.SetActive(false);
            }
        }
        else if (TmpSkillInfo[skillId].CDTime > 0 && TmpSkillCD[skillId] == true)
        {
            // Cooldown running: the overlays are shown, the icon is filled by the remaining
            // fraction and the label counts down. Example: CDTime 2000 with Duration 5000 gives
            // fill 0.4, an effect rotated by -216 degrees and a label of 2000 / 1000 + 1 = 3.
            float amt = 0;
            trTmp = tr.Find("Mask");
            if (trTmp != null)
            {
                trTmp.gameObject.SetActive(true);
            }
            trTmp = tr.Find("CDIcon");
            if (trTmp != null)
            {
                trTmp.gameObject.SetActive(true);
                UISprite sprite = trTmp.GetComponent<UISprite>();
                if (sprite != null)
                {
                    // A Duration of zero or less gives fill 0 and avoids dividing by zero.
                    amt = (TmpSkillInfo[skillId].Duration > 0) ? (TmpSkillInfo[skillId].CDTime*1.0f / TmpSkillInfo[skillId].Duration) : 0;
                    sprite.fillAmount = amt;
                }
            }
            trTmp = tr.Find("CDEffect");
            if (trTmp != null)
            {
                trTmp.gameObject.SetActive(true);
                // The rotation comes from amt, so a missing icon or sprite leaves amt at 0 and
                // turns the effect a full -360 degrees.
                trTmp.localRotation = Quaternion.AngleAxis(-((1 - amt) * 360), Vector3.forward);
            }
            trTmp = tr.Find("Label");
            if (trTmp != null)
            {
                trTmp.gameObject.SetActive(true);
                UILabel label = trTmp.GetComponent<UILabel>();
                if (label != null)
                {
                    UIManager.SetLabel(label, (TmpSkillInfo[skillId].CDTime / 1000 + 1).ToString());
                }
            }
        }
        else
        {
            // Any other flag and time pair only refreshes the fill, rotation and label, without
            // changing what is visible.
            float amt = 0;
            trTmp = tr.Find("CDIcon");
            if (trTmp != null)
            {
                UISprite sprite = trTmp.GetComponent<UISprite>();
                if (sprite != null)
                {
                    amt = (TmpSkillInfo[skillId].Duration > 0) ? (TmpSkillInfo[skillId].CDTime*1.0f / TmpSkillInfo[skillId].Duration) : 0;
                    sprite.fillAmount = amt;
                }
            }
            trTmp = tr.Find("CDEffect");
            if (trTmp != null)
            {
                trTmp.localRotation = Quaternion.AngleAxis(-((1 - amt) * 360), Vector3.forward);
            }
            trTmp = tr.Find("Label");
            if (trTmp != null)
            {
                UILabel label = trTmp.GetComponent<UILabel>();
                if (label != null)
                {
                    UIManager.SetLabel(label, (TmpSkillInfo[skillId].CDTime / 1000 + 1).ToString());
                }
            }
        }
    }

    public void UseSkill(GameObject vBtn)
    {
        // Nothing happens without a main player or when the button's name is not a skill id.
        var objMan = Singleton<ObjManager>.GetInstance();
        if (objMan.MainPlayer == null)
        {
            return;
        }
        int tmpId = -1;
        if (!Int32.TryParse(vBtn.name, out tmpId))
        {
            return;
        }
        // The id parsed from the button's name goes to UseSkillOpt, together with the button.
        objMan.MainPlayer.UseSkillOpt(tmpId, vBtn);
    }
}
