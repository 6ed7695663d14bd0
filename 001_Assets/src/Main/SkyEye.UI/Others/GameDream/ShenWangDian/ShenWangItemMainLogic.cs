/*
 * Drives one clickable list entry that has a normal look and a selected look. Awake first reads
 * the prefab's AttributeList references, then resets the ids to -1 and hooks the button. InitItem
 * stores the world and hero ids and picks the background sprite pair for the item type. SetSelect
 * switches which of the two child objects is visible. A click does not change the selection here:
 * it fires Event_ShenWangMainItemSelect with this instance, and a listener decides what becomes
 * selected.
 */
using DG.Tweening;
using UnityEngine;

public class ShenWangItemMainLogic : ComponentBase
{
   /// <summary>
   /// 主体物件Item
   /// </summary>
   #region member field and property

   private string[] m_SpBgName = new string[] {"Btn_01_01","Btn_01_02","Btn_02_01","Btn_02_02"};
   private int m_WorldId;
   private int m_HeroId;
   public ShenWangDianCameraShowItemType ShowItemType;
   public bool IsSelect { get; set; }
   public int WorldId
   {
      get { return m_WorldId; }
      set { m_WorldId = value; }
   }

   public int HeroId
   {
      get { return m_HeroId; }
      set { m_HeroId = value; }
   }

   #endregion
   #region UI Components

   //Transform
   //GameObject
   private GameObject m_Obj_Narmal;
   private GameObject m_Obj_Select;
   
   //UILable
   
   //UISprite
   //UIButton
   private UIButton m_Btn_Item;
   
   //UITexture
   //UIToggle
   //UISlider
   //UripBar
   //UISprite
   //Animation
   private UISprite m_Sp_BgN;
   private UISprite m_Sp_BgS;
   //SkeletonGraphic
   
   
   #endregion
   
   private void InitData()
   {
      // -1 means no id has been assigned yet. InitItem's vHeroId parameter defaults to the same
      // value.
      m_WorldId = -1;
      m_HeroId = -1;
      ShowItemType = ShenWangDianCameraShowItemType.MainObject;
   }

   /// <summary>
   /// InitAttributes must fill m_Btn_Item before BindEvents attaches the click handler to it, so
   /// this order has to stay.
   /// </summary>
   public override void Awake()
   {
      InitAttributes();
      InitData();
      BindEvents();
      OnEnable();
      Start();
   }

   private void Start()
   {
      
   }

   /// <summary>
   /// 初始化主体物件Item
   /// </summary>
   /// <param name="vShowItemType">主体或副体类型</param>
   /// <param name="vIndex">序号index</param>
   /// <param name="vWorldId">世界Id</param>
   /// <param name="vHeroId">英雄在主体下的Id</param>
   public void InitItem(ShenWangDianCameraShowItemType vShowItemType,int vIndex, int vWorldId, int vHeroId = -1)
   {
      // vIndex is accepted but never stored.
      m_WorldId = vWorldId;
      m_HeroId = vHeroId;
      ShowItemType = vShowItemType;
      // Any type other than MainObject or SubObject leaves both background sprites unchanged.
      if (ShowItemType == ShenWangDianCameraShowItemType.MainObject)
      {
         UIManager.SetSprite(m_Sp_BgN,m_SpBgName[0]);
         UIManager.SetSprite(m_Sp_BgS,m_SpBgName[1]);
      }
      else if (ShowItemType == ShenWangDianCameraShowItemType.SubObject)
      {
         UIManager.SetSprite(m_Sp_BgN,m_SpBgName[2]);
         UIManager.SetSprite(m_Sp_BgS,m_SpBgName[3]);
      }
   }

   /// <summary>
   /// 设置当前选中状态
   /// </summary>
   public void SetSelect(bool isSelect)
   {
      IsSelect = isSelect;
      // The two objects are toggled in opposite directions, so exactly one of them is active for
      // either value of isSelect.
      UIChecker.SetActive(m_Obj_Narmal,!isSelect);
      UIChecker.SetActive(m_Obj_Select,isSelect);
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
      // The item sends itself so the listener can read WorldId, HeroId and ShowItemType and then
      // call SetSelect.
      CEventManager.Instance.FireEvent<ShenWangItemMainLogic>(EEventType.Event_ShenWangMainItemSelect,this);
   }

   private void InitAttributes()
   {
      // The AttributeList slots follow a fixed order. Game objects 0 and 1 are the normal and
      // selected objects, button 0 is the item button, and sprites 0 and 1 are the normal and
      // selected backgrounds.
      AttributeList attributeList = transform.GetComponent<AttributeList>();
      
      m_Obj_Narmal = attributeList.m_lstGameObj[0];
      m_Obj_Select = attributeList.m_lstGameObj[1];
      
      //UILable
      
      //UISprite
      //UIButton
      m_Btn_Item = attributeList.m_lstUIButton[0];
      
      //UITexture
      //UIToggle
      //UISlider
      //UripBar
      //UISprite
      //Animation
      m_Sp_BgN = attributeList.m_lstSprite[0];
      m_Sp_BgS = attributeList.m_lstSprite[1];
      //SkeletonGraphic
   }

   private void BindEvents()
   {
      m_Btn_Item.onClick.Add(new EventDelegate(Btn_Item_OnClick));
   }

   private void PartMemberDispose()
   {
      m_Obj_Narmal = null;
      m_Obj_Select = null;
      //UILable
      //UISprite
      //UIButton
      m_Btn_Item = null;
      //UITexture
      //UIToggle
      //UISlider
      //UripBar
      //UISprite
      //Animation
      
      m_Sp_BgN = null;
      m_Sp_BgS = null;
      //SkeletonGraphic
   }
}
