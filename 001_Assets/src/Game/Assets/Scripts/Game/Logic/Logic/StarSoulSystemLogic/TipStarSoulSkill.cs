/*
 * Shows a skill tooltip for five kinds of skill: star-soul, plain passive, skill-ex blood,
 * blood-mix and ShenShou skills. Each static OnOpen callback unpacks its object[] into a typed
 * event. The matching Init handler, registered in OnEnable, reads its tables, fills the shared
 * icon, name, cooldown, level and description widgets, and shows or hides the replace and unlock
 * lines. Every handler then calls UpdatePosition to stack the text and size the background, and
 * stores the button that opened the tip. Each frame, Update closes UI 266 when a press lands
 * outside the background and that button.
 */
using UnityEngine;

using Games.Blood;
using Shark;

public class TipStarSoulSkill : ComponentBase
{
    #region UI
    private UIWidget Bg;
    private UISprite Icon;
    private UILabel Name;
    private UILabel CDTime;
    private UILabel Level;
    private UILabel SkillDesc;
    private UILabel ReplaceDesc;
    private UILabel UnLockDesc;
    #endregion
    /// <summary>
    /// Both properties read the player data pool on every access, so they reflect the current blood
    /// and star-soul state.
    /// </summary>
    private BloodData bloodData { get { return GameManager.gameManager.PlayerDataPool.BloodData; } }
    private StarSoulData StarSoulData { get { return GameManager.gameManager.PlayerDataPool.StarSoulData; } }
    private AttributeList m_attrlist;
    /// <summary>
    /// The button that opened the tip. CheckToClose ignores presses on it, so tapping it again does
    /// not close the tip.
    /// </summary>
    private GameObject m_ButtonGo;
    public override void Awake()
    {
        base.Awake();

        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        InitBind();
        // Handler signatures must match the generic argument lists of the static callbacks that
        // fire these events. Event_ShowNormalBloodSkill carries an extra passive id and goes to
        // InitBloodSkill, while Event_ShowBloodSkill goes to InitNormalBloodSkill.
        CEventManager.Instance.RegisterEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowStarSoulSkillTip, InitStarSoulSkill);
        CEventManager.Instance.RegisterEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowNormalPassiveSkill, InitNormalPassiveSkill);
        CEventManager.Instance.RegisterEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowBloodSkill, InitNormalBloodSkill);
        CEventManager.Instance.RegisterEvent<int, int, bool, Vector3, GameObject>(EEventType.Event_ShowNormalBloodSkill, InitBloodSkill);
        CEventManager.Instance.RegisterEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowShenShouSkill, InitShenShouSkill);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowStarSoulSkillTip, InitStarSoulSkill);
        CEventManager.Instance.UnRegisterEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowNormalPassiveSkill, InitNormalPassiveSkill);
        CEventManager.Instance.UnRegisterEvent<int, int, bool, Vector3, GameObject>(EEventType.Event_ShowNormalBloodSkill, InitBloodSkill);
        CEventManager.Instance.UnRegisterEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowBloodSkill, InitNormalBloodSkill);
        CEventManager.Instance.UnRegisterEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowShenShouSkill, InitShenShouSkill);
    }

    public override void Update()
    {
        CheckToClose();
    }

    private void InitBind()
    {
        m_attrlist = GetAttrList();
        // Slot order in the attribute list: 0 background, 1 icon, 2 name, 3 cooldown, 4 level, 5
        // description, 6 replace text, 7 unlock text.
        Bg = m_attrlist.m_lstGameObj[0].GetComponent<UIWidget>();
        Icon = m_attrlist.m_lstGameObj[1].GetComponent<UISprite>();
        Name = m_attrlist.m_lstGameObj[2].GetComponent<UILabel>();
        CDTime = m_attrlist.m_lstGameObj[3].GetComponent<UILabel>();
        Level = m_attrlist.m_lstGameObj[4].GetComponent<UILabel>();
        SkillDesc = m_attrlist.m_lstGameObj[5].GetComponent<UILabel>();
        ReplaceDesc = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();
        UnLockDesc = m_attrlist.m_lstGameObj[7].GetComponent<UILabel>();
    }

    /// <summary>
    /// The star-soul row names the passive skill to show, plus optional replaced and invalidated
    /// passive skills. If the star-soul row or the passive row is missing, the tip is left
    /// unchanged.
    /// </summary>
    private void InitStarSoulSkill(int nId, bool bIsRight, Vector3 pos, GameObject go)
    {
        var skillData = FB_StarSoulSkillProvider.Instance.GetDataById(nId);
        if (skillData == null)
        {
            return;
        }
        var skillPassiveData = FB_PassiveSkillBaseProvider.Instance.GetDataById(skillData.PassiveSkillId);
        if (skillPassiveData == null)
        {
            return;
        }
        var replaceSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(skillData.ReplacePassiveSkillId);
        var invalidSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(skillData.InvalidPassiveSkillId);

        UIManager.SetSkillIcon(Icon, skillPassiveData.Icon, 0);
        UIManager.SetLabel(Name, skillPassiveData.Name);
        // Cooldown is shown in seconds and clamped at zero. A missing cooldown row shows 0.
        UIManager.SetLabel(CDTime, Mathf.Max(0, GetCoolDownTime(skillPassiveData.CoolDownTime)) + Utils.Second);
        UIManager.SetLabel(SkillDesc, StrDictionary.GetClientDictionaryString(skillPassiveData.SkillDescId));
        string replacedesc = null;
        ReplaceDesc.gameObject.SetActive(true);
        // Picks one of three dictionary templates by which of the replace and invalid skills
        // exist. With neither, the replace line is hidden and UpdatePosition leaves it out of the
        // stack.
        if (replaceSkill == null && invalidSkill != null)
        {
            replacedesc = StrDictionary.GetClientDictionaryString(11805, invalidSkill.Name);
        }
        else if (replaceSkill != null && invalidSkill == null)
        {
            replacedesc = StrDictionary.GetClientDictionaryString(11806, replaceSkill.Name);
        }
        else if (replaceSkill != null && invalidSkill != null)
        {
            replacedesc = StrDictionary.GetClientDictionaryString(11807, replaceSkill.Name, invalidSkill.Name);
        }
        else
        {
            ReplaceDesc.gameObject.SetActive(false);
        }
        if (!string.IsNullOrEmpty(replacedesc))
        {
            UIManager.SetLabel(ReplaceDesc, replacedesc);
        }
        UnLockDesc.gameObject.SetActive(true);
        // The unlock line names the owning star soul and the required level. It uses quality color
        // 0 when the soul's current level reaches UnLockLevel, and color 5 otherwise. If no soul
        // row is found, the line stays visible with its previous text.
        int nSoulId = StarSoulData.GetStarSoulIdBySkillId(nId);
        var soulBaseData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nSoulId);
        if (soulBaseData != null)
        {
            bool isUnLock = StarSoulData.GetStarSoulLevel(nSoulId) >= skillData.UnLockLevel;
            var unlockDesc = StrDictionary.GetClientDictionaryString(11808, soulBaseData.Name, skillData.UnLockLevel);
            UIManager.SetLabel(UnLockDesc, ChatTool.SetTextColor(isUnLock ? ColorManager.ItemQualityColor[0] : ColorManager.ItemQualityColor[5], unlockDesc));
        }

        // Layout runs only after every label is filled and shown or hidden, because UpdatePosition
        // stacks the labels by height and active state.
        UpdatePosition(bIsRight, pos);
        m_ButtonGo = go;
    }

    /// <summary>
    /// nId is a blood-mix row, and PassiveSkillId names the passive to show directly. The tip
    /// counts as unlocked only if the player's blood data holds that blood mix.
    /// </summary>
    private void InitBloodSkill(int nId, int PassiveSkillId, bool bIsRight, Vector3 pos, GameObject go)
    {
        var skillData = FB_BloodMixProvider.Instance.GetDataById(nId);
        if (skillData == null)
        {
            return;
        }
        var skillPassiveData = FB_PassiveSkillBaseProvider.Instance.GetDataById(PassiveSkillId);
        if (skillPassiveData == null)
        {
            return;
        }

        UIManager.SetSkillIcon(Icon, skillPassiveData.Icon, 0);
        UIManager.SetLabel(Name, skillPassiveData.Name);
        UIManager.SetLabel(CDTime, Mathf.Max(0, GetCoolDownTime(skillPassiveData.CoolDownTime)) + Utils.Second);
        UIManager.SetLabel(SkillDesc, StrDictionary.GetClientDictionaryString(skillPassiveData.SkillDescId));

        ReplaceDesc.gameObject.SetActive(false);
        UnLockDesc.gameObject.SetActive(true);
        bool isUnLock = true;
        if (bloodData.GetBloodMixById(nId) == null)
        {
            isUnLock = false;
        }
        // Uses the same template 11808 as star-soul skills, with a dictionary string in place of
        // the unlock level.
        var unlockDesc = StrDictionary.GetClientDictionaryString(11808, skillData.Name, StrDictionary.GetClientDictionaryString(1672062));
        UIManager.SetLabel(UnLockDesc, ChatTool.SetTextColor(isUnLock ? ColorManager.ItemQualityColor[0] : ColorManager.ItemQualityColor[5], unlockDesc));

        UpdatePosition(bIsRight, pos);
        m_ButtonGo = go;
    }

    /// <summary>
    /// nId is the passive row itself. Neither the replace line nor the unlock line is shown.
    /// </summary>
    private void InitNormalPassiveSkill(int nId, bool bIsRight, Vector3 pos, GameObject go)
    {
        var skillPassiveData = FB_PassiveSkillBaseProvider.Instance.GetDataById(nId);
        if (skillPassiveData == null)
        {
            return;
        }
        UIManager.SetSkillIcon(Icon, skillPassiveData.Icon, 0);
        UIManager.SetLabel(Name, skillPassiveData.Name);
        UIManager.SetLabel(CDTime, Mathf.Max(0, GetCoolDownTime(skillPassiveData.CoolDownTime)) + Utils.Second);
        UIManager.SetLabel(SkillDesc, StrDictionary.GetClientDictionaryString(skillPassiveData.SkillDescId));
        ReplaceDesc.gameObject.SetActive(false);
        UnLockDesc.gameObject.SetActive(false);

        UpdatePosition(bIsRight, pos);
        m_ButtonGo = go;
    }

    /// <summary>
    /// Skill-ex row with no cooldown line. The description comes from GetSkillHurt at skill level
    /// 0.
    /// </summary>
    private void InitNormalBloodSkill(int nId, bool bIsRight, Vector3 pos, GameObject go)
    {
        var skillData = FB_SkillExProvider.Instance.GetDataById(nId);
        if (skillData == null)
        {
            return;
        }
        // Ids ending in the digit 1 use the icon name with "_00" appended. For example, 1201 takes
        // the suffixed icon and 1202 takes the plain one.
        if (nId % 10 == 1)
        {
            UIManager.SetSkillIcon(Icon, skillData.Icon + "_00", 0);
        }
        else
        {
            UIManager.SetSkillIcon(Icon, skillData.Icon, 0);
        }
        UIManager.SetLabel(Name, skillData.Name);
        // Two six-character codes inside the formatted description are swapped for others before
        // display.
        string desc = GetSkillHurt(nId, 0).Replace("43596b", "ffffff").Replace("1851a6", "399ff6");
        UIManager.SetLabel(SkillDesc, desc);
        ReplaceDesc.gameObject.SetActive(false);
        UnLockDesc.gameObject.SetActive(false);
        CDTime.gameObject.SetActive(false);

        UpdatePosition(bIsRight, pos);
        m_ButtonGo = go;
    }

    /// <summary>
    /// Shows the ShenShou row's Level instead of a cooldown, and puts that row's own description
    /// into the replace label.
    /// </summary>
    private void InitShenShouSkill(int nId, bool bIsRight, Vector3 pos, GameObject go)
    {
        var skillData = FB_ShenShouSkillProvider.Instance.GetDataById(nId);
        if (skillData == null)
        {
            return;
        }
        var skillPassiveData = FB_PassiveSkillBaseProvider.Instance.GetDataById(skillData.PassiveSkillId);
        if (skillPassiveData == null)
        {
            return;
        }

        UIManager.SetSkillIcon(Icon, skillPassiveData.Icon, 0);
        UIManager.SetLabel(Name, skillPassiveData.Name);
        CDTime.gameObject.SetActive(false);
        Level.gameObject.SetActive(true);
        UIManager.SetLabel(Level, skillData.Level.ToString());
        UIManager.SetLabel(SkillDesc, StrDictionary.GetClientDictionaryString(skillPassiveData.SkillDescId));
        UIManager.SetLabel(ReplaceDesc, StrDictionary.GetClientDictionaryString(skillData.SkillDescId));
        UnLockDesc.gameObject.SetActive(false);

        UpdatePosition(bIsRight, pos);
        m_ButtonGo = go;
    }

    /// <summary>
    /// 技能描述
    /// </summary>
    private string GetSkillHurt(int skillid, int skilllevel)
    {
        // Fills TheurgyDesc with one, two or three computed values, taken from the skill's
        // replacement calculation ids and stopping at the first missing row. With no first row it
        // returns an empty string.
        string Desc;
        var skillex = FB_SkillExProvider.Instance.GetDataById(skillid);
        var theurgy1 = FB_SkillCalculateProvider.Instance.GetDataById(skillex.GetTheurgyReplaceIDList(0));
        var theurgy2 = FB_SkillCalculateProvider.Instance.GetDataById(skillex.GetTheurgyReplaceIDList(1));
        var theurgy3 = FB_SkillCalculateProvider.Instance.GetDataById(skillex.GetTheurgyReplaceIDList(2));

        if (theurgy1 == null)
        {
            return "";
        }
        if (theurgy2 == null)
        {
            // Each value is BaseValue + SkillLevelValue + skilllevel * TheurgyLevelValue. For
            // example, BaseValue 100, SkillLevelValue 20, TheurgyLevelValue 5 and level 2 give
            // 130.
            Desc = string.Format(skillex.TheurgyDesc, theurgy1.BaseValue + theurgy1.SkillLevelValue + skilllevel * theurgy1.TheurgyLevelValue);
        }
        else if (theurgy3 == null)
        {
            Desc = string.Format(skillex.TheurgyDesc
            , theurgy1.BaseValue + theurgy1.SkillLevelValue + skilllevel * theurgy1.TheurgyLevelValue
            , theurgy2.BaseValue + theurgy2.SkillLevelValue + skilllevel * theurgy2.TheurgyLevelValue);
        }
        else
        {
            Desc = string.Format(skillex.TheurgyDesc
            , theurgy1.BaseValue + theurgy1.SkillLevelValue + skilllevel * theurgy1.TheurgyLevelValue
            , theurgy2.BaseValue + theurgy2.SkillLevelValue + skilllevel * theurgy2.TheurgyLevelValue
            , theurgy3.BaseValue + theurgy3.SkillLevelValue + skilllevel * theurgy3.TheurgyLevelValue);
        }
        return Desc;
    }

    /// <summary>
    /// 更新外部框大小
    /// </summary>
    private void UpdatePosition(bool bIsRight, Vector3 pos)
    {
        // Stacks the replace and unlock labels under the description with a 14-unit gap, skipping
        // hidden ones. It then sizes the background to the total depth plus 10 and places the tip
        // beside pos.
        Vector3 trans = SkillDesc.transform.localPosition;
        // Example: a description at y -40 with height 60 puts the replace label at y -114.
        trans.y -= SkillDesc.height + 14;
        ReplaceDesc.transform.localPosition = trans;
        if (ReplaceDesc.gameObject.activeSelf)
        {
            trans.y -= ReplaceDesc.height + 14;
        }
        UnLockDesc.transform.localPosition = trans;
        if (UnLockDesc.gameObject.activeSelf)
        {
            trans.y -= UnLockDesc.height;
        }
        // Continuing the example with the replace line hidden and a visible 30-high unlock label,
        // trans.y ends at -144, so Bg.height becomes 154.
        Bg.height = (int)(Mathf.Abs(trans.y)) + 10;
        int wt = Bg.width;
        // Shifts the tip half its width to the right or left of pos, depending on bIsRight.
        if (bIsRight)
        {
            pos.x += wt / 2f;
        }
        else
        {
            pos.x -= wt / 2f;
        }
        // Keeps the tip above the bottom edge. With manualHeight 720 (half 360) and a background
        // 154 high, any pos.y below -206 is raised to -206.
        float halfheight = UIRoot.list[0].manualHeight / 2f;
        if (pos.y + halfheight < Bg.height)
        {
            pos.y = Bg.height - halfheight;
        }
        transform.localPosition = pos;
    }

    /// <summary>
    /// 检测需要关闭
    /// </summary>
    private void CheckToClose()
    {
        // Editor and standalone builds check the left mouse button; other platforms check touches.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool bclose = true;
                Vector3 pos = Input.mousePosition;
                // A press that hits neither the background collider nor the opening button closes
                // the tip. Hits on other colliders do not keep it open.
                var arr = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(pos));
                foreach (var hit in arr)
                {
                    if (hit.collider.gameObject == Bg.gameObject)
                    {
                        bclose = false;
                        break;
                    }
                    if (hit.collider.gameObject == m_ButtonGo)
                    {
                        bclose = false;
                        break;
                    }
                }
                if (bclose)
                {
                    OnCloseBtnClick();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bclose = true;
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    Touch touch = Input.GetTouch(i);
                    // Any moving, ending or stationary touch keeps the tip open for this frame. So
                    // the tip can close only when every touch is beginning or cancelled and none
                    // hits the tip or its button.
                    if (touch.phase == TouchPhase.Moved ||
                        touch.phase == TouchPhase.Ended ||
                        touch.phase == TouchPhase.Stationary)
                    {
                        bclose = false;
                        break;
                    }

                    var arr = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay((Vector3)touch.position));
                    foreach (var hit in arr)
                    {
                        if (hit.collider.gameObject == Bg.gameObject)
                        {
                            bclose = false;
                            break;
                        }
                        if (hit.collider.gameObject == m_ButtonGo)
                        {
                            bclose = false;
                            break;
                        }
                    }

                    if (!bclose)
                    {
                        break;
                    }
                }

                if (bclose)
                {
                    OnCloseBtnClick();
                }
            }
        }
    }

    /// <summary>
    /// Divides the table's CDTime by 1000, so 1500 gives 1.5. A missing row gives 0.
    /// </summary>
    private float GetCoolDownTime(int nId)
    {
        float cdTime = 0f;
        var skillData = FB_CoolDownTimeProvider.Instance.GetDataById(nId);
        if (skillData != null)
        {
            cdTime = (float)skillData.CDTime / 1000f;
        }
        return cdTime;
    }

    public void OnCloseBtnClick()
    {
        UIManager.CloseUI(266);
    }

    public static void OnOpenStarSoulSkillTip(bool bSucc, object[] param)
    {
        // Parameters are read in the order of the event signature and cast one by one, so the
        // caller's object[] must match that order and those types.
        CEventManager.Instance.FireEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowStarSoulSkillTip, (int)param[0], (bool)param[1], (Vector3)param[2], (GameObject)param[3]);
    }

    public static void OnOpenBloodSkillTip(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent<int, int, bool, Vector3, GameObject>(EEventType.Event_ShowNormalBloodSkill, (int)param[0], (int)param[1], (bool)param[2], (Vector3)param[3], (GameObject)param[4]);
    }

    public static void OnOpenBloodNoSkillTip(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowBloodSkill, (int)param[0], (bool)param[1], (Vector3)param[2], (GameObject)param[3]);
    }

    public static void OnOpenNormalPassiceSkill(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowNormalPassiveSkill, (int)param[0], (bool)param[1], (Vector3)param[2], (GameObject)param[3]);
    }

    public static void OnOpenShenShouSkill(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent<int, bool, Vector3, GameObject>(EEventType.Event_ShowShenShouSkill, (int)param[0], (bool)param[1], (Vector3)param[2], (GameObject)param[3]);
    }
}
