/*
 * Shows a hero's legend panel: story title and text, its passive skill with lock state and level,
 * the item costs of the next skill level, and a red point on the get-skill button. UpdateView is
 * the entry point and does nothing when it receives the same hero id as last time. While the
 * component is enabled, Event_UpdateShenWangLegendSkillInfo refreshes the skill, cost and red
 * point parts without that same-id check. Skill rows are keyed heroId*100+level, and a missing
 * next row marks the maximum level. The skill button loads a tip sub-panel once and reuses it
 * afterwards. The get-skill button sends an unlock message when the hint check returns 0, and
 * otherwise shows a tip chosen by the status code.
 */
using Shark;
using UnityEngine;

public class ShenWangLegendLogic : ComponentBase
{
   #region member field and property

   /// <summary>
   /// Starts at -1, so the first UpdateView call with any real id always passes the same-id check.
   /// </summary>
   private int m_ShenWangHeroId;
   private ShenWangDianData m_ShenWangDianData;
   /// <summary>
   /// Computed once from ItemShowType.ShenWangDianConsume and passed to ChangeItem for every cost
   /// item.
   /// </summary>
   private int m_BitNum;
   /// <summary>
   /// Hex color string read by Utils.GetColorByString for the locked skill description.
   /// </summary>
   private const string m_LockColor = "818181";
   private const string m_NameNormalColor = "EFE5AC";
   #endregion
   #region UI Components

   //Transform
   //GameObject
   private GameObject m_Obj_Lock;
   private GameObject m_Obj_Max;
   private GameObject m_Panel_Opt;
   private GameObject m_Obj_GetSkillRedPoint;
   private GameObject m_Panel_ConsumeItemList;
   private GameObject m_Obj_TipRoot;
   private UIGrid m_Grid_ConsumeList;
   private GameObject m_SkillTipObj;
   private ShenWangSkillTip m_ShenWangSkillTipLogic;
   //UILable
   private UILabel m_Lb_LegendTitle;
   private UILabel m_Lb_LegendDesc;
   private UILabel m_Lb_SkillName;
   private UILabel m_Lb_SkillType;
   private UILabel m_Lb_SkillDesc;
   //UISprite
   //UIButton
   private UIButton m_Btn_Skill;
   private UIButton m_Btn_GetSkill;
   //UITexture
   //UIToggle
   //UISlider
   //UripBar
   //UISprite
   private UISprite m_Sp_SkillIcon;
   //Animation
   //SkeletonGraphic

   #endregion

   public override void Awake()
   {
      InitAttributes();
      InitData();
      BindEvents();
      OnEnable();
      Start();
   }

