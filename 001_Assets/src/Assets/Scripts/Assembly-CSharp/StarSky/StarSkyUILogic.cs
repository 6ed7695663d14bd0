/*
 * Drives a panel that lists the player's star-sky skills and lets the player unlock, upgrade,
 * equip and preview one of them. Awake binds the widgets, builds one list button per skill that
 * has a skill-ex row for the player's MenPai, then selects a button. Each button's GameObject name
 * ends in "_" plus a three-digit skill id. Selection, refresh and the cached reopen state all
 * recover the id by parsing that suffix. Upgrade and equip requests go to the server, and the
 * panel refreshes when the matching CEventManager events fire. The chosen index lives in the
 * shared player data pool and in per-role preferences.
 */
using System;
using System.Linq;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using View;
using Games.FakeObject;

/// <summary>
/// Shows the selected skill's description, together with one of three sub-panels chosen by its
/// level: unlock (NingJu), level-up, or max level.
/// </summary>
public class StarSkyUILogic : ComponentBase
{
    GameObject SkillListItem;
    Transform Table;
    UIButton ActiveBtn;
    UIButton NotActiveBtn;
    UILabel SkillDesc;
    GameObject NingJu;
    Transform NingJuDesc;
    UIItemCtrl NingJuItem;
    UILabel ItemName;
    GameObject LevelUp;
    Transform CurDesc;
    Transform NextDesc;
    UIItemCtrl ItemCtrl;
    UILabel ItemCtrlName;
    UILabel PayGold;
    GameObject MaxLevel;
    Transform MaxDesc;

    GameObject ShowSkillPanel;
    UISprite ShowSkillNameSprite;


    GameObject GoldItem;

    /// <summary>
    /// Shows the fake-object camera's render texture, so the 3D preview of the selected skill
    /// appears in the UI.
    /// </summary>
    UITexture m_TexFakeObj;

    AttributeList m_AttriList;

    Games.FakeObject.FakeObject FakeObj;

    /// <summary>
    /// Name prefix for list buttons whose skill level is above zero. The prefix is only for display
    /// state; parsing always reads the part after the underscore.
    /// </summary>
    const string ActiveName = "Active";
    const string LockName = "Lock";

    /// <summary>
    /// Position in PlayerDataPool.MenPaiSkills of the skill whose level feeds the SkillLevelValue
    /// term in SetSkillDesc.
    /// </summary>
    const int GODSKILLINDEX = 4;

