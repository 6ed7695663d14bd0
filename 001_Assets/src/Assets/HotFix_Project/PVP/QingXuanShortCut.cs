/*
 * Drives a two-tab shortcut panel for a camp activity, reading every figure from the shared
 * CSQingXuanData in the player data pool. One tab shows collection counts and buttons that path
 * the player to monsters or a submit NPC chosen by BattleCamp. The other shows boss health, red
 * and blue damage bars and the remaining small bosses. Three CEventManager events redraw these
 * parts; they are registered in OnEnable and removed in OnDisable, which OnDestroy also calls.
 */
using Shark;
using System;
using System.Text;
using UnityEngine;

public class QingXuanShortCut : ComponentBase
{
    /// <summary>
    /// Read through the game manager on every access, so each redraw uses whatever data object the
    /// pool holds at that moment.
    /// </summary>
    private CSQingXuanData CSQingXuanData { get { return GameManager.gameManager.PlayerDataPool.CSQingXuanData; } }

    #region Controler
    private GameObject m_ZhenYingPanel;
    private GameObject m_HuiMiePanel;

    private GameObject m_HuiMieActiveRoot;
    private GameObject m_HuiMieDeActiveRoot;

    private GameObject m_ZhenYingBtn2;
    private GameObject m_HuiMieBtn2;

    private GameObject m_Root2;
    private GameObject m_Root2Time;
    private GameObject m_HuimieActiveRoot;
    private GameObject m_HuimieDeActiveRoot;

    private GameObject m_DropIcon1;
    private GameObject m_DropIcon2;

    private UILabel m_CaiJiCount1;
    private UILabel m_CaiJiCount2;

    private UILabel m_BigBossBloodValue;
    private UILabel m_XianBloodValue;
    private UILabel m_LingBloodValue;
    private UILabel m_SmallBossCount;
    private UILabel m_SelfCampCount;
    private UILabel m_BossName;

    private UIProgressBar m_BloodProgressBar;
    private UIProgressBar m_RedProgressBar;
    private UIProgressBar m_BlueProgressBar;

    private UISprite m_ItemIcon2;
    private UISprite m_BossHeadIcon;

    private UIButton m_GotoNormalBtn;
    private UIButton m_GotoHighBtn;
    private UIButton m_SubmitNormalBtn;
    private UIButton m_SubmitHighBtn;
    #endregion

    /// <summary>
    /// SetAttributes must come first, because OnEnable uses the bound widgets, which are null until
    /// then.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    private void SetAttributes()
    {
        // Every index below must match the order of entries in the prefab's attribute list; moving
        // an entry binds the wrong widget, and reading past the end throws.
        AttributeList attrList = GetAttrList();
        m_ZhenYingPanel = attrList.m_lstGameObj[0];
        m_HuiMiePanel = attrList.m_lstGameObj[1];
        m_ZhenYingBtn2 = attrList.m_lstGameObj[2];
        m_HuiMieBtn2 = attrList.m_lstGameObj[3];
        m_Root2 = attrList.m_lstGameObj[4];
        m_Root2Time = attrList.m_lstGameObj[5];
        m_BloodProgressBar = attrList.m_lstGameObj[6].GetComponent<UIProgressBar>();
        m_HuimieActiveRoot = attrList.m_lstGameObj[7];
        m_HuimieDeActiveRoot = attrList.m_lstGameObj[8];
        m_RedProgressBar = attrList.m_lstGameObj[9].GetComponent<UIProgressBar>();
        m_BlueProgressBar = attrList.m_lstGameObj[10].GetComponent<UIProgressBar>();
        m_DropIcon1 = attrList.m_lstGameObj[11];
        m_DropIcon2 = attrList.m_lstGameObj[12];
        m_CaiJiCount1 = attrList.m_lstLabel[0];
        m_CaiJiCount2 = attrList.m_lstLabel[1];
        m_BigBossBloodValue = attrList.m_lstLabel[2];
        m_XianBloodValue = attrList.m_lstLabel[3];
        m_LingBloodValue = attrList.m_lstLabel[4];
        m_SmallBossCount = attrList.m_lstLabel[5];
        m_SelfCampCount = attrList.m_lstLabel[6];
        m_BossName = attrList.m_lstLabel[7];
        m_ItemIcon2 = attrList.m_lstSprite[0];
        m_BossHeadIcon = attrList.m_lstSprite[1];
        // The two tab buttons are wired but not kept. Both submit buttons share one handler
        // because the target NPC depends on BattleCamp, not on which button was pressed.
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(ZhenYingBntClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(HuiMieBntClick));
        m_GotoNormalBtn = attrList.m_lstUIButton[2];
        m_GotoNormalBtn.onClick.Add(new EventDelegate(GotoNormalBtnClick));
        m_GotoHighBtn = attrList.m_lstUIButton[3];
        m_GotoHighBtn.onClick.Add(new EventDelegate(GotoHighBtnClick));
        m_SubmitNormalBtn = attrList.m_lstUIButton[4];
        m_SubmitNormalBtn.onClick.Add(new EventDelegate(SubmitBtnClick));
        m_SubmitHighBtn = attrList.m_lstUIButton[5];
        m_SubmitHighBtn.onClick.Add(new EventDelegate(SubmitBtnClick));

        // The boss header comes from the fixed NPC row 526000. Its DataID keys the role base row,
        // whose CharModelID keys the model row that gives the head picture; each result is used
        // directly to key the next lookup.
        FB_CSQXuanSNpc bassDataId = FB_CSQXuanSNpcProvider.Instance.GetDataById(526000);
        UIManager.SetLabel(m_BossName,bassDataId.Name);
        FB_RoleBaseAttr roleBaseData = FB_RoleBaseAttrProvider.Instance.GetDataById(bassDataId.DataID);
        FB_CharModel charModelData = FB_CharModelProvider.Instance.GetDataById(roleBaseData.CharModelID);
        UIManager.SetSprite(m_BossHeadIcon, charModelData.HeadPic);
    }

