/*
 * Renders one entry below a world. A MainObject entry shows a group name and an "active/total"
 * hero count, and a SubObject entry shows an equip title with an active or inactive label. Awake
 * reads the prefab references, resets the ids to -1, caches the player's ShenWangDianData and
 * binds the click. InitItem then fills both labels from config tables and that data. SetEffect is
 * called separately and attaches a particle effect chosen by the same type split. A click fires
 * Event_ShenWangSecondItemSelect with this instance, while SetSelect only records the flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

public class ShenWangItemSecondLogic : ComponentBase
{
   /// <summary>
   /// 世界下级:副体物件Item
   /// </summary>
   ///
   #region member field and property

   private string[] m_HeroType = new string[]
   {
      "",
      "WS_UI_huanjing_x_zhujue",
      "WS_UI_huanjing_x_zuoqi",
      "WS_UI_huanjing_x_pucong",
      "WS_UI_huanjing_x_chongwu",
      "WS_UI_huanjing_x_wuqi",
      "WS_UI_huanjing_x_chibang",
   };
   public bool IsSelect { get; set; }
   /// <summary>
   /// Set from vIndex by InitItem.
   /// </summary>
   public int Index { get; set; }

   private int m_WorldId;
   private int m_GroupId;
   private int m_HeroId;
   private int m_JiBanId;
   public ShenWangDianCameraShowItemType ShowItemType;
   private ShenWangDianData m_ShenWangDianData;
   public int WorldId
   {
      get { return m_WorldId; }
      set { m_WorldId = value; }
   }
   public int GroupId
   {
      get { return m_GroupId; }
      set { m_GroupId = value; }
   }
   public int HeroId
   {
      get { return m_HeroId; }
      set { m_HeroId = value; }
   }
   public int JiBanId
   {
      get { return m_JiBanId; }
      set { m_JiBanId = value; }
   }
   #endregion
   #region UI Components

   //Transform
    //GameObject
   private GameObject m_Obj_Split;
    //UILable
    private UILabel m_Lb_Name;
    private UILabel m_Lb_Desc;
    //UISprite
    //UIButton
    private UIButton m_Btn_Item;
    //UITexture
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
      m_WorldId = -1;
      m_GroupId = -1;
      m_HeroId = -1;
      m_JiBanId = -1;
      ShowItemType = ShenWangDianCameraShowItemType.MainObject;
      // The reference is cached once in Awake. Each InitItem call reads the data afresh, so the
      // counts reflect the state at the time of the call.
      m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
   }

   private void Start()
   {
      
   }

   /// <summary>
   /// 初始化物件Item
   /// </summary>
   /// <param name="vShowItemType">主体或副体类型</param>
   /// <param name="vIndex">序号index</param>
   /// <param name="vWorldId">世界Id</param>
   /// <param name="vHeroId">英雄在主体下的Id</param>
   public void InitItem(ShenWangDianCameraShowItemType vShowItemType,int vIndex, int vWorldId = -1, int vGroupId = -1, int vHeroId = -1, int vJiBanId = -1)
   {
      // All ids are stored before any lookup. If a lookup below returns early, the item still
      // holds the new ids but its labels keep their earlier text.
      Index = vIndex;
      m_WorldId = vWorldId;
      m_GroupId = vGroupId;
      m_HeroId = vHeroId;
      m_JiBanId = vJiBanId;
      ShowItemType = vShowItemType;
      string name = string.Empty;
      string desc = string.Empty;
      if (vShowItemType == ShenWangDianCameraShowItemType.MainObject)
      {
         FB_HuanJingType fbHuanJingType = FB_HuanJingTypeProvider.Instance.GetDataById(m_GroupId);
         // The group must exist and belong to this item's world. Otherwise the method returns
         // before touching either label.
         if (fbHuanJingType == null || fbHuanJingType.WorldId != m_WorldId)
         {
            return;
         }

         name = fbHuanJingType.Name;
         // lstFbData may be null, in which case no heroes are counted and the text becomes "0/0".
         List<FB_HuanJingBase> lstFbData = m_ShenWangDianData.GetHerosByType(m_GroupId);
         int activeNum = 0;
         if (lstFbData != null)
         {
            for (int i = 0; i < lstFbData.Count; i++)
            {
               if (m_ShenWangDianData.CheckShenWangHeroIsActive(lstFbData[i].Id))
               {
                  activeNum += 1;
               }
            }
         }
         // Builds the count text with a pooled builder that is recycled after ToString. Example: 3
         // active heroes out of 5 gives "3/5", colored [8DABD3].
         StringBuilder tempSb = MyStrBuilder.Get();
         tempSb.Append(activeNum);
         tempSb.Append("/");
         tempSb.Append(lstFbData != null ? lstFbData.Count : 0 );
         string strNum = tempSb.ToString();
         MyStrBuilder.Recycle(tempSb);
         desc = ChatTool.SetTextColor("[8DABD3]", strNum);
      }
      else if (vShowItemType == ShenWangDianCameraShowItemType.SubObject)
      {
         FB_HuanJingEquip fbHuanJingConfig = FB_HuanJingEquipProvider.Instance.GetDataById(m_JiBanId);
         if (fbHuanJingConfig == null)
         {
            return;
         }

         string value;
         // An active equip shows dictionary string 108305 in ItemQualityColor[1]. An inactive one
         // shows 108306 in ItemQualityColor[5].
         if (m_ShenWangDianData.CheckShenWangEquipIsActive(m_HeroId, m_JiBanId))
         {
            value = ChatTool.SetTextColor(ColorManager.ItemQualityColor[1], StrDictionary.GetClientDictionaryString("#{108305}"));
         }
         else
         {
            value = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], StrDictionary.GetClientDictionaryString("#{108306}"));
         }

         // Remove(4) keeps only the first four characters of TitleEquip, so the title needs at
         // least four characters.
         name = fbHuanJingConfig.TitleEquip.Remove(4);
         desc = value;
      }
      // Both labels are set after either branch. An item type outside the two handled cases sets
      // both labels to string.Empty.
      UIManager.SetLabel(m_Lb_Name,name);
      UIManager.SetLabel(m_Lb_Desc,desc);
   }

   /// <summary>
   /// 设置当前选中状态
   /// </summary>
   public void SetSelect(bool isSelect)
   {
      // Only the flag changes; nothing on screen is updated.
      IsSelect = isSelect;
   }

   /// <summary>
   /// Reads the ids and type stored by InitItem, so it has to be called after InitItem. MainObject
   /// uses the group's LeftEffect, and SubObject maps the hero's Type through m_HeroType. The
   /// result is prefixed with "WSUIeffect/"; for example, a hero of Type 5 gives
   /// "WSUIeffect/WS_UI_huanjing_x_wuqi".
   /// </summary>
   public void SetEffect()
   {
      string effName = string.Empty;
      if (ShowItemType == ShenWangDianCameraShowItemType.MainObject)
      {
         FB_HuanJingType fbHuanJingType = FB_HuanJingTypeProvider.Instance.GetDataById(m_GroupId);
         if (fbHuanJingType == null)
         {
            return;
         }

         effName = fbHuanJingType.LeftEffect;
      }
      else if (ShowItemType == ShenWangDianCameraShowItemType.SubObject)
      {
         FB_HuanJingBase fbHuanJing = FB_HuanJingBaseProvider.Instance.GetDataById(m_HeroId);
         if (fbHuanJing == null)
         {
            return;
         }

         effName = m_HeroType[fbHuanJing.Type];
      }

      StringBuilder tempSb = MyStrBuilder.Get();
      tempSb.Append("WSUIeffect/");
      tempSb.Append(effName);
      string path = tempSb.ToString();
      MyStrBuilder.Recycle(tempSb);
      EffectManager.Instance.CreateEffect(path,gameObject,0,"SecEffect",1000);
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
      // The item sends itself so the listener can read GroupId, HeroId, JiBanId and Index.
      CEventManager.Instance.FireEvent<ShenWangItemSecondLogic>(EEventType.Event_ShenWangSecondItemSelect,this);
   }

   private void InitAttributes()
   {
      // Slot order is fixed: game object 0 is the split object, labels 0 and 1 are name and
      // description, and button 0 is the item button.
      AttributeList attributeList = transform.GetComponent<AttributeList>();
      
      //GameObject
      m_Obj_Split = attributeList.m_lstGameObj[0];
      
      //UILable
      m_Lb_Name = attributeList.m_lstLabel[0];
      m_Lb_Desc = attributeList.m_lstLabel[1];
      
      //UISprite
      //UIButton
      m_Btn_Item = attributeList.m_lstUIButton[0];
      
      //UITexture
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
      m_Obj_Split = null;
      //UILable
      m_Lb_Name = null;
      m_Lb_Desc = null;
      //UISprite
      //UIButton
      m_Btn_Item = null;
      //UITexture
      //UIToggle
      //UISlider
      //UripBar
      //UISprite
      //Animation
      //SkeletonGraphic
   }
}
