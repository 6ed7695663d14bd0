/*
 * Shows one marriage mission target, with a description of its progress, its score, a done or
 * not-done marker and a preview item, and opens the game panel where the target can be worked on
 * when its button is clicked. Awake caches the UI parts, and InitItem stores the mission row that
 * GotoTargetOnClick reads later. The click maps the mission type to a UI id. For most types it
 * fires an event from the callback passed to ShowUI, carrying the row's ParmID, so that the panel
 * opens on the right tab or entry. Types not listed in the switch do nothing beyond the click
 * sound.
 */
using UnityEngine;
using System;
using Games.Item;
using Games.GlobeDefine;
using Shark;

 // 婚戒任务目标管理

public class MarryMissionTargetItem : ComponentBase
{
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList (11504);
        InitAttr ();
    }

    void InitAttr ()
    {
        AttributeList _AttrList = GetAttrList ();

        // Object slot 0 holds the item preview; a UIItemCtrl is added to it if the object lacks
        // one.
        m_ItemCtrl      = CheckAndAddComp<UIItemCtrl> (_AttrList.m_lstGameObj [0], true);

        m_NoDaCheng     = _AttrList.m_lstGameObj [1];
        m_DaCheng       = _AttrList.m_lstGameObj [2];

        m_DescLabel     = _AttrList.m_lstLabel [0];
        m_NumLabel      = _AttrList.m_lstLabel [1];

        _AttrList.m_lstUIButton [0].onClick.Add(new EventDelegate(GotoTargetOnClick));
    }

    // 初始化Item
    //--------------------------------------------------------------------
    public void InitItem (MarryMission.TargetItem vTargetItem)
    {
        FB_MarryActivityMission _Data = vTargetItem.vData;

        if (_Data == null) {
            return;
        }

        m_Data = _Data;

        // The dictionary string is formatted with the completed times and the limit, for example 2
        // and 5 for a target done twice out of five.
        m_DescLabel.text = StrDictionary.GetClientDictionaryString (_Data.DicId, vTargetItem.nCompTimes, _Data.LimitTimes);

        m_NumLabel.text = _Data.Score.ToString ();

        // State 0 means not done; any other value shows the done marker.
        if (vTargetItem.nState == 0) {
            m_NoDaCheng.SetActive (true);
            m_DaCheng.SetActive (false);
        } else {
            m_NoDaCheng.SetActive (false);
            m_DaCheng.SetActive (true);
        }

        // Only the item ID is set, and ItemCount is left unset.
        CItem _Item = new CItem ();
        _Item.ItemId = _Data.ShowItemId;

        m_ItemCtrl.ChangeItem (_Item, m_BitNum);
    }

    // 跳转至其他面板
    //--------------------------------------------------------------------
    void GotoTargetOnClick ()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect (22003);

        if (m_Data == null) {
            return;
        }

        // The row's integer Type is cast to the enum, and values with no matching case leave the
        // switch without any action.
        var vType = (EMarryActivityMissionType)m_Data.Type;

        switch (vType) {

        case EMarryActivityMissionType.eMarryActivityMission_Send110 :
        case EMarryActivityMissionType.eMarryActivityMission_Send111 :
        case EMarryActivityMissionType.eMarryActivityMission_Send112 :
            
            // The three flower-sending types need a partner; without one, HavePartner shows a tip
            // and no panel opens.
            if (!HavePartner()) {
                return;
            }

            var _PlayData = GameManager.gameManager.PlayerDataPool;

            // The event is fired from the callback passed to ShowUI for panel 399 and carries the
            // partner name, the partner GUID and ParmID.
            UIManager.ShowUI (399, (bool bSync, object[] vParam) => {
                CEventManager.Instance.FireEvent (EEventType.Event_FlowerUIOpen,
                    _PlayData.PartnerName, _PlayData.PartnerGuid, m_Data.ParmID);
            });
            
            break;

        case EMarryActivityMissionType.eMarryActivityMission_Win_Exp :
            
            // For this type ParmID is an activity ID, and the row found by it is passed into the
            // event as it is.
            var actInfo1 = FB_ActivityBaseProvider.Instance.GetDataById (m_Data.ParmID);
            UIManager.ShowUI (314, (bool bSync, object[] vParam) => {
                CEventManager.Instance.FireEvent (EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_Exp, actInfo1);
            });
            
            break;

        case EMarryActivityMissionType.eMarryActivityMission_Win_Tangu :
            
            var actInfo2 = FB_ActivityBaseProvider.Instance.GetDataById (m_Data.ParmID);
            UIManager.ShowUI (314, (bool bSync, object[] vParam) => {
                CEventManager.Instance.FireEvent (EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_TaiGuJiTanXu, actInfo2);
            });
           
            break;

        case EMarryActivityMissionType.eMarryActivityMission_Win_WuLinDaHui    :
            
            // This case passes a static WorldBossUILogic handler and the argument 1 instead of an
            // inline callback.
            UIManager.ShowUI (231, WorldBossUILogic.OnItemBtnClick, 1);
            break;

        case EMarryActivityMissionType.eMarryActivityMission_Recharge         :
        case EMarryActivityMissionType.eMarryActivityMission_Consume          :
        
            // Recharge and consume both open panel 519 and select the tab given by ParmID.
            UIManager.ShowUI (519, (bool bSync, object[] vParam) => {
                CEventManager.Instance.FireEvent (EEventType.Event_OnDiamondTabSelect, m_Data.ParmID);
            });
         
            break;

        case EMarryActivityMissionType.eMarryActivityMission_QiFu             :
        case EMarryActivityMissionType.eMarryActivityMission_EvilSpirit       :
        case EMarryActivityMissionType.eMarryActivityMission_Arena            :
        
            // These three types open the same panel 519 but select no tab.
            UIManager.ShowUI (519);
         
            break;
       
        case EMarryActivityMissionType.eMarryActivityMission_StoneLeftPos     :
        case EMarryActivityMissionType.eMarryActivityMission_StoneRightPos    :
        case EMarryActivityMissionType.eMarryActivityMission_StoneMidPos      :
        case EMarryActivityMissionType.eMarryActivityMission_JewelLeftPos     :
        case EMarryActivityMissionType.eMarryActivityMission_JewelRightPos    :
        case EMarryActivityMissionType.eMarryActivityMission_JewelMidPos      :
            
            // Shop class 1 must exist in the table before the shop panel opens; the event then
            // opens tab 1 together with ParmID.
            var _DataShopClass = FB_ShopClassProvider.Instance.GetDataById (1);

            if (_DataShopClass != null) {
                UIManager.ShowUI (18, (bool bSucc, object[] param) => {
                    CEventManager.Instance.FireEvent (EEventType.Event_ExShopOpenTab, 1, m_Data.ParmID);
                });
            }

            break;

        case EMarryActivityMissionType.eMarryActivityMission_JiaShu:
                
            UIManager.ShowUI (250);
                
            break;
        }
    }

    //检查是否有配偶
    //--------------------------------------------------------------------
    bool HavePartner ()
    {
        // A partner GUID of zero or less counts as having no partner.
        if (GameManager.gameManager.PlayerDataPool.PartnerGuid <= 0) {
            MessageTipManager.ShowTips (2030454);
            return false;
        }

        return true;
    }

    UILabel      m_DescLabel;
    UILabel      m_NumLabel;
    UIItemCtrl   m_ItemCtrl;

    GameObject   m_NoDaCheng;
    GameObject   m_DaCheng;

    FB_MarryActivityMission     m_Data;

    int m_BitNum;
}
