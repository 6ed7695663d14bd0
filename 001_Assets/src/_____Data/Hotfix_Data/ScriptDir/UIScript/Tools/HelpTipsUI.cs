/*
 * Shows a help text popup that sizes its background to the text. OpenWaitBox asks UIManager to
 * show the UI, and OnOpenWaitBox then passes the title, text, alignment and z offset to the
 * registered instance's ShowMessageBox. ShowMessageBox sets the title and calls SetTextAutoAdapt,
 * which computes the height, places the buttons and switches on scrolling when the height passes
 * 600. Update closes the popup when a click or touch misses the background, and the OK, Cancel and
 * Close buttons also only close it.
 */
using UnityEngine;
using Shark;


public class HelpTipsUI : ComponentBase
{
    /// <summary>
    /// Upper bound for the background height; taller text scrolls instead.
    /// </summary>
    private const int BG_MAX_HEIGHT = 600;

    UILabel labelTitle;
    UILabel labelText;
    GameObject m_MessageBoxOKButton;             //自动判断 如果没有设置动作则显示确定按钮
    GameObject m_MessageBoxCancelButton;         //自动判断 如果没有设置动作则显示取消按钮
    UILabel m_MessageBoxCancelLabel;             //取消
    GameObject detailBandRoot = null;
    UISprite sprBackGround = null;

    private UIScrollView m_TxtScrollView;

    /// <summary>
    /// -1 means not yet measured; ShowMessageBox measures it once, on the first call.
    /// </summary>
    float TextHeight = -1;

    int m_TextOffsetY = 89;         //文本顶端偏移量
    int m_ButtonOffset = 40;        //按钮顶端与文本间的偏移量
    int m_TestButtonHeight = 38;    //文本部分的图片高度
    int m_BtnBottom = 40;           //按钮距离底部的偏移


    /// <summary>
    /// Being non-null marks that InitAttr has already bound the widgets and registered the
    /// callbacks.
    /// </summary>
    AttributeList m_AttriList;
    
    public override void Awake()
    {
        UIControllerBase<HelpTipsUI>.SetInstance(this);

        InitVariables();
        InitAttr();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        labelTitle = null;
        labelText = null;
        m_MessageBoxOKButton = null;
        m_MessageBoxCancelButton = null;
        m_MessageBoxCancelLabel = null;
        detailBandRoot = null;
        sprBackGround = null;
    }

    /// <summary>
    /// Resets the layout values to the same numbers as the field initializers.
    /// </summary>
    void InitVariables()
    {
        TextHeight = -1;

        m_TextOffsetY = 89;
        m_ButtonOffset = 40;
        m_TestButtonHeight = 38;
        m_BtnBottom = 40;
    }