    Games.SkillModle.OwnSkillData[] SkillData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.OwnSkillInfo;
        }
    }

    /// <summary>
    /// Reads and writes the equipped index held in the shared player data pool. UpdateShowButton
    /// compares it with CurSelectId, and ChangeSelectIndex persists it to preferences.
    /// </summary>
    int SelStarSkyIndex
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.SelStarSkyIndex;
        }

        set
        {
            GameManager.gameManager.PlayerDataPool.SelStarSkyIndex = value;
        }
    }

    StarSoulData StarSoulData
    {
        get { return GameManager.gameManager.PlayerDataPool.StarSoulData; }
    }

    /// <summary>
    /// Stays true until the first selection, so the automatic selection made when the panel opens
    /// plays no click sound.
    /// </summary>
    bool IsFirst = true;

    /// <summary>
    /// Set from player attributes in Awake, before the list is built. Every skill-ex lookup in this
    /// class is keyed by it.
    /// </summary>
    int MenPai = -1;

    /// <summary>
    /// -1 means nothing is selected yet. OnStarSkyEnable then picks a button; otherwise it only
    /// refreshes the panels for this id.
    /// </summary>
    int CurSelectId = -1;

    int AnimaId = -1;

    /// <summary>
    /// True while the skill preview panel is open. Update then keeps replaying the fake object's
    /// animation.
    /// </summary>
    bool IsShowSkill = false;

    float FakeObjAnimStartTime = 0f;
    /// <summary>
    /// Seconds that must pass since the last PlayAnim before UpdateFakeObj starts the animation
    /// again.
    /// </summary>
    float Duration = 5f;

    public override void Awake()
    {
        // InitAttr must run first: it assigns m_TexFakeObj and Table, which the next steps use.
        InitAttr();
        MenPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;

        // Reuses the scene's fake-object camera target texture, so the preview shows whatever that
        // camera renders under FakeObjRoot.
        m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        IsShowSkill = false;

        // MenPai has to be set before this call, because the skill-ex row for each list entry
        // depends on it.
        InitSkillList();

        // Registers the event handlers and selects an initial skill, so the panel is filled as
        // soon as it is created.
        this.OnEnable();

        // Requests per-frame Update calls, which drive UpdateFakeObj.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Widgets are taken by fixed position from the component's attribute list. Reordering entries
    /// in that list silently rebinds them.
    /// </summary>
    void InitAttr()
    {
        m_AttriList = this.GetAttrList();
        SkillListItem = m_AttriList.m_lstGameObj[0];
        Table = m_AttriList.m_lstGameObj[1].transform;
        ActiveBtn = m_AttriList.m_lstUIButton[0];
        ActiveBtn.onClick.Add(new EventDelegate(OnActiveBtnClick));
        NotActiveBtn = m_AttriList.m_lstUIButton[1];
        NotActiveBtn.onClick.Add(new EventDelegate(OnNotActiveBtnClick));
        SkillDesc = m_AttriList.m_lstLabel[0];
        NingJu = m_AttriList.m_lstGameObj[2];
        NingJuDesc = m_AttriList.m_lstGameObj[3].transform;
        NingJuItem = this.CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[4]);
        ItemName = m_AttriList.m_lstLabel[1];
        LevelUp = m_AttriList.m_lstGameObj[5];
        CurDesc = m_AttriList.m_lstGameObj[6].GetComponent<Transform>();
        NextDesc = m_AttriList.m_lstGameObj[7].GetComponent<Transform>();
        ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[8]);
        ItemCtrlName = m_AttriList.m_lstLabel[2];
        PayGold = m_AttriList.m_lstLabel[3];
        MaxLevel = m_AttriList.m_lstGameObj[9];
        MaxDesc = m_AttriList.m_lstGameObj[10].transform;
        ShowSkillPanel = m_AttriList.m_lstGameObj[11];
        ShowSkillNameSprite = m_AttriList.m_lstSprite[0];
        GoldItem = m_AttriList.m_lstGameObj[12];

        m_TexFakeObj = m_AttriList.m_lstTexture[0];
        

        m_AttriList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnHelpBtnClikc));
        m_AttriList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnLevelUpBtnClick));
        // Both buttons at indices 3 and 4 start the same upgrade request; CanLevelUp decides
        // whether it is sent.
        m_AttriList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnLevelUpBtnClick));
        m_AttriList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnShowSkillBtnClick));
    }

    public override void OnEnable()
    {
        // Registration here is undone one-for-one in OnDisable. Each handler re-reads state from
        // StarSoulData instead of trusting event arguments, except for the skill-ex id used in the
        // unlock tip.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateSTLevelUpItem, UpdateLevelUpReselt);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SelectStarSkyIndex, ChangeSelectIndex);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBindGold, OnMoneyChanged);
        // An item change can alter the unlock cost shown, so the unlock panel is redrawn. The
        // other panels are not redrawn here.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateNingJuPanel);
        OnStarSkyEnable();
    }

    public override void Update()
    {
        UpdateFakeObj();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateSTLevelUpItem, UpdateLevelUpReselt);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SelectStarSkyIndex, ChangeSelectIndex);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBindGold, OnMoneyChanged);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateNingJuPanel);
    }

    public override void OnDestroy()
    {
        // FakeObj is only created once ResetFakeObj finds a skin row, so it may still be null
        // here.
        if(FakeObj != null)
        {
            FakeObj.HideFakeObj(true);
        }
    }

    /// <summary>
    /// Selects the skill named by the button. For example, "Active_012" parses to id 12, and a name
    /// without an underscore or with a non-numeric suffix is ignored.
    /// </summary>
    public void OnSkillItemBtnClick(GameObject go)
    {
        if (!IsFirst)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        }

        IsFirst = false;

        string[] strs = go.name.Split('_');
        if (strs.Length < 2)
        {
            return;
        }
        // TryParse writes straight into CurSelectId. A failed parse therefore leaves it at 0 even
        // though the method returns.
        if (!int.TryParse(strs[1], out CurSelectId))
        {
            return;
        }

        // All buttons are re-enabled first, then the chosen one is disabled. A disabled button
        // marks the current selection.
        ClearAllBtn();

        var btn = go.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = false;
        }

        UpdateShowPanel();

        UpdateRightPanel();

        // Rebuilds the 3D preview for the new skill, after the panels have been updated.
        ResetFakeObj();

        // Stores 4000 + id so a later open can restore this selection through GetSelectButton. For
        // example, id 12 is cached as 4012.
        UIManager.AddCacheUIInfo(4000 + CurSelectId);
    }

    /// <summary>
    /// Requests equipping the selected skill; locked skills (level 0 or below) are refused locally.
    /// The outcome arrives through Event_SelectStarSkyIndex, handled by ChangeSelectIndex.
    /// </summary>
    public void OnNotActiveBtnClick()
    {
        if (StarSoulData.GetSkillLevel(CurSelectId, MenPai) <= 0)
        {
            return;
        }
        //通知服务器
        CG_SelectStarSkyIndex_Ask respond = new CG_SelectStarSkyIndex_Ask();
        respond.Index = CurSelectId;
        NetworkSystem.Instance.SendMessage(respond);
    }

    /// <summary>
    /// Shown only while the selected skill is the equipped one. It sends index -1 to unequip.
    /// </summary>
    public void OnActiveBtnClick()
    {
        //通知服务器
        CG_SelectStarSkyIndex_Ask respond = new CG_SelectStarSkyIndex_Ask();
        respond.Index = -1;
        NetworkSystem.Instance.SendMessage(respond);
    }

    /// <summary>
    /// Looks up the skill-ex id for the current selection and MenPai. The request is sent only if
    /// the item and gold checks pass.
    /// </summary>
    public void OnLevelUpBtnClick()
    {
        var exId = StarSoulData.GetSkillExId(CurSelectId, MenPai);
        if (!CanLevelUp(exId))
        {
            return;
        }

        StarSkyLevelUp(exId);
    }

    public void OnHelpBtnClikc()
    {
        //播放按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        var helpContent = StrDictionary.GetClientDictionaryString(4301);

        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(4302), helpContent, NGUIText.Alignment.Left, 0);
    }

    public void OnShowSkillBtnClick()
    {
        //播放按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        ShowSkill();
    }

    public void OnCloseShowSkillPanelBtnClick()
    {
        //播放按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        HideSkill();
    }








    /// <summary>
    /// 界面被打开时调用
    /// </summary>
    public void OnStarSkyEnable()
    {
        // On first open, restores the cached selection or falls back to the first list child.
        // Table must therefore have at least one child here.
        if (CurSelectId < 0)
        {
            var go = GetSelectButton();
            OnSkillItemBtnClick(go == null ? Table.GetChild(0).gameObject : go);
        }
        else
        {
            UpdateShowPanel();

            UpdateRightPanel();
        }
    }
    /// <summary>
    /// 获取选中的按钮游戏物体
    /// </summary>
    GameObject GetSelectButton()
    {
        // Accepts only cached values in the 4000–4999 range, i.e. those written by
        // OnSkillItemBtnClick. For example, 4012 gives index 12, which matches a child named
        // "Lock_012" or "Active_012"; anything else returns null.
        var cacheUIInfo = UIManager.GetCacheUIInfo();
        if (cacheUIInfo / 1000 != 4)
        {
            return null;
        }
        cacheUIInfo = Mathf.Max(0, cacheUIInfo % 1000);
        for (int i = 0; i < Table.childCount; i++)
        {
            var go = Table.GetChild(i).gameObject;
            string[] strs = go.name.Split('_');
            if (strs.Length < 2)
            {
                continue;
            }
            int nIndex = -1;
            if (!int.TryParse(strs[1], out nIndex))
            {
                continue;
            }
            if (cacheUIInfo == nIndex)
            {
                return go;
            }
        }
        return null;
    }

    /// <summary>
    /// Handler for Event_UpdateSTLevelUpItem. A level of exactly 1 after the update means the skill
    /// was just unlocked: it shows tip 4303 with the skill name and a distinct sound. Any higher
    /// level plays the ordinary success sound.
    /// </summary>
    void UpdateLevelUpReselt(int nSkillExId)
    {
        if (StarSoulData.GetSkillLevel(CurSelectId, MenPai) == 1)
        {
            var skillEx = FB_SkillExProvider.Instance.GetDataById(nSkillExId);
            if (skillEx != null)
            {
                MessageTipManager.ShowTips(4303, skillEx.Name);

                //播放超级成功音效
                GameManager.gameManager.SoundManager.PlaySoundEffect(21008, 1.0f);
            }
        }
        else
        {
            //播放成功音效
            GameManager.gameManager.SoundManager.PlaySoundEffect(21009, 1.0f);
        }

        // Level changes affect list labels, masks and red points, the bottom panel choice, and
        // whether equip is allowed, so all three are refreshed.
        UpdateButton();

        UpdateRightPanel();

        UpdateShowButton();
    }

    /// <summary>
    /// Gold affects red points, cost colouring and upgrade availability, so it gets the same
    /// refresh as a level-up.
    /// </summary>
    void OnMoneyChanged()
    {
        UpdateButton();

        UpdateRightPanel();

        UpdateShowButton();
    }

    /// <summary>
    /// 初始化技能列表
    /// </summary>
    void InitSkillList()
    {
        // Existing children of Table are reused by position, and more are instantiated from
        // SkillListItem only when the list is longer. nSkillCount counts only skills that were
        // shown, so skipped rows leave no gaps.
        if (Table == null)
        {
            return;
        }

        GameObject itemGo = null;
        Transform childTrans = null;
        UIButton btn = null;

        //基础技能列表
        var skillInitList = FB_SkillSkinBaseProvider.Instance.ListData;
        FB_SkillEx tbSkillEx = null;

        int nSkillCount = 0;
        for (int i = 0; i < skillInitList.Count; i++)
        {
            if (skillInitList[i] == null)
            {
                continue;
            }

            // Skills with no skill-ex row for this MenPai are skipped and get no button.
            tbSkillEx = FB_SkillExProvider.Instance.GetDataById(StarSoulData.GetSkillExId(skillInitList[i].Id, MenPai));

            if (tbSkillEx == null)
            {
                continue;
            }

            itemGo = null;
            if (nSkillCount < Table.childCount)
            {
                itemGo = Table.GetChild(nSkillCount).gameObject;
            }

            if (itemGo == null)
            {
                itemGo = GameObject.Instantiate(SkillListItem) as GameObject;
            }

            var itemTrans = itemGo.transform;

            //显示技能图标
            childTrans = itemTrans.Find("Icon");
            if (childTrans != null)
            {
                UIManager.SetSkillIcon(childTrans.GetComponent<UISprite>(), tbSkillEx.Icon);
            }

            //显示技能名称
            childTrans = itemTrans.Find("Name");
            if (childTrans != null)
            {
                UIManager.SetLabel(childTrans.GetComponent<UILabel>(), tbSkillEx.Name);
            }

            //显示技能等级
            int nLevel = StarSoulData.GetSkillLevel(skillInitList[i].Id, MenPai);
            // The padded id in the name is the only link from a button back to its skill. For
            // example, skill 7 at level 2 becomes "Active_007".
            itemGo.name = (nLevel > 0 ? ActiveName : LockName) + "_" + GetIndexName(skillInitList[i].Id);
            childTrans = itemTrans.Find("Mask");
            if (childTrans != null)
            {
                childTrans.gameObject.SetActive(nLevel <= 0);
            }

            childTrans = itemTrans.Find("Level");
            if (childTrans != null)
            {
                childTrans.gameObject.SetActive(nLevel > 0);
                if (nLevel > 0)
                {
                    var levelLabel = childTrans.GetComponent<UILabel>();
                    var skillExId = StarSoulData.GetSkillExId(skillInitList[i].Id, MenPai);

                    // The label reads current level over the max level. For example, "3/10" when
                    // StarSoulData reports a max of 10 for level 3.
                    UIManager.SetLabel(levelLabel, nLevel + "/" + StarSoulData.GetStarSkySkillMaxLevel(skillInitList[i].Id, nLevel, MenPai));
                }
            }

            //显示红点
            childTrans = itemTrans.Find("RedPoint");
            if (childTrans != null)
            {
                childTrans.gameObject.SetActive(StarSoulData.CanShowButtonStarSkyRedPoint(skillInitList[i].Id, MenPai));
            }

            //设置按钮回调
            btn = itemGo.GetComponent<UIButton>();
            if (btn != null)
            {
                // The per-iteration copy makes each closure keep its own button instead of sharing
                // the loop variable.
                var clickGo = itemGo;
                btn.onClick.Add(new EventDelegate(() => { OnSkillItemBtnClick(clickGo); }));
            }

            // Reparenting and resetting the local transform makes newly instantiated items sit
            // under Table at neutral position, rotation and scale.
            itemTrans.parent = Table;
            itemTrans.localPosition = Vector3.zero;
            itemTrans.localRotation = Quaternion.identity;
            itemTrans.localScale = Vector3.one;

            nSkillCount++;
        }

    }

    /// <summary>
    /// 清理所有按钮效果
    /// </summary>
    void ClearAllBtn()
    {
        UIButton btn = null;
        for (int i = 0; i < Table.childCount; i++)
        {
            btn = Table.GetChild(i).GetComponent<UIButton>();
            if (btn == null)
            {
                continue;
            }
            btn.isEnabled = true;
        }
    }

    /// <summary>
    /// 更新所有按钮状态
    /// </summary>
    void UpdateButton()
    {
        // Refreshes state in place for existing buttons, using the id parsed from each name.
        // Unlike InitSkillList, it creates and removes nothing.
        Transform targetTrans = null;
        string[] strs = null;
        int nIndex = -1;
        Transform childTrans = null;
        for (int i = 0; i < Table.childCount; i++)
        {
            targetTrans = Table.GetChild(i);
            strs = targetTrans.name.Split('_');
            if (strs.Length < 2)
            {
                continue;
            }
            if (!int.TryParse(strs[1], out nIndex))
            {
                continue;
            }

            int nLevel = StarSoulData.GetSkillLevel(nIndex, MenPai);

            childTrans = targetTrans.Find("Mask");
            if (childTrans != null)
            {
                childTrans.gameObject.SetActive(nLevel <= 0);
            }
            // Renaming keeps the prefix in step with the new level. The suffix is re-padded from
            // the parsed id, so parsing still returns the same id.
            targetTrans.name = (nLevel > 0 ? ActiveName : LockName) + "_" + GetIndexName(nIndex);
            childTrans = targetTrans.Find("Level");
            if (childTrans != null)
            {
                childTrans.gameObject.SetActive(nLevel > 0);
                var levelLabel = childTrans.GetComponent<UILabel>();
                var skillExId = StarSoulData.GetSkillExId(nIndex, MenPai);

                UIManager.SetLabel(levelLabel, nLevel + "/" + StarSoulData.GetStarSkySkillMaxLevel(nIndex, nLevel, MenPai));
            }
            childTrans = targetTrans.Find("RedPoint");
            if (childTrans != null)
            {
                childTrans.gameObject.SetActive(StarSoulData.CanShowButtonStarSkyRedPoint(nIndex, MenPai));
            }
        }
    }

    /// <summary>
    /// 更新上方显示
    /// </summary>
    void UpdateShowPanel()
    {
        // The scene's fake-object display is turned on before the lookup, even when the selected
        // skill has no skill-ex row and the button update is skipped.
        GameManager.gameManager.ActiveScene.ShowFakeObj();

        var tbSkillEx = FB_SkillExProvider.Instance.GetDataById(StarSoulData.GetSkillExId(CurSelectId, MenPai));

        if (tbSkillEx == null)
        {
            return;
        }

        UpdateShowButton();
    }

    void ResetFakeObj()
    {
        // Uses the skin-base row for the selected id. It sets the preview title sprite and the
        // list of fake-object ids.
        var skillExData = FB_SkillSkinBaseProvider.Instance.GetDataById(CurSelectId);
        if (skillExData == null)
        {
            return;
        }
        UIManager.SetSprite(ShowSkillNameSprite, skillExData.NameSprite);

        if (FakeObj == null)
        {
            FakeObj = new Games.FakeObject.FakeObject();
        }
        // The fake-object id list is indexed by MenPai / 10 - 1. For example, MenPai 20 picks
        // entry 1. The existing FakeObj is reinitialised rather than replaced.
        FakeObj.initFakeObject(skillExData.GetFakeObjIDList((MenPai / 10) - 1), GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
    }


    /// <summary>
    /// 更新激活与未激活按钮
    /// </summary>
    void UpdateShowButton()
    {
        // Three states. A locked skill shows a disabled equip button. An equipped skill shows
        // ActiveBtn, which unequips. Any other unlocked skill shows an enabled equip button.
        if (StarSoulData.GetSkillLevel(CurSelectId, MenPai) <= 0)
        {
            ActiveBtn.gameObject.SetActive(false);
            NotActiveBtn.gameObject.SetActive(true);
            NotActiveBtn.isEnabled = false;
            return;
        }

        if (SelStarSkyIndex == CurSelectId)
        {
            ActiveBtn.gameObject.SetActive(true);
            NotActiveBtn.gameObject.SetActive(false);
        }
        else
        {
            ActiveBtn.gameObject.SetActive(false);
            NotActiveBtn.gameObject.SetActive(true);
            NotActiveBtn.isEnabled = true;
        }
    }


    /// <summary>
    /// 切换底部面板
    /// </summary>
    void UpdateRightPanel()
    {
        // If the selected skill has no skill-ex row, the description and all three sub-panels keep
        // their previous content.
        var skillEx = FB_SkillExProvider.Instance.GetDataById(StarSoulData.GetSkillExId(CurSelectId, MenPai));
        if (skillEx == null)
        {
            return;
        }

        UIManager.SetLabel(SkillDesc, skillEx.SkillType);

        // Hides all three sub-panels first, so exactly one is made visible below.
        SetAllPanelFalse();

        int nSkillLevel = StarSoulData.GetSkillLevel(CurSelectId, MenPai);
        if (nSkillLevel <= 0)
        {
            NingJu.SetActive(true);
            UpdateNingJuPanel();
        }
        else
        {
            if (!StarSoulData.IsSkillMaxLevel(CurSelectId, MenPai, nSkillLevel))
            {
                LevelUp.SetActive(true);
                UpdateLevelUpPanel();
            }
            else
            {
                MaxLevel.SetActive(true);

                UpdateMaxLevelPanel();
            }
        }
    }

    /// <summary>
    /// 更新凝聚面板
    /// </summary>
    void UpdateNingJuPanel()
    {
        // The description is written before the skill-ex check, so it still updates when the cost
        // lookup fails.
        SetSkillDesc(NingJuDesc, CurSelectId, MenPai);
        var skillEx = FB_SkillExProvider.Instance.GetDataById(StarSoulData.GetSkillExId(CurSelectId, MenPai));
        if (skillEx == null)
        {
            return;
        }

        //当前等级技能
        int nCurLevelId = skillEx.TheurgyUpID + StarSoulData.GetSkillLevel(skillEx.SkillExID);

        var skillLevel = FB_SkillLevelProvider.Instance.GetDataById(nCurLevelId);
        if (skillLevel == null)
        {
            return;
        }

        if (NingJuItem == null)
        {
            return;
        }
        NingJuItem.SetNeedCount(skillLevel.PayItem);

        Games.Item.CItem itemTmp = NingJuItem.Item;

        if (itemTmp == null)
        {
            itemTmp = new Games.Item.CItem();
        }
        // CleanUp resets the reused item before its id and count are set from the backpack, so no
        // earlier values carry over.
        itemTmp.CleanUp();

        itemTmp.ItemId = skillLevel.ItemID;

        //拥有物品数量
        itemTmp.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(skillLevel.ItemID);

        NingJuItem.SetNeedCount(skillLevel.PayItem);

        //改变物品显示
        NingJuItem.ChangeItem(itemTmp);

        UIManager.SetLabel(ItemName, itemTmp.GetName());
    }

    /// <summary>
    /// 是否可以升级
    /// </summary>
    bool CanLevelUp(int nSkillExId)
    {
        var skillEx = FB_SkillExProvider.Instance.GetDataById(StarSoulData.GetSkillExId(CurSelectId, MenPai));
        if (skillEx == null)
        {
            return false;
        }
        //当前等级技能
        int nCurLevelId = skillEx.TheurgyUpID + StarSoulData.GetSkillLevel(skillEx.SkillExID);
        var skillLevel = FB_SkillLevelProvider.Instance.GetDataById(nCurLevelId);
        if (skillLevel == null)
        {
            return false;
        }

        // Tip 2430 names the missing item, but only if the common item table has a row for it.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(skillLevel.ItemID) < skillLevel.PayItem)
        {
            var itemTab = FB_CommonItemProvider.Instance.GetDataById(skillLevel.ItemID);
            if (itemTab != null)
            {
                MessageTipManager.ShowTips(2430, itemTab.Name);
            }
            return false;
        }

        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(skillLevel.GoldType) < skillLevel.PayGold)
        {
            MessageTipManager.ShowTips(460);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sends only the skill-ex id; the level change is reported back through
    /// Event_UpdateSTLevelUpItem.
    /// </summary>
    void StarSkyLevelUp(int nSkillExId, int param2 = -1)
    {
        CG_UpgradeShenTongLevel_Ask respond = new CG_UpgradeShenTongLevel_Ask();
        respond.ShenTongId = nSkillExId;
        NetworkSystem.Instance.SendMessage(respond);
    }

    /// <summary>
    /// 更新升级面板
    /// </summary>
    void UpdateLevelUpPanel()
    {
        // Shows the current-level text and, by adding one level, the next-level text side by side.
        SetSkillDesc(CurDesc, CurSelectId, MenPai);
        SetSkillDesc(NextDesc, CurSelectId, MenPai, 1);
        var skillEx = FB_SkillExProvider.Instance.GetDataById(StarSoulData.GetSkillExId(CurSelectId, MenPai));
        if (skillEx == null)
        {
            return;
        }

        //当前等级技能
        int nCurLevelId = skillEx.TheurgyUpID + StarSoulData.GetSkillLevel(skillEx.SkillExID);
        var skillLevel = FB_SkillLevelProvider.Instance.GetDataById(nCurLevelId);
        if (skillLevel == null)
        {
            return;
        }

        // The item slot is hidden by default and shown only when the cost row names an item
        // (ItemID 0 or above).
        ItemCtrl.gameObject.SetActive(false);
        if (skillLevel.ItemID >= 0)
        {
            ItemCtrl.gameObject.SetActive(true);
            Games.Item.CItem itemTmp = ItemCtrl.Item;

            if (itemTmp == null)
            {
                itemTmp = new Games.Item.CItem();
            }
            itemTmp.CleanUp();
            itemTmp.ItemId = skillLevel.ItemID;

            //拥有物品数量
            itemTmp.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemTmp.ItemId);

            ItemCtrl.SetNeedCount(skillLevel.PayItem);

            //改变物品显示
            ItemCtrl.ChangeItem(itemTmp);

            if (itemTmp.GetCommonItemTab != null)
            {
                UIManager.SetLabel(ItemCtrlName, itemTmp.GetName());
            }
        }

        // The gold cost label is always written. Its colour reflects whether the player's money of
        // the row's GoldType covers PayGold.
        long money = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(skillLevel.GoldType);
        UIManager.SetLabel(PayGold, skillLevel.PayGold.ToString());
        UIManager.SetLabelColorByEnough(PayGold, skillLevel.PayGold <= money);

    }

    /// <summary>
    /// 更新满级面板
    /// </summary>
    void UpdateMaxLevelPanel()
    {
        SetSkillDesc(MaxDesc, CurSelectId, MenPai);
    }


    /// <summary>
    /// 神通效果文字
    /// </summary>
    void SetSkillDesc(Transform nTrans, int nId, int nMenPai, int nAddLevel = 0)
    {
        string desc = null;
        int nSkillLvl = StarSoulData.GetSkillLevel(nId, nMenPai) + nAddLevel;
        if (nSkillLvl<=0)
        {
            var skillEx1 = FB_SkillSkinBaseProvider.Instance.GetDataById(nId);
            if (skillEx1 == null)
            {
                return;
            }
            desc = skillEx1.UnlockDesc;
        }
        else
        {
            // Every early return below leaves the label unchanged.
            var skillEx = FB_SkillExProvider.Instance.GetDataById(StarSoulData.GetSkillExId(nId, MenPai));
            if (skillEx == null)
            {
                return;
            }
            var occData = FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
            if (occData == null)
            {
                return;
            }
            if (GameManager.gameManager.PlayerDataPool.MenPaiSkills.Count <= GODSKILLINDEX)
            {
                return;
            }
            // The level of the skill at MenPaiSkills[GODSKILLINDEX] scales each value through
            // SkillLevelValue.
            int nGodSkillLv =StarSoulData.GetSkillLevel(GameManager.gameManager.PlayerDataPool.MenPaiSkills[GODSKILLINDEX]);

            // Up to three calculation rows fill TheurgyDesc placeholders, and the count of
            // arguments follows how many rows exist. Each value is BaseValue + godLevel ×
            // SkillLevelValue + level × TheurgyLevelValue. For example, base 10, god level 3 × 2
            // and level 4 × 5 give 36.
            var skillCalculateData1 = FB_SkillCalculateProvider.Instance.GetDataById(skillEx.GetTheurgyReplaceIDList(0));
            var skillCalculateData2 = FB_SkillCalculateProvider.Instance.GetDataById(skillEx.GetTheurgyReplaceIDList(1));
            var skillCalculateData3 = FB_SkillCalculateProvider.Instance.GetDataById(skillEx.GetTheurgyReplaceIDList(2));
            if (skillCalculateData1 == null)
            {
                return;
            }
            if (skillCalculateData2 == null)
            {
                desc = string.Format(skillEx.TheurgyDesc,
                  skillCalculateData1.BaseValue + nGodSkillLv * skillCalculateData1.SkillLevelValue + nSkillLvl * skillCalculateData1.TheurgyLevelValue);
            }
            else if (skillCalculateData3 == null)
            {
                desc = string.Format(skillEx.TheurgyDesc,
                   skillCalculateData1.BaseValue + nGodSkillLv * skillCalculateData1.SkillLevelValue + nSkillLvl * skillCalculateData1.TheurgyLevelValue,
                   skillCalculateData2.BaseValue + nGodSkillLv * skillCalculateData2.SkillLevelValue + nSkillLvl * skillCalculateData2.TheurgyLevelValue);
            }
            else
            {
                desc = string.Format(skillEx.TheurgyDesc,
                   skillCalculateData1.BaseValue + nGodSkillLv * skillCalculateData1.SkillLevelValue + nSkillLvl * skillCalculateData1.TheurgyLevelValue,
                   skillCalculateData2.BaseValue + nGodSkillLv * skillCalculateData2.SkillLevelValue + nSkillLvl * skillCalculateData2.TheurgyLevelValue,
                   skillCalculateData3.BaseValue + nGodSkillLv * skillCalculateData3.SkillLevelValue + nSkillLvl * skillCalculateData3.TheurgyLevelValue);

            }
        }


        //说明
        var descTrans = nTrans.Find("Desc");
        UILabel descLabel = null;
        if (descTrans != null)
        {
            descLabel = descTrans.GetComponent<UILabel>();
            if (descLabel != null)
            {
                UIManager.SetLabel(descLabel, desc);
            }
        }
    }

    /// <summary>
    /// 设置所有面板关闭
    /// </summary>
    void SetAllPanelFalse()
    {
        // Hides the unlock, level-up and max-level sub-panels; UpdateRightPanel then turns one
        // back on.
        NingJu.SetActive(false);
        LevelUp.SetActive(false);
        MaxLevel.SetActive(false);
    }


    /// <summary>
    /// 根据门派获取使用的技能
    /// </summary>
    int GetUsedSkillValueSymbolByMenPai()
    {
        // Picks the preference field for the current SelectRoleNum (0 to 3). Any other value gives
        // 0.
        int nTemp1 = 0;
        switch (GameManager.gameManager.SelectRoleNum)
        {
            case 0:
                nTemp1 = PlayerPreferenceData.UsedSkillValueSymbolJL;
                break;
            case 1:
                nTemp1 = PlayerPreferenceData.UsedSkillValueSymbolLX;
                break;
            case 2:
                nTemp1 = PlayerPreferenceData.UsedSkillValueSymbolQM;
                break;
            case 3:
                nTemp1 = PlayerPreferenceData.UsedSkillValueSymbolQL;
                break;
        }

        return nTemp1;
    }

    /// <summary>
    /// 设置门派使用技能索引
    /// </summary>
    void SetUsedSkillValueSymbolByMenPai(int valueSymbol)
    {
        // Writes to the preference field for the current SelectRoleNum. Values outside 0 to 3 are
        // ignored.
        switch (GameManager.gameManager.SelectRoleNum)
        {
            case 0:
                PlayerPreferenceData.UsedSkillValueSymbolJL = valueSymbol;
                break;

            case 1:
                PlayerPreferenceData.UsedSkillValueSymbolLX = valueSymbol;
                break;

            case 2:
                PlayerPreferenceData.UsedSkillValueSymbolQM = valueSymbol;
                break;

            case 3:
                PlayerPreferenceData.UsedSkillValueSymbolQL = valueSymbol;
                break;
        }
    }

    /// <summary>
    /// 设置当前选择的技能
    /// </summary>
    void SetCurSelectSkillExId(int nId)
    {
        // The preference packs the selected index above 100000 and keeps the lower five digits
        // untouched. For example, a stored 300012 with nId 5 becomes 500012. A negative nId is
        // stored as 0.
        int nTemp1 = GetUsedSkillValueSymbolByMenPai() % 100000;
        if (nId < 0)
        {
            nId = 0;
        }
        SetUsedSkillValueSymbolByMenPai(nId * 100000 + nTemp1);
    }

    /// <summary>
    /// 获取当前选择的技能
    /// </summary>
    int GetCurSelectedSkillExId(int nMenPai)
    {
        // Recovers the index packed by SetCurSelectSkillExId. For example, 500012 / 100000 gives
        // 5, which is then mapped to a skill-ex id for nMenPai.
        var nCurSelIndex = GetUsedSkillValueSymbolByMenPai() / 100000;

        return StarSoulData.GetSkillExId(nCurSelIndex, nMenPai);
    }

    string GetIndexName(int nIndex)
    {
        // Left-pads the id with zeros to three digits: 7 becomes "007", 42 becomes "042", and 123
        // is unchanged. Parsing strips the zeros again.
        var strName = nIndex.ToString();
        if (nIndex < 10)
        {
            strName = "00" + nIndex.ToString();
        }
        else if (nIndex < 100)
        {
            strName = "0" + nIndex.ToString();
        }

        return strName;
    }


    /// <summary>
    /// Handler for Event_SelectStarSkyIndex. It saves the new index to preferences and shows tip
    /// 4306 naming the newly equipped skill. If the new index maps to no skill, it shows tip 4307
    /// naming the current selection instead.
    /// </summary>
    void ChangeSelectIndex()
    {
        SetCurSelectSkillExId(SelStarSkyIndex);

        //显示提示
        var skillEx = FB_SkillExProvider.Instance.GetDataById(StarSoulData.GetSkillExId(SelStarSkyIndex, MenPai));

        if (skillEx != null)
        {
            MessageTipManager.ShowTips(4306, skillEx.Name);
        }
        else
        {
            skillEx = FB_SkillExProvider.Instance.GetDataById(StarSoulData.GetSkillExId(CurSelectId, MenPai));

            if (skillEx != null)
            {
                MessageTipManager.ShowTips(4307, skillEx.Name);
            }
        }

        UpdateShowButton();

        // Tells other listeners that skill info has changed, with the argument false.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSkillInfo, false);
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    void ShowSkill()
    {
        // Opens the preview panel, starts the animation, and records the start time used by
        // UpdateFakeObj's replay timer.
        ShowSkillPanel.SetActive(true);

        if (FakeObj != null)
        {
            FakeObj.ShowFakeObj();
        }

        FakeObj.PlayAnim();

        IsShowSkill = true;

        FakeObjAnimStartTime = Time.time;
    }

    void HideSkill()
    {
        // HideFakeObj(false) is used here, while OnDestroy uses HideFakeObj(true).
        ShowSkillPanel.SetActive(false);

        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(false);
        }

        IsShowSkill = false;
    }

    void UpdateFakeObj()
    {
        // While the preview panel is open, the animation is replayed once the object plays
        // something other than its AnimaId and at least Duration seconds have passed since the
        // last start. For example, an animation started at t=10 that ends at t=12 is replayed at
        // t=15.
        if (!IsShowSkill)
        {
            return;
        }

        if (FakeObj.ObjAnim.AnimLogic != null)
        {
            if (FakeObj.ObjAnim.AnimLogic.CurAnimId != FakeObj.AnimaId)
            {
                if ((Time.time - FakeObjAnimStartTime) >= Duration)
                {
                    FakeObj.PlayAnim();
                    FakeObjAnimStartTime = Time.time;
                }
            }
        }
    }

}
