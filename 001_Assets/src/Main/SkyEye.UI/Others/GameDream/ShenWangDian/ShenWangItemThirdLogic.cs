/*
 * Renders one selectable tab for either a group (MainObject) or a hero (SubObject), identified by
 * Id. InitItem stores the id and type, fills the name and level labels from config and player
 * data, then calls SetSelect(false). That call makes the tab start unselected and loads its
 * unselected icon. SetSelect swaps between the normal and selected name labels and reloads the
 * matching icon from config on every call. UpdateRedPoint is separate, so the owner must call it.
 * A click fires a type-specific event carrying Id and false rather than selecting the tab
 * directly.
 */
using System;
using DG.Tweening;
using Shark;
using UnityEngine;

public class ShenWangItemThirdLogic : ComponentBase
{
   /// <summary>
   /// 目标修饰类型物件Item
   /// </summary>

   #region member field and property

   private ShenWangDianData m_ShenWangDianData;
   /// <summary>
   /// Set only by InitItem. It decides which config table SetSelect, UpdateRedPoint and the click
   /// handler use.
   /// </summary>
   private ShenWangDianCameraShowItemType m_ShowType;
   public int Id { get; set; }
   public bool Select { get; set; }
   
   #endregion
   #region UI Components

   //Transform
   //GameObject
   private GameObject m_Obj_RedPoint;

   //UILable
   private UILabel m_Lb_NormalName;
   private UILabel m_Lb_SelectName;
   private UILabel m_Lb_Level;

   //UISprite
   //UIButton
   private UIButton m_Btn_Item;

