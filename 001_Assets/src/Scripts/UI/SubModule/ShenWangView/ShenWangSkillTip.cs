/*
 * Shows a hero's base passive skill at its current level and at the next level. Awake caches the
 * widgets from the AttributeList, takes ShenWangDianData from the player data pool, and binds the
 * mask button to hide the tip. UpdateView stores the hero id and that hero's current level, then
 * runs UpdateCurrentSkill and UpdateNextSkill, both of which read those two fields. Skill rows are
 * keyed by heroId * 100 + level. The first passive id in a row supplies the displayed name and
 * icon.
 */
using UnityEngine;
using Shark;
using Client;

public class ShenWangSkillTip : ComponentBase {
    private ShenWangDianData m_ShenWangDianData;
    private int m_ShenWangHeroId;
    private int m_Level;
    GameObject m_Obj_NextDescRoot;
    GameObject m_Obj_Max;
    UILabel m_Lb_CurrentSkillName;
    UILabel m_Lb_CurrentSkillDesc;
    UILabel m_Lb_NextSkillName;
    UILabel m_Lb_NextSkillDesc;
    UIButton m_Btn_Mask;
    UISprite m_Sp_CurrentSkillIcon;
    UISprite m_Sp_NextSkillIcon;
    #region Unity API

    /// <summary>
    /// InitAttributes must run before BindEvents, because binding uses the cached mask button.
    /// </summary>
    public override void Awake() {
        InitAttributes();
        InitData();
        BindEvents();

        OnEnable();
        Start();
    }
    
    void InitData() {
        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
    }

    void Start() { 
    
    }
    #endregion

    public void UpdateView(int heroId) {
        m_ShenWangHeroId = heroId;
        // Must be set before both updates, because they build their table ids from it.
        m_Level = m_ShenWangDianData.GetGroupHeroBaseSkillLevel(heroId);
        UpdateCurrentSkill();
        UpdateNextSkill();
    }

    void UpdateCurrentSkill() {
       
        FB_HuanJingSkill Skill;
        // Level 0 looks up the level-1 row, so the level-1 description is shown while the name
        // reads "Lv.0". For example, hero 12 gives id 1201 at level 0 and id 1203 at level 3.
        if (m_Level == 0) {
            Skill = FB_HuanJingSkillProvider.Instance.GetDataById(m_ShenWangHeroId * 100 + 1);
        }
        else {
             Skill = FB_HuanJingSkillProvider.Instance.GetDataById(m_ShenWangHeroId * 100 + m_Level);
        }
        // A missing skill or passive row returns early and leaves the widgets showing the
        // previously viewed hero.
        if (Skill == null) {
            return;
        }
        FB_PassiveSkillBase PassivieBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(Skill.GetPassiveSkillIdList(0));
        if (PassivieBase==null) {
            return;
        }
     
        UIManager.SetLabel(m_Lb_CurrentSkillName, PassivieBase.Name + "Lv." + m_Level);
        UIManager.SetLabel(m_Lb_CurrentSkillDesc,Skill.SkillDes);
        UIManager.SetSkillIcon(m_Sp_CurrentSkillIcon, PassivieBase.Icon);
    }

    void UpdateNextSkill() {
        // For example, hero 12 at level 3 looks up 1204. A missing row is treated as max level and
        // falls back to the current row.
        FB_HuanJingSkill Skill = FB_HuanJingSkillProvider.Instance.GetDataById(m_ShenWangHeroId * 100 + m_Level + 1);
        bool IsMax   = false; 
      
        if (Skill == null) {
            IsMax = true;
            Skill = FB_HuanJingSkillProvider.Instance.GetDataById(m_ShenWangHeroId * 100 + m_Level);
        }
        if (Skill == null) {
            return;
        }

        FB_PassiveSkillBase PassivieBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(Skill.GetPassiveSkillIdList(0));
         if (PassivieBase==null) {
             return;
        }
        // The icon is set in both cases, so the max state shows the current skill's icon.
        UIManager.SetSkillIcon(m_Sp_NextSkillIcon, PassivieBase.Icon);
        
        if (IsMax == false) {
            
            UIManager.SetLabel(m_Lb_NextSkillName, PassivieBase.Name + "Lv." + (m_Level + 1));
            UIManager.SetLabel(m_Lb_NextSkillDesc, Skill.SkillDes);
        }
        else {
           
            // At max level only the name updates, showing the current level. The description label
            // keeps its old text because its panel is hidden below.
            UIManager.SetLabel(m_Lb_NextSkillName, PassivieBase.Name + "Lv." + m_Level); 
        }
        UIChecker.SetActive(m_Obj_NextDescRoot, !IsMax); //下一级的描述面板
        UIChecker.SetActive(m_Obj_Max, IsMax);//满级
    }
    
    #region Class API
    /// <summary>
    /// Clears the cached widget references, and OnDestroy calls it.
    /// </summary>
    private void PartMemberDispose() {
        m_Obj_NextDescRoot = null;
        m_Obj_Max = null;
        m_Lb_CurrentSkillName = null;
        m_Lb_CurrentSkillDesc = null;
        m_Lb_NextSkillName = null;
        m_Lb_NextSkillDesc = null;
        m_Btn_Mask = null;
        m_Sp_CurrentSkillIcon = null;
        m_Sp_NextSkillIcon = null;
    }
    public override void OnDestroy() {
        PartMemberDispose();
        OnDisable();
    }
    public override void OnEnable() {

    }
    public override void OnDisable() {

    }

    #endregion

    #region UI Event

    //点击背景退出
    private void Btn_Mask_OnClick() {
        // Hides the tip's own object rather than destroying it, so the cached widgets stay valid
        // for the next UpdateView.
        UIChecker.SetActive(gameObject,false);
    }
    #endregion
    #region private function
    private void InitAttributes() {
        AttributeList Attr = transform.GetComponent<AttributeList>();
        m_Obj_NextDescRoot = Attr.m_lstGameObj[0];
        m_Obj_Max = Attr.m_lstGameObj[1];
        m_Lb_CurrentSkillName = Attr.m_lstLabel[0];
        m_Lb_CurrentSkillDesc = Attr.m_lstLabel[1];
        m_Lb_NextSkillName = Attr.m_lstLabel[2];
        m_Lb_NextSkillDesc = Attr.m_lstLabel[3];
        m_Btn_Mask = Attr.m_lstUIButton[0];
        m_Sp_CurrentSkillIcon = Attr.m_lstSprite[0];
        m_Sp_NextSkillIcon = Attr.m_lstSprite[1];
    }

    private void BindEvents() {
        // Relies on InitAttributes having filled m_Btn_Mask.
        m_Btn_Mask.onClick.Add(new EventDelegate(new EventDelegate.Callback(Btn_Mask_OnClick)));
    }
    #endregion
}