    /// <summary>
    /// Always reopens on the camp tab and refreshes the time gate and collect icon before
    /// subscribing. The same method delegates are passed to UnRegisterEvent in OnDisable so they
    /// match.
    /// </summary>
    public override void OnEnable()
    {
        ZhenYingBntClick();
        UpdateRoot2Time();
        SetItemIcon2();
        CEventManager.Instance.RegisterEvent(EEventType.Event_QXuanUpdateZhenYingPanel, UpdateZhenYingPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_QXuanUpdateBossInfoPanel, UpdateBossPanel);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetQXGoToBossBtnActive, SetHuiMiePanelActive);

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_QXuanUpdateZhenYingPanel, UpdateZhenYingPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_QXuanUpdateBossInfoPanel, UpdateBossPanel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetQXGoToBossBtnActive, SetHuiMiePanelActive);
    }

    /// <summary>
    /// Switches to the boss tab only while this object is itself active; otherwise the call does
    /// nothing.
    /// </summary>
    public void ShowHuiMiePanel()
    {
        if(gameObject.activeSelf)
        {
            HuiMieBntClick();
        }
    }

    /// <summary>
    /// Exactly one of the two boss roots is visible: the first while active is true, the second
    /// otherwise.
    /// </summary>
    private void SetHuiMiePanelActive(bool active)
    {
        m_HuimieActiveRoot.SetActive(active);
        m_HuimieDeActiveRoot.SetActive(!active);
    }

    /// <summary>
    /// Re-checks the time gate on each Update while active, so the roots flip when the window opens
    /// or closes.
    /// </summary>
    public override void Update()
    {
        if (gameObject.activeSelf)
        {
            UpdateRoot2Time();
        }
    }

    /// <summary>
    /// CurServerTime is scaled by 10000 into 100 ns DateTime ticks, which treats it as
    /// milliseconds; only Hour and Minute are read. The first branch holds from 12:00 to 12:29, or
    /// whenever SubmitType is 2. For example, Root2 shows at 12:15 and Root2Time shows at 12:30.
    /// </summary>
    public void UpdateRoot2Time()
    {
        System.DateTime dateTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);
        if ((dateTime.Hour >= 12 && dateTime.Minute < 30 && dateTime.Hour < 13) || CSQingXuanData.SubmitType == 2)
        {
            if (!m_Root2.activeSelf)
            {
                m_Root2.SetActive(true);
            }
            if (m_Root2Time.activeSelf)
            {
                m_Root2Time.SetActive(false);
            }
        }
        else
        {
            if (m_Root2.activeSelf)
            {
                m_Root2.SetActive(false);
            }
            if (!m_Root2Time.activeSelf)
            {
                m_Root2Time.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Unregisters the handlers even when the object is destroyed without being disabled first.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    private void UpdateZhenYingPanel()
    {
        SetCaiJiCount1();
        SetCaiJiCount2();
        SetBtnState();
    }

    /// <summary>
    /// Shows the camp panel and the button leading to the other tab, then redraws the counts and
    /// buttons.
    /// </summary>
    private void ZhenYingBntClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_ZhenYingPanel.SetActive(true);
        m_HuiMiePanel.SetActive(false);
        m_ZhenYingBtn2.SetActive(false);
        m_HuiMieBtn2.SetActive(true);
        UpdateZhenYingPanel();
    }

    /// <summary>
    /// The boss roots follow Bossing at the moment of the switch and change afterwards only through
    /// Event_SetQXGoToBossBtnActive.
    /// </summary>
    private void HuiMieBntClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_ZhenYingPanel.SetActive(false);
        m_HuiMiePanel.SetActive(true);
        m_ZhenYingBtn2.SetActive(true);
        m_HuiMieBtn2.SetActive(false);
        SetHuiMiePanelActive(CSQingXuanData.Bossing);
        UpdateBossPanel();
    }

    /// <summary>
    /// Camps 1 and 2 each pick a sprite; any other camp leaves the icon as it was.
    /// </summary>
    private void SetItemIcon2()
    {
        switch (CSQingXuanData.BattleCamp)
        {
            case 1:
                UIManager.SetSprite(m_ItemIcon2, "collect_icon1");
                break;
            case 2:
                UIManager.SetSprite(m_ItemIcon2, "collect_icon2");
                break;
        }
    }

    /// <summary>
    /// SubmitType 0 shows both go-to buttons, 1 swaps the normal go-to for the normal submit, and 2
    /// swaps the high go-to for the high submit. Any other value leaves the buttons unchanged.
    /// </summary>
    private void SetBtnState()
    {
        switch (CSQingXuanData.SubmitType)
        {
            case 0:
                m_GotoNormalBtn.gameObject.SetActive(true);
                m_GotoHighBtn.gameObject.SetActive(true);
                m_SubmitNormalBtn.gameObject.SetActive(false);
                m_SubmitHighBtn.gameObject.SetActive(false);
                break;
            case 1:
                m_GotoNormalBtn.gameObject.SetActive(false);
                m_GotoHighBtn.gameObject.SetActive(true);
                m_SubmitNormalBtn.gameObject.SetActive(true);
                m_SubmitHighBtn.gameObject.SetActive(false);
                break;
            case 2:
                m_GotoNormalBtn.gameObject.SetActive(true);
                m_GotoHighBtn.gameObject.SetActive(false);
                m_SubmitNormalBtn.gameObject.SetActive(false);
                m_SubmitHighBtn.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// A full normal count shows a tip and stops; only exact equality with the max blocks.
    /// BattleCamp must be 1 or 2, or null reaches GoToTargetPos, whose non-submit branch reads its
    /// position.
    /// </summary>
    private void GotoNormalBtnClick()
    {
        if (CSQingXuanData.CollectNum == CSQingXuanData.MaxNumColllect)
        {
            MessageTipManager.ShowTips(1170053);
            return;
        }

        FB_CSQXuanSNpc generalMonsterSceneNpc = null;
        switch (CSQingXuanData.BattleCamp)
        {
            case 1:
                generalMonsterSceneNpc = FB_CSQXuanSNpcProvider.Instance.GetDataById(9001);
                break;
            case 2:
                generalMonsterSceneNpc = FB_CSQXuanSNpcProvider.Instance.GetDataById(9002);
                break;
        }

        GoToTargetPos(generalMonsterSceneNpc);
    }

    /// <summary>
    /// Same rule as the normal button, using the senior count and rows 9003 and 9004.
    /// </summary>
    private void GotoHighBtnClick()
    {
        if (CSQingXuanData.SeniorCollectNum == CSQingXuanData.MaxNumSeniorCollect)
        {
            MessageTipManager.ShowTips(1170053);
            return;
        }

        FB_CSQXuanSNpc superiorMonsterSceneNpc = null;
        switch (CSQingXuanData.BattleCamp)
        {
            case 1:
                superiorMonsterSceneNpc = FB_CSQXuanSNpcProvider.Instance.GetDataById(9003);
                break;
            case 2:
                superiorMonsterSceneNpc = FB_CSQXuanSNpcProvider.Instance.GetDataById(9004);
                break;
        }

        GoToTargetPos(superiorMonsterSceneNpc);
    }

    /// <summary>
    /// Picks the submit row by camp, though GoToTargetPos derives the same row again from
    /// BattleCamp in its submit branch.
    /// </summary>
    private void SubmitBtnClick()
    {
        FB_CSQXuanSNpc submitSceneNpc = null;
        switch (CSQingXuanData.BattleCamp)
        {
            case 1:
                submitSceneNpc = FB_CSQXuanSNpcProvider.Instance.GetDataById(526002);
                break;
            case 2:
                submitSceneNpc = FB_CSQXuanSNpcProvider.Instance.GetDataById(526003);
                break;
        }

        GoToTargetPos(submitSceneNpc, true);
    }

    /// <summary>
    /// Clears a running auto search so the new path replaces it. Non-submit targets use the fixed
    /// scene 1650 with the row's X and Z and the AutoPathCallBack callback. Submit targets use the
    /// row's own scene, ChangeSenceType 2 and OnSelectNPC, with dataId passed to BuildPath as an
    /// extra argument.
    /// </summary>
    private void GoToTargetPos(FB_CSQXuanSNpc csqXuanSNpc, bool isSubmit = false)
    {
        if (GameManager.gameManager.AutoSearch.IsAutoSearching == true)
        {
            GameManager.gameManager.AutoSearch.ClearData();
        }

        if (!isSubmit)
        {
            AutoSearchPoint point = new AutoSearchPoint(1650,csqXuanSNpc.PosX,csqXuanSNpc.PosZ);
            GameManager.gameManager.AutoSearch.BuildPath(point, true, true, 1.5f, AutoPathCallBack);
        }
        else
        {
            int dataId = -1;
            int curPlayerCamp = GameManager.gameManager.PlayerDataPool.CSQingXuanData.BattleCamp;
            switch (curPlayerCamp)
            {
                case 1:
                    dataId = 526002;
                    break;
                case 2:
                    dataId = 526003;
                    break;
                default:
                    break;
            }
            // A camp other than 1 or 2 leaves dataId at -1, so no path is built.
            if (dataId == -1)
            {
                return;
            }
            FB_CSQXuanSNpc submitNpc = FB_CSQXuanSNpcProvider.Instance.GetDataById(dataId);
            if (submitNpc != null)
            {
                AutoSearchPoint point = new AutoSearchPoint(submitNpc.SceneID, submitNpc.PosX, submitNpc.PosZ);
                point.ChangeSenceType = 2;
                GameManager.gameManager.AutoSearch.BuildPath(point, true, false, 2f, OnSelectNPC, dataId);
            }
        }
    }

    /// <summary>
    /// Reads the first parameter as a role base id, finds that character in the scene and makes the
    /// main player select it; if none is found, nothing happens.
    /// </summary>
    private void OnSelectNPC(object[] vParams)
    {
        int roldBaseAttrId = (int)vParams[0];
        Games.LogicObj.Obj_Character npcCharacter = (Games.LogicObj.Obj_Character)ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(roldBaseAttrId);
        if (npcCharacter != null)
        {
            ObjManager.Instance.MainPlayer.OnSelectTarget(npcCharacter);
        }
    }

    private void AutoPathCallBack(params object[] param)
    {
    }

    /// <summary>
    /// Builds an NGUI color tag followed by count/max: 3 of 5 gives "[FBFFFF]3/5", and 5 of 5 gives
    /// "[5fffb9]5/5".
    /// </summary>
    private void SetCaiJiCount1()
    {
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(CSQingXuanData.CollectNum == CSQingXuanData.MaxNumColllect ? "[5fffb9]" : "[FBFFFF]");
        sb.Append(CSQingXuanData.CollectNum);
        sb.Append("/");
        sb.Append(CSQingXuanData.MaxNumColllect);
        string coinConsumption = sb.ToString();
        MyStrBuilder.Recycle(sb);
        UIManager.SetLabel(m_CaiJiCount1, coinConsumption);
    }

    private void SetCaiJiCount2()
    {
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(CSQingXuanData.SeniorCollectNum == CSQingXuanData.MaxNumSeniorCollect ? "[5fffb9]" : "[FBFFFF]");
        sb.Append(CSQingXuanData.SeniorCollectNum);
        sb.Append("/");
        sb.Append(CSQingXuanData.MaxNumSeniorCollect);
        string coinConsumption = sb.ToString();
        MyStrBuilder.Recycle(sb);
        UIManager.SetLabel(m_CaiJiCount2, coinConsumption);
    }

    /// <summary>
    /// The health percent uses float division shown with two decimals, so 2500 of 10000 gives
    /// "25.00". A BossMaxHp of 0 yields infinity or NaN in both the label and the bar.
    /// </summary>
    private void UpdateBossPanel()
    {
        UIManager.SetLabel(m_BigBossBloodValue, StrDictionary.GetClientDictionaryString(1170085, string.Format("{0:N2}", ((float)CSQingXuanData.BossCurHp / (float)CSQingXuanData.BossMaxHp) * 100)));
        m_BloodProgressBar.Set((float)CSQingXuanData.BossCurHp / (float)CSQingXuanData.BossMaxHp);
        if(CSQingXuanData.RedDamage > 0)
        {
            // Damage is divided by 100,000 and then by 1,000, so 250,000,000 shows as "2.500". The
            // labels change only when damage is above zero, so a zero value keeps the previous
            // text.
            string redDamage = StrDictionary.GetClientDictionaryString(2003284, string.Format("{0:N3}", (CSQingXuanData.RedDamage / 100000f / 1000f)));
            UIManager.SetLabel(m_XianBloodValue, redDamage);
        }
        if(CSQingXuanData.BlueDamage > 0)
        {
            string blueDamage = StrDictionary.GetClientDictionaryString(2003284, string.Format("{0:N3}", (CSQingXuanData.BlueDamage / 100000f / 1000f)));
            UIManager.SetLabel(m_LingBloodValue, blueDamage);
        }
        // Both bars share one scale taken from the larger damage, so their lengths compare
        // directly.
        long damageMaxValue = GetDamageProgressMaxValue(CSQingXuanData.RedDamage >= CSQingXuanData.BlueDamage ? CSQingXuanData.RedDamage : CSQingXuanData.BlueDamage);
        m_RedProgressBar.Set((float)GetDamageProgressValue(CSQingXuanData.RedDamage, damageMaxValue));
        m_BlueProgressBar.Set((float)GetDamageProgressValue(CSQingXuanData.BlueDamage, damageMaxValue));

        // The drop icon marks the side with more damage; on a tie, including both at zero, the
        // icons keep their last state.
        if(CSQingXuanData.RedDamage > CSQingXuanData.BlueDamage && CSQingXuanData.RedDamage > 0)
        {
            m_DropIcon1.SetActive(true);
            m_DropIcon2.SetActive(false);
        }
        else if(CSQingXuanData.BlueDamage > CSQingXuanData.RedDamage && CSQingXuanData.BlueDamage > 0)
        {
            m_DropIcon1.SetActive(false);
            m_DropIcon2.SetActive(true);
        }

        // Remaining small bosses are the max minus both camps' kills; one color tag is used when
        // none remain and another otherwise.
        string hexColor = "";
        if (CSQingXuanData.NormalBossMaxCount - CSQingXuanData.RedKillNormalBossCount - CSQingXuanData.BuleKillNormalBossCount == 0)
        { 
            hexColor = "[FF5D6B]";
        }
        else
        {
            hexColor = "[5FFFB9]";
        }

        UIManager.SetLabel(m_SmallBossCount, hexColor + (CSQingXuanData.NormalBossMaxCount - CSQingXuanData.RedKillNormalBossCount - CSQingXuanData.BuleKillNormalBossCount));
        // The own-camp figure is that camp's kill count doubled, so 4 kills shows 8; any other
        // camp leaves the label unchanged.
        switch (CSQingXuanData.BattleCamp)
        {
            case 1:
                UIManager.SetLabel(m_SelfCampCount, StrDictionary.GetClientDictionaryString(1170085, CSQingXuanData.RedKillNormalBossCount * 2));
                break;
            case 2:
                UIManager.SetLabel(m_SelfCampCount, StrDictionary.GetClientDictionaryString(1170085, CSQingXuanData.BuleKillNormalBossCount* 2));
                break;
        }
    }

    /// <summary>
    /// Starts at 100,000,000 and multiplies by 10 while damage reaches 90% of the current cap,
    /// compared in float. Damage of 95,000,000 passes 90,000,000, so the cap becomes 1,000,000,000
    /// and is returned; damage of 50,000,000 returns 100,000,000. It returns 0 only after 20
    /// raises.
    /// </summary>
    private long GetDamageProgressMaxValue(long damage)
    {
        long maxValue = 100000000;
        for(int i = 0; i < 20;i++)
        {
            if(damage >= maxValue * 0.9f)
            {
                maxValue *= 10;
            }
            else
            {
                return maxValue;
            }
        }
        return 0;
    }

    /// <summary>
    /// A max of 0 gives infinity for positive damage or NaN for zero damage.
    /// </summary>
    private double GetDamageProgressValue(long damage,long max)
    {
       return (double)damage / (double)max;
    }
}
