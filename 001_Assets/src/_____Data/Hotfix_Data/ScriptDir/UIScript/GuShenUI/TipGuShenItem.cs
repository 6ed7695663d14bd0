/*
 * Shows a pop-up tip for one item chosen in the player data pool. Init reads the selected item
 * unit and its slot controller, and looks up the item's table row. It then fills in the quality
 * frame, icon, name, description, acquisition-path list and action button, and sizes and places
 * the panel beside the clicked slot. Awake must run before Init, because InitInspector binds every
 * widget by its fixed position in the attribute list. Each frame, Update calls CheckToClose, which
 * raycasts clicks or touches and closes the tip through ClosePopItemUI when none lands on the
 * background or the originating slot.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using hotfix.FB;

public class TipGuShenItem : ComponentBase
{
    #region attribute

    /// <summary>
    /// Template that is cloned under _PathGrid once for each acquisition path.
    /// </summary>
    GameObject _GetPathItemObj;
    GameObject _PopGetPathObj;
    GameObject m_GetPathBg;
    UIScrollView _PathScrollView;
    /// <summary>
    /// Holds the description area; UpdateSize measures its content bounds to decide the panel
    /// height.
    /// </summary>
    UIScrollView m_ItemScrollView;
    UIGrid _PathGrid;
    /// <summary>
    /// Resized in UpdateSize so that it covers only the part of the description area that is
    /// actually used.
    /// </summary>
    BoxCollider m_CenterBox;
    /// <summary>
    /// Root that the opening scale tween is applied to; its pivot decides which side the panel
    /// grows from.
    /// </summary>
    UIWidget m_AnchorWidget;
    /// <summary>
    /// Shows the item itself inside the tip, fed by ChangeItem in Init.
    /// </summary>
    GuShenItemCtrl m_GuShenCtrl;

    UILabel m_ItemName;
    UILabel m_ItemDesc;
    UILabel m_NoPathLabel;
    UISprite m_BgIcon;
    UISprite m_QualityBg;
    GameObject m_ButtonObj;

    #endregion

    #region 变量

    //是否显示物品获取途径
    bool m_bIsShowGetPath;
       

    //点击发起该界面打开的按钮控制脚本
    GuShenItemCtrl m_SelectItemCtrl = null;

    //点击发起该界面打开的虚根物品
    SMDOldGodItemUnit m_SelectItemUnit = null;

    /// <summary>
    /// Table row that Init resolves; every later step reads name, quality, description and path id
    /// from it.
    /// </summary>
    FB_OldGodItemBase m_ItemBase = null;

    /// <summary>
    /// The originating slot's object; a click that lands on it does not close the tip.
    /// </summary>
    GameObject m_ButtonGo;
    bool m_IsShowButton = false;

    GuShenItemButtonLogic m_ButtonControl;

    #endregion

    private void InitAttr()
    {
        m_bIsShowGetPath = true;
    }

    private void InitInspector()
    {

        AttributeList comAttri = GetAttrList();
        List<GameObject> lstGameObj = comAttri.m_lstGameObj;
        List<UISprite> lstSprite = comAttri.m_lstSprite;
        List<UILabel> lstLabel = comAttri.m_lstLabel;
        List<UIButton> lstButton = comAttri.m_lstUIButton;

        int nItemIdx = 0;
        // The order of these reads must match the order of objects in the prefab's attribute list.
        _GetPathItemObj = lstGameObj[nItemIdx++];
        _PopGetPathObj = lstGameObj[nItemIdx++];
        m_GetPathBg = lstGameObj[nItemIdx++];
        _PathScrollView = lstGameObj[nItemIdx++].GetComponent<UIScrollView>();
        m_ItemScrollView = lstGameObj[nItemIdx++].GetComponent<UIScrollView>();
        _PathGrid = lstGameObj[nItemIdx++].GetComponent<UIGrid>();
        m_CenterBox = lstGameObj[nItemIdx++].GetComponent<BoxCollider>();
        m_AnchorWidget = lstGameObj[nItemIdx++].GetComponent<UIWidget>();
        m_GuShenCtrl = this.CheckAndAddComp<GuShenItemCtrl>(lstGameObj[nItemIdx++], true, null);

        // Jumps straight to entry 11; entries 9 and 10 are not read here.
        nItemIdx = 11;
        m_ButtonObj = lstGameObj[nItemIdx];
        m_ButtonControl = this.CheckAndAddComp<GuShenItemButtonLogic>(lstGameObj[nItemIdx], true, null);

        nItemIdx = 0;
        m_ItemName = lstLabel[nItemIdx++];
        m_ItemDesc = lstLabel[nItemIdx++];
        m_NoPathLabel = lstLabel[nItemIdx++];

        nItemIdx = 0;
        m_BgIcon = lstSprite[nItemIdx++];
        m_QualityBg = lstSprite[nItemIdx++];
    }

    /// <summary>
    /// 展开时的缩放效果
    /// </summary>
    private void ScaleEffect(bool bIsRight )
    {
        if( m_AnchorWidget != null )
        {
            
            //设置缩放中心点
            if (bIsRight)
            {
                // Opening to the right puts the pivot on the top-left corner, so the tween grows
                // the panel rightward from that edge; children move half the width right to stay
                // centred in the widget.
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                for (int i = 0; i < m_AnchorWidget.transform.childCount; i++)
                {
                    m_AnchorWidget.transform.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width / 2f, 0, 0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int i = 0; i < m_AnchorWidget.transform.childCount; i++)
                {
                    m_AnchorWidget.transform.GetChild(i).localPosition = new Vector3(-m_AnchorWidget.width / 2f, 0, 0);
                }
            }
            //缩放效果
            TweenScale scale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            // Reuses the tween already on the widget, so that repeated Init calls do not stack
            // components.
            if (scale == null)
            {
                scale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }

            scale.from = Vector3.zero;
            scale.to = new Vector3(1, 1, 1);
            scale.style = UITweener.Style.Once;
            scale.duration = 0.25f;
            scale.delay = 0;
            // Ignoring time scale lets the 0.25 s grow from zero to full size play even while game
            // time is paused; the keyframes below only shape how fast the scale rises.
            scale.ignoreTimeScale = true;
            scale.animationCurve = new AnimationCurve(
                new Keyframe(0, 0.001708984f, 2.513753f, 2.513753f), 
                new Keyframe(0.2500f, 0.6500f, 2.32096f, 1.031073f), 
                new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
        }
    }

    public override void Awake()
    {
        InitAttr();
        InitInspector();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

	public override void Update()
	{
		CheckToClose();
	}

    public void Init( Vector3 pos , bool bIsRight , bool bIsShowGetPath , bool bIsShowButton = true  )
    {
        ScaleEffect( bIsRight );

        m_bIsShowGetPath = bIsShowGetPath;

        // Precondition: the caller stores the item unit and/or slot controller in the player data
        // pool before opening this UI.
        m_SelectItemUnit = GameManager.gameManager.PlayerDataPool.TipOldGodItem; 
        m_SelectItemCtrl = GameManager.gameManager.PlayerDataPool.GuShenItemCtrl;
        if( m_SelectItemCtrl != null )
        {
            m_ButtonGo = m_SelectItemCtrl.gameObject;
        }
        else
        {
            m_ButtonGo = null;
        }

        // Without a unit, the row comes from the slot controller's ItemBase instead of a table
        // lookup by id.
        if (m_SelectItemUnit == null)
        {
            m_ItemBase = m_SelectItemCtrl.ItemBase;
        }
        else
        {
            m_ItemBase = FB_OldGodItemBaseProvider.Instance.GetDataById(m_SelectItemUnit.Id);
        }

        // When no row is found, nothing is filled in and the panel is neither sized nor moved.
        if (m_ItemBase == null)
        {
            return;
        }

        if (m_QualityBg != null)
        {
            m_QualityBg.spriteName = GetQualityBg(m_ItemBase.Quality);
        }

        m_GuShenCtrl.ChangeItem(m_SelectItemUnit);

        m_ItemName.text = "[" + Utils.GetItemNameColor(m_ItemBase.Quality) + "]" + m_ItemBase.Name;
        // Recolours one colour tag for this background, and turns both "#r" and a literal
        // backslash-n into real line breaks.
        m_ItemDesc.text = m_ItemBase.ItemDesc.Replace("[43596b]", "[C4C4C4]").Replace("#r","\n").Replace("\\n","\n");

        // The path popup is switched on first and hidden again when paths are not wanted, so
        // UpdateSize sees the right state.
        _PopGetPathObj.SetActive(true);

        if (bIsShowGetPath)
        {
            InitGetPathList();            
        }
        else
        {
            _PopGetPathObj.SetActive(false);
        }

        if (bIsShowButton)
        {
            ShowBtn();
        }
        else
        {
            m_ButtonObj.SetActive(false);
        }

        // Runs last because it reads the active state of the no-path label and the button, which
        // were set above.
        UpdateSize(pos, bIsRight);
    }

    /// <summary>
    /// Every quality of 2 or below shares one frame sprite, overriding what TipsManager returns.
    /// </summary>
    public static string GetQualityBg(int nQuality)
    {
        string strQualitySprite = TipsManager.Instance.GetQualityBg(nQuality);
        if (nQuality <= 2)
            strQualitySprite = "tips_quality_2";
        return strQualitySprite;
    }

    #region 获取途径
    
    private void InitGetPathList()
    {
        FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(m_ItemBase.GetPathID);
        if (getPathInfo == null)
        {
            return;
        }
        // Any NoPathID other than -1 means the item cannot be obtained: the text for that id
        // replaces the list, and UpdateSize later reserves the smaller 126 height for it.
        if (getPathInfo.NoPathID != -1)
        {
            //显示不能获取的路线
            m_NoPathLabel.gameObject.SetActive(true);
            m_GetPathBg.SetActive(false);
            m_NoPathLabel.text = StrDictionary.GetClientDictionaryString(getPathInfo.NoPathID);
            return;
        }

        m_NoPathLabel.gameObject.SetActive(false);
        m_GetPathBg.SetActive(true);
        // Entries of -1 are padding and are dropped; for example, [3, -1, 7] becomes [3, 7].
        List<int> vTmpIdList = GetPathIdList(FBTools.GetListInt(getPathInfo.GetGetPathInfoIDList, getPathInfo.GetPathInfoIDListLength));


        //获取物品途径
        if (vTmpIdList.Count > 0)
        {
            // Old entries are removed before new ones are added, so reopening the tip does not
            // pile up rows.
            ComponentTools.DestroyChildrenComponents(_PathGrid.transform , this);
            for (int i = 0; i < vTmpIdList.Count; ++i)
            {
                FB_GetPathBase getPathBase = FB_GetPathBaseProvider.Instance.GetDataById(vTmpIdList[i]);
                if (null == getPathBase)
                {
                    // A missing row returns at once, before Reposition and ResetPosition, keeping
                    // whatever entries were already added.
                    return;
                }
                GameObject vNewItemObj = NGUITools.AddChild(_PathGrid.gameObject, _GetPathItemObj);
                GetPathItem getPathItem = this.CheckAndAddComp<GetPathItem>(vNewItemObj, true, null);
                getPathItem.InitItem(getPathBase, -1, i, false);
            }
            _PathGrid.Reposition();
            _PathScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Keeps the order and duplicates of the input and removes only the -1 values.
    /// </summary>
    private List<int> GetPathIdList(List<int> vDataList)
    {
        List<int> outList = new List<int>();
        for (int i = 0; i < vDataList.Count; i++)
        {
            if (vDataList[i] != -1)
            {
                outList.Add(vDataList[i]);
            }
        }
        return outList;
    }

    #endregion

    #region 显示/隐藏 按钮界面

    private void ShowBtn()
    {
        // Without a slot controller the button is left in its current state and not initialised.
        if (m_SelectItemCtrl == null)
        {
            m_IsShowButton = false;
            return;
        }

        m_ButtonObj.SetActive(true);
        m_ButtonControl.InitGuShenItemBtn(m_SelectItemUnit);
    }

    #endregion

    /// <summary>
    /// Builds the background height from a fixed 172, plus the description area, plus the path
    /// section, plus the button. For example, a description 100 high with paths and a button gives
    /// 272, puts the path popup at -319, then goes to 564, puts the button at -565, and ends at
    /// 632.
    /// </summary>
    public void UpdateSize(Vector3 pos, bool bIsRight)
    {
        int nWidth       = m_BgIcon.width;          //背景框宽度
        int nBgHeight = 172;   //剩余部分占有的高度

        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(m_ItemScrollView.transform, m_ItemScrollView.transform);

        // Taller content is capped to a 250 viewport, and dragging stays enabled so it can scroll.
        if (b.size.y > 241f)
        {
            m_CenterBox.center = Vector3.zero;
            m_CenterBox.size = new Vector3(b.size.x, 250f, b.size.z);
            m_ItemScrollView.disableDragIfFits = false;

            nBgHeight += 250;
        }
        else
        {
            // Shorter content shifts the box centre by half the unused height; for example, a
            // height of 200 gives an offset of 50 and a centre y of 25.
            int nYOffset = 250 - (int)b.size.y;
            m_CenterBox.center = new Vector3(0, nYOffset / 2);
            m_CenterBox.size = b.size;

            m_ItemScrollView.disableDragIfFits = true;

            nBgHeight += (int)b.size.y;
        }


        if (m_bIsShowGetPath)
        {
            _PopGetPathObj.transform.localPosition = new Vector3(0, -nBgHeight -47, 0);

            if( m_NoPathLabel.gameObject.activeSelf )
            {
                nBgHeight += 126;
            }
            else
            {
                nBgHeight += 292;
            }
        }

        if( m_ButtonObj.activeSelf )
        {
            nBgHeight += 16;
            m_ButtonObj.transform.localPosition = new Vector3(0,-nBgHeight + 15,0);
            nBgHeight += 52;
        }
        
        // The anchor moves half the background width toward the opening side.
        if (bIsRight)
        {
            pos.x += nWidth / 2;
            

        }
        else
        {
            pos.x -= nWidth / 2;
            
        }

        m_BgIcon.height = nBgHeight;

        UIRoot uiRoot = UIRoot.list[0];
        if (uiRoot == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }

        // Half of manualHeight is the distance from the screen centre to the bottom edge. With 720
        // that is 360, so a pos.y of -300 with height 632 gives 60 < 632, and pos.y is raised to
        // 272.
        float nHeight = uiRoot.manualHeight / 2;
        if (pos.y + nHeight < m_BgIcon.height)
        {
            pos.y = m_BgIcon.height - nHeight;
        }

        //防止边界
        float nWidthDiv = uiRoot.manualWidth / 2;
        // Only a tip opening to the right is kept inside the right screen edge.
        if (bIsRight)
        {
            if (pos.x + nWidth / 2 > nWidthDiv)
            {
                pos.x = nWidthDiv - nWidth / 2;
            }
        }

        gameObject.transform.localPosition = pos;
    }

    public void CheckToClose()
	{
		// Editor and standalone builds check the left mouse button; other platforms check touches.
		if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
		{
			if (Input.GetMouseButtonDown(0))
			{
				bool isClickOutside = true;
				Vector3 position = Input.mousePosition;
				foreach (RaycastHit raycastHit in Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(position)))
				{
					if (raycastHit.collider.gameObject == m_BgIcon.gameObject)
					{
						isClickOutside = false;
						break;
					}
					if (m_ButtonGo != null && raycastHit.collider.gameObject == m_ButtonGo)
					{
						isClickOutside = false;
						break;
					}
				}
				if (isClickOutside)
				{
					ClosePopItemUI();
				}
			}
			return;
		}
		if (Input.touchCount <= 0)
		{
			return;
		}
		bool isTouchOutside = true;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
            // A touch in the Moved, Ended or Stationary phase counts as inside, so only a touch in
            // another phase whose ray misses can close the tip.
            if ( touch.phase == TouchPhase.Moved ||
                touch.phase == TouchPhase.Ended ||
                touch.phase == TouchPhase.Stationary)
            {
                isTouchOutside = false;
                break;
            }
		    
			foreach (RaycastHit raycastHit2 in Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position)))
			{
				if (raycastHit2.collider.gameObject == m_BgIcon.gameObject)
				{
					isTouchOutside = false;
					break;
				}
				if (m_ButtonGo != null && raycastHit2.collider.gameObject == m_ButtonGo)
				{
					isTouchOutside = false;
					break;
				}
			}
			// The first touch found outside ends the scan.
			if (isTouchOutside)
			{
				break;
			}
		}
		if (isTouchOutside)
		{
			ClosePopItemUI();
		}
	}

	private void ClosePopItemUI()
	{
		// The slot is deselected only when the system settings UI is not open; the reference is
		// cleared either way.
		if (m_SelectItemCtrl != null && UIManager.GetUIByUIInfo(UIInfo.SystemSettingUI) == null)
		{
			m_SelectItemCtrl.SetSelect(false);
		}
		m_SelectItemCtrl = null;
		UIManager.CloseUI(UIInfo.TipGuShenItem, true, false, null, new object[0]);
	}
}