   private void InitData()
   {
      m_ShenWangHeroId = -1;
      m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
      m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.ShenWangDianConsume);
      // Needs m_Panel_ConsumeItemList, so InitAttributes must run before InitData in Awake.
      m_Grid_ConsumeList = m_Panel_ConsumeItemList.GetComponent<UIGrid>();
   }

   private void Start()
   {
      
   }

   /// <summary>
   /// 设置传奇信息界面
   /// </summary>
   public void UpdateView(int heroId)
   {
      // Calling again with the same hero after its data has changed does nothing. Those refreshes
      // arrive through UpdateSkillInfoAfterOpt instead.
      if (m_ShenWangHeroId == heroId)
      {
         return;
      }
      m_ShenWangHeroId = heroId;
      SetLegendDesc();
      UpdateSkillInfo();
      UpdateConsume();
      UpdateRedPoint();
   }

   public override void OnDestroy()
   {
      PartMemberDispose();
      OnDisable();
   }
   /// <summary>
   /// 设置传奇描述
   /// </summary>
   private void SetLegendDesc()
   {
      FB_HuanJingBase heroDataConfig = FB_HuanJingBaseProvider.Instance.GetDataById(m_ShenWangHeroId);
      if (heroDataConfig == null)
      {
         return;
      }
      UIManager.SetLabel(m_Lb_LegendTitle,heroDataConfig.StoryTitle);
      UIManager.SetLabel(m_Lb_LegendDesc,heroDataConfig.StoryInfo);
   }
   /// <summary>
   /// 更新技能信息
   /// </summary>
   private void UpdateSkillInfo()
   {
      // Skill level 0 means the skill is locked, and the level 1 row is shown in its place. For
      // hero 15, level 0 reads row 1501 and level 3 reads row 1503.
      int skillLevel = m_ShenWangDianData.GetGroupHeroBaseSkillLevel(m_ShenWangHeroId);
      FB_HuanJingSkill heroSkillDataConfig;
      if (skillLevel == 0)
      {
         heroSkillDataConfig = FB_HuanJingSkillProvider.Instance.GetDataById(m_ShenWangHeroId * 100 + 1);
      }
      else
      {
         heroSkillDataConfig = FB_HuanJingSkillProvider.Instance.GetDataById(m_ShenWangHeroId * 100 + skillLevel);
      }
      if (heroSkillDataConfig == null)
      {
         return;
      }

      // The first passive skill id in the row supplies the name and icon. The row itself supplies
      // the description.
      FB_PassiveSkillBase skillConfig = FB_PassiveSkillBaseProvider.Instance.GetDataById(heroSkillDataConfig.GetPassiveSkillIdList(0));
      if (skillConfig == null)
      {
         return;
      }
      
      UIManager.SetLabel(m_Lb_SkillName,skillConfig.Name);
      UIManager.SetLabel(m_Lb_SkillDesc,heroSkillDataConfig.SkillDes);
      // A locked skill shows the lock object and a gray (818181) description. An unlocked skill
      // hides the lock and uses white.
      if (skillLevel == 0)
      {
         UIChecker.SetActive(m_Obj_Lock,true);
         m_Lb_SkillDesc.color = Utils.GetColorByString(m_LockColor);
      }
      else
      {
         UIChecker.SetActive(m_Obj_Lock,false);
         m_Lb_SkillDesc.color = Color.white;
      }
      UIManager.SetSkillIcon(m_Sp_SkillIcon,skillConfig.Icon);
      // For hero 15 at level 3 this checks row 1504: a missing row gives "LV.MAX", otherwise the
      // label shows "Lv.3". At level 0 with row 1501 present, the label reads "Lv.0".
      if (FB_HuanJingSkillProvider.Instance.GetDataById(m_ShenWangHeroId * 100 + skillLevel + 1) == null)
      {
         UIManager.SetLabel(m_Lb_SkillType, "LV.MAX");
      }
      else
      {
         UIManager.SetLabel(m_Lb_SkillType, "Lv."+skillLevel);
      }
   }
   /// <summary>
   /// 更新技能升级消耗
   /// </summary>
   private void UpdateConsume()
   {
      int skillLevel = m_ShenWangDianData.GetGroupHeroBaseSkillLevel(m_ShenWangHeroId);
      // At max level the max marker is shown and the operation panel hidden, and no costs are
      // built.
      if (FB_HuanJingSkillProvider.Instance.GetDataById(m_ShenWangHeroId * 100 + skillLevel + 1) == null)
      {
         UIChecker.SetActive(m_Obj_Max,true);
         UIChecker.SetActive(m_Panel_Opt,false);
         return;        
      }
      else
      {
         UIChecker.SetActive(m_Obj_Max,false);
         UIChecker.SetActive(m_Panel_Opt,true);
      }
      // Costs come from the current level's row. For hero 15 at level 0 that is row 1500; if the
      // row is missing, the cost list keeps whatever it showed before.
      FB_HuanJingSkill heroSkillDataConfig = FB_HuanJingSkillProvider.Instance.GetDataById(m_ShenWangHeroId * 100 + skillLevel);
      if (heroSkillDataConfig == null)
      {
         return;
      }
      int count = 0;
      for (int i = 0; i < heroSkillDataConfig.CostItemIdListLength; i++)
      {
         int dataId = heroSkillDataConfig.GetCostItemIdList(i);
         // Negative ids are skipped. count advances only for filled slots, so valid ids fill
         // consecutive children starting at child 0.
         if (dataId >= 0)
         {
            UIItemCtrl itemCtrl;
            // Existing children are reused first. Extra slots come from the object pool as big
            // square items scaled to 0.95.
            if (count < m_Panel_ConsumeItemList.transform.childCount)
            {
               GameObject temp = m_Panel_ConsumeItemList.transform.GetChild(count).gameObject;
               itemCtrl = this.CheckAndAddComp<UIItemCtrl>(temp);
            }
            else
            {
               var itemTeamPrefab = CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Big);
               itemCtrl = Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemBig", m_Panel_ConsumeItemList, true, itemTeamPrefab);
               itemCtrl.transform.localScale = Vector3.one * 0.95f;
            }
            UIChecker.SetActive(itemCtrl.gameObject, true);
            Games.Item.CItem item = new Games.Item.CItem();
            item.ItemId = dataId;
            // The owned count comes from the backpack and is cast to int. The needed count is read
            // from the cost count list at the same index i.
            long haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataId);
            item.ItemCount = (int)haveCount;
            itemCtrl.SetNeedCount(heroSkillDataConfig.GetCostItemCountList(i));
            itemCtrl.ChangeItem(item, m_BitNum);          
            itemCtrl.SetBtnOnClickNoneBtn();
            count += 1;
         }
      }

      // Passes how many children were filled, counting from index 0, during this pass.
      ShenWangDianManager.HideNoUseItem(m_Panel_ConsumeItemList.transform,count);
      // Reposition runs at the end of the frame, after the activations and additions made above in
      // this frame.
      AddAndProcessCoroutine(DelayCall());
   }
   System.Collections.IEnumerator DelayCall () {
      yield return new WaitForEndOfFrame();
      m_Grid_ConsumeList.Reposition();
   }   
      

   /// <summary>
   /// 设置红点是否显示
   /// </summary>
   private void UpdateRedPoint()
   {
      // Status 0 from this check is the same code Btn_GetSkill_OnClick treats as ready to send.
      bool isShow = m_ShenWangDianData.CheckShenWangHeroLegendSkillHint(m_ShenWangHeroId) == 0;
      UIChecker.SetActive(m_Obj_GetSkillRedPoint,isShow);
   }

   /// <summary>
   /// 加载技能tip回调
   /// </summary>
   private void OnLoadSkillTipCallBack(GameObject resItem, object param1)
   {
      // If the component's object is gone by the time the panel finishes loading, the loaded
      // object is destroyed instead of attached.
      if (this.gameObject == null)
      {
         GameObject.Destroy(resItem);
         return;
      }
      // The tip is parented under m_Obj_TipRoot and cached, so later clicks in Btn_Skill_OnClick
      // reuse it rather than loading again.
      ShenWangDianManager.ResetLoadUI(resItem,m_Obj_TipRoot.transform);
      m_SkillTipObj = resItem;
      UIChecker.SetActive(m_SkillTipObj,true);
      m_ShenWangSkillTipLogic = this.CheckAndAddComp<ShenWangSkillTip>(m_SkillTipObj);
      m_ShenWangSkillTipLogic.UpdateView(m_ShenWangHeroId);
   } 
   /// <summary>
   /// 升级技能后刷新界面信息国
   /// </summary>
   private void UpdateSkillInfoAfterOpt()
   {
      UpdateSkillInfo();
      UpdateConsume();
      UpdateRedPoint();
   }

   public override void OnEnable()
   {
      // Registration here is paired with unregistration in OnDisable. Awake calls OnEnable
      // directly, and OnDestroy calls OnDisable.
      CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenWangLegendSkillInfo, UpdateSkillInfoAfterOpt);
   }

   public override void OnDisable()
   {
      CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenWangLegendSkillInfo, UpdateSkillInfoAfterOpt);
   }

   private void Btn_Skill_OnClick()
   {
      if (m_ShenWangSkillTipLogic == null)
      {
         UIManager.LoadUISubPanel((int)UIExtentionID.UIEID_ShenWangSkillTip,OnLoadSkillTipCallBack);
      }
      else
      {
         UIChecker.SetActive(m_SkillTipObj,true);
         m_ShenWangSkillTipLogic.UpdateView(m_ShenWangHeroId);
      }
   }
   
   private void Btn_GetSkill_OnClick()
   {
      // Status 0 sends EDO_Msg_UnlockHero for this hero. Statuses 1, 3 and 4 show tips by id,
      // while 2 and any other value do nothing.
      int checkStatus = m_ShenWangDianData.CheckShenWangHeroLegendSkillHint(m_ShenWangHeroId);
      if (checkStatus == 0)
      {
         ShenWangDianData.SendMsg(DreamLandOpt.EDO_Msg_UnlockHero,m_ShenWangHeroId);
         return;
      }
      switch (checkStatus)
      {
         case 1:
            MessageTipManager.ShowTips(1663014);
            break;
         case 2:
            break;
         case 3:
            MessageTipManager.ShowTips(30300009);
            break;
         case 4:
            MessageTipManager.ShowTips(30300010);
            break;
      }
   }

   private void InitAttributes()
   {
      // Slot order is fixed: game objects 0 to 5 are lock, max, operation panel, red point, cost
      // list and tip root. Labels 0 to 4 are legend title, legend text, skill name, skill level
      // and skill description, buttons 0 and 1 are skill and get-skill, and sprite 0 is the skill
      // icon.
      AttributeList attributeList = transform.GetComponent<AttributeList>();
      
      m_Obj_Lock = attributeList.m_lstGameObj[0];
      m_Obj_Max = attributeList.m_lstGameObj[1];
      m_Panel_Opt = attributeList.m_lstGameObj[2];
      m_Obj_GetSkillRedPoint = attributeList.m_lstGameObj[3];
      m_Panel_ConsumeItemList = attributeList.m_lstGameObj[4];
      m_Obj_TipRoot = attributeList.m_lstGameObj[5];
      
      m_Lb_LegendTitle = attributeList.m_lstLabel[0];
      m_Lb_LegendDesc = attributeList.m_lstLabel[1];
      m_Lb_SkillName = attributeList.m_lstLabel[2];
      m_Lb_SkillType = attributeList.m_lstLabel[3];
      m_Lb_SkillDesc = attributeList.m_lstLabel[4];
      
      //UISprite
      //UIButton
      m_Btn_Skill = attributeList.m_lstUIButton[0];
      m_Btn_GetSkill = attributeList.m_lstUIButton[1];
      
      //UITexture
      //UIToggle
      //UISlider
      //UripBar
      //UISprite
      m_Sp_SkillIcon = attributeList.m_lstSprite[0];
      
      
      //Animation
      //SkeletonGraphic
   }

   private void BindEvents()
   {
      m_Btn_Skill.onClick.Add(new EventDelegate(Btn_Skill_OnClick));
      m_Btn_GetSkill.onClick.Add(new EventDelegate(Btn_GetSkill_OnClick));
   }

   private void PartMemberDispose()
   {
      m_Obj_Lock = null;
      m_Obj_Max = null;
      m_Panel_Opt = null;
      m_Obj_GetSkillRedPoint = null;
      m_Panel_ConsumeItemList = null;
      m_Obj_TipRoot = null;
      m_Lb_LegendTitle = null;
      m_Lb_LegendDesc = null;
      m_Lb_SkillName = null;
      m_Lb_SkillType = null;
      m_Lb_SkillDesc = null;
      //UISprite
      //UIButton
      m_Btn_Skill = null;
      m_Btn_GetSkill = null;
      //UITexture
      //UIToggle
      //UISlider
      //UripBar
      //UISprite
      m_Sp_SkillIcon = null;
      //Animation
      //SkeletonGraphic
   }
}
