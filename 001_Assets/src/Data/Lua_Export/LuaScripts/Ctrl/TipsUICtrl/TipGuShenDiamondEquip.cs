/*
 * Shows a pop-up tip for one diamond item and closes it when the player clicks or touches outside
 * it. Awake binds the widgets by fixed list index and starts a per-frame update. Init plays a
 * scale-in tween, picks the item (the pooled tip item for negative ids, otherwise a new unit with
 * that id), fills the panels from the config tables, may show an action button, then sizes and
 * places the background. Each frame, Update runs the close check.
 */
using CSProtocol;
using Lidgren.Network;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class TipGuShenDiamondEquip : ComponentBase
{
   private GameObject m_BgIcon;
   private GameObject m_BaseAttrRoot;
   private GameObject m_FenJieAttrRoot;
   private GameObject m_BaseAttrTip;
   private GameObject m_FenJieAttrTip;
   private GameObject m_InlayGuShenRoot;
   private GameObject m_GettingPath;
   private GameObject m_ButtonObj;
   private UIScrollView m_EquipScrollView;
   private GuShenDiamondItemCtrl m_EquipCtrl;
   private GuShenItemButtonLogic m_ButtonControl;
   private BoxCollider m_CenterBox;
   private UIWidget m_AnchorWidget;
   private UILabel m_ItemName;
   private UILabel m_ItemUseLimit;
   private UILabel m_PointValue;
   private UILabel m_NoPathLabel;
   private UISprite m_QuailtyBg;
   private SMDOldGodDiamondUnit m_DiamondItem;
   private FB_OldGodDiamondBase m_Data;
   private GuShenDiamondItemCtrl m_ItemCtrl;
   private GameObject m_ButtonGo;
   private bool m_IsShowButton;
   private bool m_IsEquip;
   private int nCurSeasonId;
   private int nTempStarCount;

   /// <summary>
   /// Binds fields by position in the attribute lists, so these indices must match the order set on
   /// the prefab's attribute list; reordering that list rebinds every field below.
   /// </summary>
   private void InitInspector()
   {
      AttributeList tmpAttrList = GetAttrList();
      List<GameObject> tmpObjects = tmpAttrList.m_lstGameObj;
      List<UISprite> tmpSprites = tmpAttrList.m_lstSprite;
      List<UILabel> tmpLabels = tmpAttrList.m_lstLabel;
      m_BgIcon = tmpObjects[0];
      m_BaseAttrRoot = tmpObjects[1];
      m_BaseAttrTip = tmpObjects[3];
      m_ButtonObj = tmpObjects[6];
      m_ButtonControl = CheckAndAddComp<GuShenItemButtonLogic>(tmpObjects[6]);
      m_EquipScrollView = tmpObjects[7].GetComponent<UIScrollView>();
      m_EquipCtrl = CheckAndAddComp<GuShenDiamondItemCtrl>(tmpObjects[8]);
      m_CenterBox = tmpObjects[9].GetComponent<BoxCollider>();
      m_AnchorWidget = tmpObjects[10].GetComponent<UIWidget>();
      m_FenJieAttrRoot = tmpObjects[11];
      m_FenJieAttrTip = tmpObjects[12];
      m_InlayGuShenRoot = tmpObjects[13];
      m_GettingPath = tmpObjects[15];

      m_ItemName = tmpLabels[0];
      m_ItemUseLimit = tmpLabels[1];
      m_NoPathLabel = tmpLabels[2];
      m_PointValue = tmpLabels[3];

      m_QuailtyBg = tmpSprites[0];
   }

   public override void Awake()
   {
      InitInspector();
      CreateUpdateTimer(UpdateTimerType.FRAME);
   }

   public override void Update()
   {
      CheckToClose();
   }

   /// <summary>
   /// Sets the pivot to the side the tip opens toward and shifts every child by half the width, so
   /// the panel grows out from that edge. It then tweens the scale from zero to one in 0.25 s,
   /// ignoring time scale. The curve's keys reach 65% scale a quarter of the way through.
   /// </summary>
   private void ScaleEffect(bool bIsRight)
   {
      if (m_AnchorWidget != null)
      {
         if (bIsRight == true)
         {
            m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
            {
               for (int i = 0; i < m_AnchorWidget.transform.childCount; i++)
               {
                  m_AnchorWidget.transform.GetChild(i).localPosition = new Vector3((m_AnchorWidget.width / 2), 0, 0);
               }
            }
         }
         else
         {
            m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
            {
               for (int i = 0; i < m_AnchorWidget.transform.childCount; i++)
               {
                  m_AnchorWidget.transform.GetChild(i).localPosition = new Vector3((-m_AnchorWidget.width / 2), 0, 0);
               }
            }
         }

         TweenScale tmpTweenScal = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
         if (tmpTweenScal == null) tmpTweenScal = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
         tmpTweenScal.from = Vector3.zero;
         tmpTweenScal.to = new Vector3(1, 1, 1);
         tmpTweenScal.style = UITweener.Style.Once;
         tmpTweenScal.duration = 0.25f;
         tmpTweenScal.delay = 0;
         tmpTweenScal.ignoreTimeScale = true;

         AnimationCurve tmpCurve = new AnimationCurve();
         Keyframe tmpKeyFrame;
         tmpKeyFrame = new Keyframe(0, 0.001708984f, 2.513753f, 2.513753f);
         tmpCurve.AddKey(tmpKeyFrame);
         tmpKeyFrame = new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f);
         tmpCurve.AddKey(tmpKeyFrame);
         tmpKeyFrame = new Keyframe(1f, 1f, 0.09053117f, 0.09053117f);
         tmpCurve.AddKey(tmpKeyFrame);
         tmpTweenScal.animationCurve = tmpCurve;
      }
   }

   /// <summary>
   /// A negative id takes the item already stored in the player data pool. Any other id builds a
   /// bare unit carrying only that id. When no table row is found, InitData returns false, and both
   /// the button and the layout step are skipped.
   /// </summary>
   public void Init(int nItemId, Vector3 pos, bool bIsRight, bool bIsShowBtn)
   {
      ScaleEffect(bIsRight);
      if (nItemId < 0)
      {
         m_DiamondItem = GameManager.gameManager.PlayerDataPool.TipOldGodDiamondItem;
      }
      else
      {
         m_DiamondItem = new SMDOldGodDiamondUnit();
         m_DiamondItem.Id = nItemId;
      }

      if (InitData(nItemId, bIsShowBtn))
      {
         // The button appears only for the local player's own items outside auction tips, and only
         // when the caller asked for it.
         if (GameManager.gameManager.OtherPlayerData.IsOtherTips == false && GameManager.gameManager.PlayerDataPool.IsAuctionTip == false)
         {
            if (bIsShowBtn)
            {
               ShowBtn();
            }
         }

         //根据碰撞器的大小重新排版
         UpdateSize(pos, bIsRight);
      }
   }

   /// <summary>
   /// Caches the item control and its GameObject, because CheckToClose treats a hit on that object
   /// as inside the tip. With an id of zero or below, the row is looked up by the unit's Id
   /// instead; for zero that Id is also zero. Every Init step below reads m_Data, so a missing row
   /// stops before any of them run.
   /// </summary>
   private bool InitData(int nItemId, bool bIsShowBtn)
   {

      m_IsShowButton = bIsShowBtn;
      m_ItemCtrl = GameManager.gameManager.PlayerDataPool.GuShenDiamondItemCtrl;
      if (m_ItemCtrl != null)
      {
         m_ButtonGo = m_ItemCtrl.gameObject;
      }
      else
      {
         m_ButtonGo = null;
      }

      if (nItemId <= 0)
      {
         if (m_DiamondItem != null)
         {
            m_Data = FB_OldGodDiamondBaseProvider.Instance.GetDataById(m_DiamondItem.Id);
         }
      }
      else
      {
         m_Data = FB_OldGodDiamondBaseProvider.Instance.GetDataById(nItemId);
      }

      if (m_Data == null)
        return false;

      InitBaseInfo();
      InitBaseAttr();
      InitFenJieAttr();
      InitGetPath();
      CheckLine();

      return true;
   }

   /// <summary>
   /// 初始化基础信息
   /// </summary>
   private void InitBaseInfo()
   {
      if (m_QuailtyBg != null)
      {
         m_QuailtyBg.spriteName = GetQualityBg(m_Data.Quality);
      }
      // A null unit shows the item from its table id alone; otherwise the full unit is passed on.
      if (m_DiamondItem == null)
      {
         m_EquipCtrl.ChangeItem(m_Data.ID, false);
      }
      else 
      {
         m_EquipCtrl.ChangeItem(m_DiamondItem);
      }

      if (nTempStarCount > 0)
      {
         m_EquipCtrl.IsShowStarRoot(true, nTempStarCount);
      }
      
      m_ItemName.text = m_Data.Name;
      InitItemUserLimit();
   }

   /// <summary>
   /// Any quality at or below 2 ignores the manager's sprite and uses one fixed background; for
   /// example, quality 1 and quality 2 both give "tips_quality_2".
   /// </summary>
   public static string GetQualityBg(int nQuality)
   {
      string tmpStr = Singleton<TipsManager>.Instance.GetQualityBg(nQuality);
      if (nQuality <= 2)
         tmpStr = "tips_quality_2";
      return tmpStr;
   }

   /// <summary>
   /// 初始化使用限制信息
   /// </summary>
   private void InitItemUserLimit()
   {
      if (m_Data == null)
         return;
      //限制部位
      FB_OldGodUnitBase tmpData = FB_OldGodUnitBaseProvider.Instance.GetDataById(m_Data.GodId);
      if(tmpData != null)
      {
         UIManager.SetLabel(m_ItemUseLimit, tmpData.Name);
      }
      int tmpValue = GameManager.gameManager.PlayerDataPool.GuShenData.GetDiamondItemAttack(m_Data.ID);
      UIManager.SetLabel(m_PointValue, tmpValue.ToString());
   }
   #region 基础属性
   /// <summary>
   /// 初始化基础属性
   /// </summary>
   private void InitBaseAttr()
   {
      // Adds the attribute block only when the root has no child yet, so reopening the tip does
      // not stack duplicate blocks. UpdateSize later reads the height of this first child.
      if (m_BaseAttrTip != null && m_BaseAttrRoot.transform.childCount == 0)
      {
         GameObject tmpTipsItem = NGUITools.AddChild(m_BaseAttrRoot, m_BaseAttrTip, false);
         BaseDataTips tmpDataTip = CheckAndAddComp<BaseDataTips>(tmpTipsItem);
         tmpDataTip.InitGuShenDiamondBaseAttr(m_Data.ID, true, m_IsEquip);
      }
   }
   #endregion
   #region 附加属性
   /// <summary>
   /// 初始化附加属性
   /// </summary>
   private void InitFenJieAttr()
   { 
   }
   #endregion
   #region 获取途径
   public void InitGetPath()
   {
      FB_GetPathInfo tmpData = FB_GetPathInfoProvider.Instance.GetDataById(m_Data.GetPathId);
      if (tmpData != null)
      {
         // When no row is found, only an error is logged and the label keeps its previous text.
         m_NoPathLabel.text = StrDictionary.GetClientDictionaryString(tmpData.NoPathID);
      }
      else
      {
         LogModule.ErrorLog("FB_GetPathInfo表 ID 为 " + m_Data.GetPathId + " 的数据不存在！");
      }
   }
   #endregion

   private void CheckLine()
   {
   }

   /// <summary>
   /// Builds the background height from fixed steps. It starts at 172 and adds 130 to reach 302, or
   /// is set to 360 when the scroll content is taller than 195. Adding 77 gives 379 or 437, and a
   /// visible button adds 47 more (426 or 484). The result is capped at 426, so only the short case
   /// without a button (379) stays below the cap.
   /// </summary>
   private void UpdateSize(Vector3 pos, bool bIsRight)
   {

      int nTempHeight = 172;

      int nNum = 0;

      // nNum collects the attribute block heights, and it is used only to place the secondary root
      // 12 units below the base block.
      if (m_BaseAttrRoot.transform.childCount != 0)
      {
         BaseDataTips baseAttr = CheckAndAddComp<BaseDataTips>(m_BaseAttrRoot.transform.GetChild(0).gameObject);
         nNum += baseAttr.BaseDataPanelHeight;
      }

      if (m_FenJieAttrRoot.transform.childCount != 0)
      {
         nNum += 12;
         m_FenJieAttrRoot.transform.localPosition = new Vector3(0, -nNum, 0);
         JieYuanFenJieTip jieYuanFenJieTip = CheckAndAddComp<JieYuanFenJieTip>(m_FenJieAttrRoot.transform.GetChild(0).gameObject);
         nNum += jieYuanFenJieTip.BaseAttrHeight;
      }

      Bounds realBounds = NGUIMath.CalculateRelativeWidgetBounds(m_EquipScrollView.transform, m_EquipScrollView.transform);
      nTempHeight += 130;
      if (realBounds.size.y > 195.0f)
      {
         nTempHeight = 360;
         //真实的高度大于外框的高度
         m_CenterBox.center = Vector3.zero;
         m_CenterBox.size = new Vector3(realBounds.size.x, 200, realBounds.size.z);
         m_EquipScrollView.disableDragIfFits = false;
      }
      else
      {
         // For short content, the collider takes the content's own size and its centre moves up by
         // half the leftover space. For example, height 150 leaves 50, so the centre y is 25
         // (integer division). Dragging is turned off while everything fits.
         int nTemp = 200 - (int)realBounds.size.y;
         m_CenterBox.center = new Vector3(0, nTemp / 2, 0);
         m_CenterBox.size = realBounds.size;
         m_EquipScrollView.disableDragIfFits = true;
      }

      // 获得途径        
      if (m_GettingPath != null && m_GettingPath.activeSelf)
      {
         // Placed relative to the height so far; with 302 it lands at y 132, with 360 at y 74.
         m_GettingPath.transform.localPosition = new Vector3(0, -nTempHeight + 434, 0);
      }

      nTempHeight += 77;
      if (m_ButtonObj.activeSelf)
      {
         // The button sits just below the content; with height 379 it goes to y −377.
         m_ButtonObj.transform.localPosition = new Vector3(0, -nTempHeight + 2, 0);
         nTempHeight += 47;
      }

      if (nTempHeight > 426)
         nTempHeight = 426;

      m_BgIcon.GetComponent<UISprite>().height = nTempHeight;

      float tmpWidth = m_BgIcon.GetComponent<UISprite>().width;
      float tmpHeight = nTempHeight;
      if (bIsRight)
      {
         // Shifts the tip by half the background width, to the right or left of the anchor point.
         pos.x += tmpWidth / 2;
      }
      else
      {
         pos.x -= tmpWidth / 2;
      }

      UIRoot tmpObj = UIRoot.list[0];
      if (tmpObj == null) { LogModule.ErrorLog("UIRoot is null !"); }
      // Raises pos.y so that pos.y minus the height is no lower than minus half the root's manual
      // height. For example, with a manual height of 720, pos.y −100 and height 379, we get −100 +
      // 360 = 260 < 379, so pos.y becomes 19.
      float tmpNum = tmpObj.manualHeight / 2;
      if (pos.y + tmpNum < tmpHeight)
      {
         pos.y = tmpHeight - tmpNum;
      }

      gameObject.transform.localPosition = pos;
   }

   private void ShowBtn()
   {
      if (m_ItemCtrl == null)
      {
         m_IsShowButton = false;
         return;
      }
      m_ButtonObj.SetActive(true);
      m_ButtonControl.InitGuShenDiamondEquipBtn(m_DiamondItem ,false);
   }

   private void CheckToClose()
   {
      // On desktop, a left-button press closes the tip unless any ray hit lands on the background
      // or on the cached item control's object.
      if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
      {
         if (Input.GetMouseButtonDown(0))
         {
            bool tmpIsClose = true;
            Vector3 tmpMousePos = Input.mousePosition;
            Ray cRay = UICamera.mainCamera.ScreenPointToRay(tmpMousePos);
            RaycastHit[] hitInfo = Physics.RaycastAll(cRay);
            for (int i = 0; i < hitInfo.Length; i++)
            {
               if (hitInfo[i].collider.gameObject == m_BgIcon)
               {
                  tmpIsClose = false;
                  break;
               }
               else if (m_ButtonGo != null)
               {
                  if(hitInfo[i].collider.gameObject == m_ButtonGo)
                  {
                     tmpIsClose = false;
                     break;
                  }
               }
            }
            if (tmpIsClose)
            {
               ClosePopEquipUI();
            }
         }
      }
      else
      {
         // On touch devices, a touch in the Moved, Ended or Stationary phase keeps the tip open.
         // Any other touch is raycast the same way as a desktop click. The tip closes only when no
         // touch kept it open.
         if (Input.touchCount > 0)
         {
            bool tmpIsClose = true;
            for (int i = 0; i < Input.touchCount; i++)
            {
               Touch tmpTouch = Input.GetTouch(i);
               if (tmpTouch.phase == TouchPhase.Moved || tmpTouch.phase == TouchPhase.Ended || tmpTouch.phase == TouchPhase.Stationary)
               {
                  tmpIsClose = false;
                  break;
               }
               else
               {
                  Vector3 tmpMousePos = tmpTouch.position;
                  Ray cRay = UICamera.mainCamera.ScreenPointToRay(tmpMousePos);
                  RaycastHit[] hitInfo = Physics.RaycastAll(cRay);
                  for (int j = 0; j < hitInfo.Length; j++)
                  {
                     if (hitInfo[j].collider.gameObject == m_BgIcon)
                     {
                        tmpIsClose = false;
                        break;
                     }
                     else if (m_ButtonGo != null)
                     {
                        if (hitInfo[j].collider.gameObject == m_ButtonGo)
                        {
                           tmpIsClose = false;
                           break;
                        }
                     }
                  }
               }
               if (!tmpIsClose)
                  break;
            }
            if (tmpIsClose)
            {
               ClosePopEquipUI();
            }
         }
      }
   }

   /// <summary>
   /// Deselects the source item only while the equipment tip UI is not open. The cached control is
   /// then dropped and the panel is closed.
   /// </summary>
   private void ClosePopEquipUI()
   {
      if (m_ItemCtrl != null)
      {
         if (UIManager.GetUIByUIInfo(UIInfo.TipEquipUI) == null)
         {
            m_ItemCtrl.SetSelect(false);  
         }
      }
      m_ItemCtrl = null;
      UIManager.CloseUI(UIInfo.TipEquipUIPanel);
   }
}
