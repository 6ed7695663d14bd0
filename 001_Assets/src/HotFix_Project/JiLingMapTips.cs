/*
 * Popup for the JiLing map stored in PlayerDataPool.JiLingCurSelectMapTip. It shows the map's
 * name, description and rewards, and its button asks the server to make that map the treasure
 * scene. InitPanel fills the popup in Awake and again on each Event_JiLingUpdateMapTips. The
 * reward at DoubleRewIndex goes to a dedicated slot, and the others are placed in a grid. A frame
 * timer runs Update, which closes the popup and fires a close event when a click or new touch
 * lands outside the background collider.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using ZhuXian;
using ZhuXian.Navigate;
using UnityEngine.EventSystems;
using Games.Item;

public class JiLingMapTips : ComponentBase
{
    private UIItemCtrl m_doubleRewardItem;

    private GameObject m_itemPrefab;

    private GameObject m_grid;

    /// <summary>
    /// Moved by ChangePos to place the popup beside a map.
    /// </summary>
    private GameObject m_m_mapRoot;


    private UILabel m_title;

    private UILabel m_mapDesc;

    private UILabel m_btnLabel;

    private UIButton m_tanSuoBtn;

    private int m_BitNum;

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> gameObjectList = attrList.m_lstGameObj;
        m_doubleRewardItem = CheckAndAddComp<UIItemCtrl>(gameObjectList[(int)(JiLingMapTipsIndex.Index_DoubleRewardItem)], true);
        m_itemPrefab = gameObjectList[(int)(JiLingMapTipsIndex.Index_ItemPrefab)];
        m_grid = gameObjectList[(int)(JiLingMapTipsIndex.Index_Grid)];
        m_m_mapRoot = gameObjectList[(int)(JiLingMapTipsIndex.Index_mapRoot)];
        
        List<UILabel> labelList = attrList.m_lstLabel;
        m_title = labelList[(int)(JiLingMapTipsIndex.Index_Title)];
        m_mapDesc = labelList[(int)(JiLingMapTipsIndex.Index_MapDesc)];
        m_btnLabel = labelList[(int)(JiLingMapTipsIndex.Index_BtnLabel)];
        
        List<UIButton> btnList = attrList.m_lstUIButton;
        btnList[(int)(JiLingMapTipsIndex.Index_closeBtn)].onClick.Add(new EventDelegate(OnCloseBtnClick));
        m_tanSuoBtn = btnList[(int)(JiLingMapTipsIndex.Index_TanSuoBtn)];
        m_tanSuoBtn.onClick.Add(new EventDelegate(OnTanSuoBtnClick));
    }

    /// <summary>
    /// itemRoot01 must exist before InitPanel, because the grid refresh passes it to HideChildren
    /// and GetChild. The frame timer drives Update and so CheckToClose.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(15003);
        InitInspector();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        InitPanel();
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_JiLingUpdateMapTips, InitPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JiLingUpdateMapTips, InitPanel);
    }

    /// <summary>
    /// Node passed with the grid to HideChildren at the start of each refresh and to GetChild for
    /// each grid reward.
    /// </summary>
    GameObject itemRoot01;

    private void InitPanel()
    {
        NGUITools.HideChildren(m_grid, itemRoot01);
        var jilingMapData = FB_JiLingMapBaseProvider.Instance
            .GetDataById(GameManager.gameManager.PlayerDataPool.JiLingCurSelectMapTip);

        if (jilingMapData != null)
        {
            this.m_title.text = jilingMapData.Name;
            this.m_mapDesc.text = StrDictionary.GetClientDictionaryString(jilingMapData.MaPexplain);

            // When the shown map is already the next treasure scene, the button is disabled and
            // relabelled; OnTanSuoBtnClick checks the same condition.
            if (GameManager.gameManager.PlayerDataPool.JiLingCurSelectMapTip == GameManager.gameManager.PlayerDataPool.JiLingData.NextTreasureSceneId)
            {
                m_btnLabel.text = StrDictionary.GetClientDictionaryString(2030391);
                m_tanSuoBtn.enabled = false;
            }
            else
            {
                m_btnLabel.text = StrDictionary.GetClientDictionaryString(30050010);
                m_tanSuoBtn.enabled = true;
            }
            
            // Example: ids [a, b, 0, c] with DoubleRewIndex 1 puts b in the double slot and a and
            // c in the grid, and skips 0. If the id at DoubleRewIndex is not positive, the double
            // slot keeps its earlier item.
            for (int i = 0; i < jilingMapData.ItemIdListLength; i++)
            {
                if (jilingMapData.GetItemIdList(i) > 0)
                {
                    if (i == jilingMapData.DoubleRewIndex)
                    {
                        CItem item = new CItem();
                        item.ItemId = jilingMapData.GetItemIdList(i);
                        item.ItemCount = jilingMapData.GetItemNumList(i);
                        m_doubleRewardItem.ChangeItem(item, m_BitNum);
                        m_doubleRewardItem.SetBtnOnClickNoneBtnAndNoneGetPath();
                    }
                    else
                    {
                        GameObject temp = NGUITools.GetChild(m_grid, itemRoot01, m_itemPrefab);
                        UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(temp, true);
                        CItem item = new CItem();
                        item.ItemId = jilingMapData.GetItemIdList(i);
                        item.ItemCount = jilingMapData.GetItemNumList(i);
                        itemCtrl.ChangeItem(item, m_BitNum);
                        itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    }
                }
                
            }
            // Re-lays out the grid after items were added or hidden.
            m_grid.GetComponent<UIGrid>().Reposition();
        }
    }

    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        ClosePanel();
    }

    /// <summary>
    /// Fires the close event before closing. UI 470 is closed only if it is open, and UI 622 is
    /// always closed.
    /// </summary>
    void ClosePanel()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingOnMapTipsClose);
        if (UIManager.GetUIByUIInfo(470) != null)
        {
            UIManager.CloseUI(470);
        }
        UIManager.CloseUI(622);
    }

    private void OnTanSuoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (GameManager.gameManager.PlayerDataPool.JiLingCurSelectMapTip ==
            GameManager.gameManager.PlayerDataPool.JiLingData.NextTreasureSceneId)
        {
            return;
        }

        CG_JiLingSelTreasureScene message = new CG_JiLingSelTreasureScene();
        message.TabId = GameManager.gameManager.PlayerDataPool.JiLingCurSelectMapTip;
        NetworkSystem.Instance.SendMessage(message);
    }

    /// <summary>
    /// Shifts x left by a fixed amount that depends on the side. Example: pos.x 600 gives 92 when
    /// bRight is false and 406 when it is true. y keeps its current value, and z comes from pos.
    /// </summary>
    public void ChangePos(Vector3 pos, bool bRight)
    {
        if (!bRight)
        {
            pos.x -= 508f; 
        }
        else
        {
            pos.x -= 194f;
        }
        
        m_m_mapRoot.transform.localPosition = new Vector3(pos.x, m_m_mapRoot.transform.localPosition.y, pos.z);
    }

    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// On editor and desktop builds, a left-button press is ray-cast through the UI camera, and any
    /// hit on the object named JiLingMapTipsBg keeps the popup open. On other builds, each touch is
    /// checked the same way, and the popup closes only if no touch hits the background.
    /// </summary>
    void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool isClose = true;
                Vector3 mousePos = Input.mousePosition;
                RaycastHit[] rHits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePos));
                foreach (RaycastHit rRaycastHit in rHits)
                {
                    if (rRaycastHit.collider.gameObject.name == "JiLingMapTipsBg")
                    {
                        isClose = false;
                        break;
                    }
                }

                if (isClose)
                {
                    ClosePanel();
                    return;
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool isClose = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    // A Moved, Ended or Stationary touch ends the check for this frame without
                    // closing, so only touches in other phases can close the popup.
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended ||
                        touch.phase == TouchPhase.Stationary)
                    {
                        isClose = false;
                        break;
                    }

                    RaycastHit[] rHits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
                    foreach (RaycastHit rRaycastHit in rHits)
                    {
                        if (rRaycastHit.collider.gameObject.name == "JiLingMapTipsBg")
                        {
                            isClose = false;
                            break;
                        }
                    }
                    if (!isClose)
                    {
                        break;
                    }
                }

                if (isClose)
                {
                    ClosePanel();
                }
            }
        }
    }
}