    void InitAttr()
    {
        // The guard stops the button callbacks from being registered twice.
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            labelTitle = m_AttriList.m_lstLabel[0];
            labelText = m_AttriList.m_lstLabel[1];
            m_MessageBoxOKButton = m_AttriList.m_lstGameObj[0];
            m_MessageBoxCancelButton = m_AttriList.m_lstGameObj[1];
            m_MessageBoxCancelLabel = m_AttriList.m_lstLabel[2];
            detailBandRoot = m_AttriList.m_lstGameObj[2];
            m_TxtScrollView = m_AttriList.m_lstGameObj[3].GetComponent<UIScrollView>();
            sprBackGround = m_AttriList.m_lstSprite[0];

            //注册按钮回调
            m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(this.OkBtnOnClick));
            m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(this.CancleBtnOnClick));
			m_AttriList.m_lstUIButton[2].onClick.Add(new EventDelegate(this.CloseBtnOnClick));
        }
    }

	public override void Update()
	{
		CheckToClose();
	}

    private void CheckToClose()
    {
        if( EnvUtils.IsUnity_Editor()
            || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                // The popup closes unless one of the ray's hits is the background sprite.
                bool needClose = true;

                Vector3 screenPos = Input.mousePosition;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(screenPos);

                RaycastHit[] aHit = Physics.RaycastAll(ray);
                for (int i = 0; i < aHit.Length; ++i)
                {
                    RaycastHit hit = aHit[i];
                    if (hit.collider.gameObject == sprBackGround.gameObject)
                    {
                        needClose = false;
                        break;
                    }
                    
                }

                if (needClose)
                {
                    UIManager.CloseUI(UIInfo.HelpTipsUI);
                }
            }
            return;
        }

        //手机点击关闭
        if (Input.touchCount > 0)
        {
            bool needClose = true;
            for (int s = 0; s < Input.touchCount; s++)
            {
                Touch t = Input.GetTouch(s);

                Ray ray = UICamera.mainCamera.ScreenPointToRay(t.position);

                RaycastHit[] aHit = Physics.RaycastAll(ray);
                for (int i = 0; i < aHit.Length; ++i)
                {
                    RaycastHit hit = aHit[i];
                    //Enter a hit object
                    if (hit.collider.gameObject == sprBackGround.gameObject)
                    {
                        needClose = false;
                        break;
                    }
                    
                }

                if (!needClose)
                    break;
            }

            if (needClose)
            {
                UIManager.CloseUI(UIInfo.HelpTipsUI);
            }
        }

    }
    /// <summary>
    /// 设置text并适应大小
    /// </summary>
    /// <param name="text"></param>
    public void SetTextAutoAdapt(string text,NGUIText.Alignment tType)
    {
        // The title is shown first and hidden again below if its text is empty.
        labelTitle.gameObject.SetActive(true);
        int HEIGHT_OFFSET = 13;     //实际高度与计算结果由误差时的补值 label的宽度总比计算结果长一点

        bool bIsTitleEmpty = (labelTitle.text == "");
        // Space for the buttons is added only when at least one of them is active.
        bool bIsBtnEmpty = (!m_MessageBoxOKButton.activeSelf && 
                            !m_MessageBoxCancelButton.activeSelf);

        labelText.text = text;
        labelText.alignment = tType;

        // For example, a label 200 high gives 89 + 200 + 13 = 302, and with buttons 302 + 40 + 38
        // + 40 = 420, so the buttons sit at -420 + 59 = -361.
        int nBgHeight = m_TextOffsetY + labelText.height;
        Vector3 vTmpPos = Vector3.zero;
        

        nBgHeight += HEIGHT_OFFSET;
        if(!bIsBtnEmpty)
        {
            nBgHeight += m_ButtonOffset;
            nBgHeight += m_TestButtonHeight;
            nBgHeight += m_BtnBottom;
        }
        //如果标题为空 就将标题设置为不可见
        if( bIsTitleEmpty )
        {
            labelTitle.gameObject.SetActive(false);
        }

        

        //文本部分居中对齐
        vTmpPos = labelText.transform.localPosition;
        vTmpPos.y = -m_TextOffsetY;
        

        //按钮位置
        vTmpPos = m_MessageBoxOKButton.transform.localPosition;
        vTmpPos.y = -nBgHeight + (m_BtnBottom + m_TestButtonHeight / 2);
        m_MessageBoxOKButton.transform.localPosition = vTmpPos;

        vTmpPos = m_MessageBoxCancelButton.transform.localPosition;
        vTmpPos.y = -nBgHeight + (m_BtnBottom + m_TestButtonHeight / 2);
        m_MessageBoxCancelButton.transform.localPosition = vTmpPos;

        vTmpPos = labelText.transform.localPosition;
        vTmpPos.y += 10;

        //设置滚轴
        if (nBgHeight > BG_MAX_HEIGHT)
        {
            nBgHeight = BG_MAX_HEIGHT;

            m_TxtScrollView.enabled = true;

            labelText.GetComponent<BoxCollider>().size = new Vector3(labelText.width, labelText.height, 0);
            labelText.GetComponent<BoxCollider>().center = new Vector3(0,-labelText.height * 0.5f,0);
        }
        else
        {
            m_TxtScrollView.enabled = false;
        }

        sprBackGround.height = nBgHeight;

        // The background takes its x and z from the label's position and is moved to half of its
        // own height.
        vTmpPos.y = nBgHeight / 2;
        sprBackGround.transform.localPosition = vTmpPos;

    }

    public void OkBtnOnClick()
    {
        UIManager.CloseUI(UIInfo.HelpTipsUI);
    }
    public void CancleBtnOnClick()
    {
        UIManager.CloseUI(UIInfo.HelpTipsUI);
    }

    public void CloseBtnOnClick()
    {
        UIManager.CloseUI(UIInfo.HelpTipsUI);
    }

    public void ShowMessageBox(  string title, string text, NGUIText.Alignment tType = NGUIText.Alignment.Left, int nOffsetZ = 0 )
    {
        // A zero offset keeps the popup's current z.
        if (nOffsetZ != 0)
        {
            Vector3 pos = transform.localPosition;
            pos.z = nOffsetZ;
            transform.localPosition = pos;
        }

        // Measures the printed height of a single space, only if it has not been measured yet.
        if( TextHeight < 0.0f )
        {
            TextHeight = NGUIText.CalculatePrintedSize(" ").y;
        }
        labelTitle.text = title;
        SetTextAutoAdapt(text,tType);
    }

    #region static func

    #region open box

    /// <summary>
    /// 只能打开一个提示信息UI
    /// </summary>
    /// <param name="bSuccess"></param>
    /// <param name="param"></param>
    static void OnOpenWaitBox(bool bSuccess, object[] param)
    {
        if (!bSuccess)
            return;

        if (UIControllerBase<HelpTipsUI>.Instance() != null)
        {
            if (param == null || param.Length < 3)
            {
                LogModule.ErrorLog("HelpTipsUI params error!!!");
                return;
            }
            // The parameters are read in the order title, text, alignment, z offset.
            UIControllerBase<HelpTipsUI>.Instance().ShowMessageBox(
                (string)param[0], (string)param[1], (NGUIText.Alignment)param[2], (int)param[3]);
        }
    }

    /// <summary>
    /// The body text comes first here but is passed on after the title, matching the order
    /// OnOpenWaitBox reads.
    /// </summary>
    public static void OpenWaitBox( string text, string title, NGUIText.Alignment tType = NGUIText.Alignment.Left, int nOffsetZ = 0 )
    {
        UIManager.ShowUI(UIInfo.HelpTipsUI, OnOpenWaitBox, title, text, tType, nOffsetZ);
    }

    #endregion open

    #endregion static func
}