   //UITexture
   private UISprite m_Sp_Icon;
   //UIToggle
   //UISlider
   //UripBar
   //UISprite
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
      m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
   }

   private void Start()
   {
      
   }

   /// <summary>
   /// 初始化料理物件Item
   /// </summary>
   public void InitItem(ShenWangDianCameraShowItemType showType, int id)
   {
      Id = id;
      m_ShowType = showType;
      // A type other than the two cases leaves the labels unchanged, but SetSelect(false) below
      // still runs.
      switch (showType)
      {
         case ShenWangDianCameraShowItemType.MainObject:
            UpdateGroupInfo();
            break;
         case ShenWangDianCameraShowItemType.SubObject:
            UpdateHeroInfo();
            break;
      }
      SetSelect(false);
   }

   /// <summary>
   /// 设置主体物件Item信息
   /// </summary>
   private void UpdateGroupInfo()
   {
      FB_HuanJingType groupType = FB_HuanJingTypeProvider.Instance.GetDataById(Id);
      if (groupType == null)
      {
         return;           
      }

      UIManager.SetLabel(m_Lb_NormalName, groupType.Name);
      UIManager.SetLabel(m_Lb_SelectName, groupType.Name);
      // The group fetter level is keyed by Id*1000; for example, group 3 reads key 3000. The level
      // is passed into dictionary string 66021.
      int groupLevel = m_ShenWangDianData.GetGroupFetterLevel(Id * 1000);
      UIManager.SetLabel(m_Lb_Level, StrDictionary.GetClientDictionaryString("#{66021}",groupLevel));
   }

   /// <summary>
   /// 设置副体物件Item信息
   /// </summary>
   private void UpdateHeroInfo()
   {
      FB_HuanJingBase heroType = FB_HuanJingBaseProvider.Instance.GetDataById(Id);
      if (heroType == null)
      {
         return;
      }

      UIManager.SetLabel(m_Lb_NormalName, heroType.Name);
      UIManager.SetLabel(m_Lb_SelectName, heroType.Name);
      int heroLevel = m_ShenWangDianData.GetGroupHeroBaseLevel(Id);   //英雄的等级
      // Level 0 shows dictionary string 2040449 in ItemQualityColor[5] directly, without wrapping
      // it in 66021.
      if (heroLevel == 0)
      {
         string temp = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], StrDictionary.GetClientDictionaryString("#{2040449}"));
         UIManager.SetLabel(m_Lb_Level, temp);
         return;
      }
      // The next level row is keyed Id*1000+level+1; hero 12 at level 4 looks up 12005. If no row
      // exists, the label shows "MAX" in ItemQualityColor[1]; otherwise it shows the level in
      // [efe5acff].
      FB_HuanJingLevel heroNextLevelType = FB_HuanJingLevelProvider.Instance.GetDataById(Id * 1000 + heroLevel + 1);
      string str;
      if (heroNextLevelType == null)
      {
         str = ChatTool.SetTextColor(ColorManager.ItemQualityColor[1], "MAX");
      }
      else
      {
         str = ChatTool.SetTextColor("[efe5acff]", heroLevel.ToString());
      }
      UIManager.SetLabel(m_Lb_Level, StrDictionary.GetClientDictionaryString("#{66021}",str));
   }

   /// <summary>
   /// 设置物件Item选中状态
   /// </summary>
   public void SetSelect(bool isSelect)
   {
      Select = isSelect;
      // The two name labels are toggled in opposite directions, so exactly one is visible.
      UIChecker.SetActive(m_Lb_NormalName.gameObject,!isSelect);
      UIChecker.SetActive(m_Lb_SelectName.gameObject,isSelect);
      if (m_ShowType == ShenWangDianCameraShowItemType.MainObject)
      {
         FB_HuanJingType groupType = FB_HuanJingTypeProvider.Instance.GetDataById(Id);
         if (groupType == null)
         {
            return;           
         }

         // Icon list entry 0 is used when selected and entry 1 when not. The hero branch below
         // follows the same convention with its button icon list.
         string spName = isSelect ? groupType.GetIconList(0) : groupType.GetIconList(1);
         UIManager.SetSprite(m_Sp_Icon,spName);         
      }
      else
      {
         FB_HuanJingBase heroType = FB_HuanJingBaseProvider.Instance.GetDataById(Id);
         if (heroType == null)
         {
            return;
         }

         string spName = isSelect ? heroType.GetIconButtonList(0) : heroType.GetIconButtonList(1);
         UIManager.SetSprite(m_Sp_Icon,spName);         
      }
   }
   
   /// <summary>
   /// 设置红点是否显示
   /// </summary>
   public void UpdateRedPoint()
   {
      bool show;
      if (m_ShowType == ShenWangDianCameraShowItemType.MainObject)
      {
         show = m_ShenWangDianData.CheckGroupHeroHint(Id);
         UIChecker.SetActive(m_Obj_RedPoint,show);
      }
      else
      {
         FB_HuanJingBase heroType = FB_HuanJingBaseProvider.Instance.GetDataById(Id);
         // A hero shows the red point if its own check is true or if CheckGroupFetterHint for its
         // type key returns 0. The type key is Type*1000, so Type 2 gives 2000.
         show = m_ShenWangDianData.CheckOneHeroRedPoint(Id) || m_ShenWangDianData.CheckGroupFetterHint(heroType.Type * 1000) == 0;
         UIChecker.SetActive(m_Obj_RedPoint,show);
      }
   }

   public override void OnDestroy()
   {
      PartMemberDispose();
      OnDisable();
   }

   public override void OnEnable()
   {
   }

   public override void OnDisable()
   {
   }

   private void Btn_Item_OnClick()
   {
      // A type outside the two cases fires no event.
      switch (m_ShowType)
      {
         case ShenWangDianCameraShowItemType.MainObject:
            CEventManager.Instance.FireEvent(EEventType.Event_ShenWangDianMainObjClick,Id,false);
            break;
         case ShenWangDianCameraShowItemType.SubObject:
            CEventManager.Instance.FireEvent(EEventType.Event_ShenWangDianSubObjClick,Id,false);
            break;
      }
   }

   private void InitAttributes()
   {
      // Slot order is fixed: game object 0 is the red point, and labels 0 to 2 are the normal
      // name, selected name and level. Button 0 is the item button and sprite 0 is the icon.
      AttributeList attributeList = transform.GetComponent<AttributeList>();
      
      m_Obj_RedPoint = attributeList.m_lstGameObj[0];
      
      m_Lb_NormalName = attributeList.m_lstLabel[0];
      m_Lb_SelectName = attributeList.m_lstLabel[1];
      m_Lb_Level = attributeList.m_lstLabel[2];
      
      //UISprite
      //UIButton
      m_Btn_Item = attributeList.m_lstUIButton[0];
      
      //UITexture
      m_Sp_Icon = attributeList.m_lstSprite[0];
      //UIToggle
      //UISlider
      //UripBar
      //UISprite
      //Animation
      //SkeletonGraphic
   }

   private void BindEvents()
   {
      m_Btn_Item.onClick.Add(new EventDelegate(Btn_Item_OnClick));
   }

   private void PartMemberDispose()
   {
      //GameObject
      m_Obj_RedPoint = null;
      //UILable
      m_Lb_NormalName = null;
      m_Lb_SelectName = null;
      m_Lb_Level = null;
      //UISprite
      //UIButton
      m_Btn_Item = null;
      //UITexture
      m_Sp_Icon = null;
      //UIToggle
      //UISlider
      //UripBar
      //UISprite
      //Animation
      //SkeletonGraphic
   }
}
