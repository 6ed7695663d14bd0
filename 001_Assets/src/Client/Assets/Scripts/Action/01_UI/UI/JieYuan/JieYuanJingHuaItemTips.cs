/*
 * Shows a tip panel for one JieYuan item. Init takes a position, a side flag and the item unit,
 * looks up the item's config, and fills in the icon, quality background and effect, the
 * suit-prefixed colored name and the decompose value. It then shows or hides the obtain-path
 * section, prepares the button list and places the panel. InitInspector binds the widgets from
 * Awake, so Init must come after Awake, and InitPath sets the background height that ChangePos
 * later reads. Closing goes through UIManager.CloseUI with a fixed id, from the close button or
 * from CheckToClose.
 */
using UnityEngine;
using Shark;

class JieYuanJingHuaItemTips : ComponentBase
{
    //*********解元信息********
    private JieYuanItemCtrl m_JieYuanCtrl;
    //*********产出途径*******
    private GameObject m_Panel;
    private GameObject m_LeftRoot;
    private GameObject m_PathRoot;
    private GameObject m_BtnRoot;
    private UIWidget m_Widget;
    private GameObject m_BtnPrefab;
    private UILabel m_NameLab;
    private UILabel m_FenJieLab;
    private UILabel m_NoPathLab;
    private UISprite m_BG;
    private UISprite m_QualityBG;
    //*********内部数据********
    private AttributeList m_AttrList;
    private Shark.FB_JieYuanBase mData;
    private Shark.SMDJieYuanItemUnit m_EquipItem;

    /// <summary>
    /// Effect prefabs that SetQualityEffect instantiates under the quality background.
    /// </summary>
    private GameObject m_QualityEffect_Cheng;
    private GameObject m_QualityEffect_Hong;
    private GameObject m_QualityEffect_Jin;
    private GameObject m_QualityEffect_TGHong;
    private GameObject m_QualityEffect_TGJin;

    /// <summary>
    /// Names given to instantiated effects, so SetQualityEffect can find and reuse them instead of
    /// adding another copy.
    /// </summary>
    private string m_QualityEffect_Cheng_Name;
    private string m_QualityEffect_Hong_Name;
    private string m_QualityEffect_Jin_Name;
    private string m_QualityEffect_TGHong_Name;
    private string m_QualityEffect_TGJin_Name;
    public override void Awake()
    {
        InitInspector();
    }

    #region 初始化
    private void InitInspector()
    {
        m_QualityEffect_Cheng_Name = "m_QualityEffect_Cheng_Name";
        m_QualityEffect_Hong_Name = "m_QualityEffect_Hong_Name";
        m_QualityEffect_Jin_Name = "m_QualityEffect_Jin_Name";
        m_QualityEffect_TGHong_Name = "m_QualityEffect_TGHong_Name";
        m_QualityEffect_TGJin_Name = "m_QualityEffect_TGJin_Name";
        m_AttrList = GetAttrList();
        // Objects, labels and sprites are taken by list position, so the prefab's attribute list
        // must keep this order; object indexes 3 and 4 are not read here.
        m_JieYuanCtrl = this.CheckAndAddComp<JieYuanItemCtrl>(m_AttrList.m_lstGameObj[0], true, null);
        m_PathRoot = m_AttrList.m_lstGameObj[1];
        m_BtnRoot = m_AttrList.m_lstGameObj[2];
        m_BtnPrefab = m_AttrList.m_lstGameObj[5];
        m_Panel = m_AttrList.m_lstGameObj[6];
        m_LeftRoot = m_AttrList.m_lstGameObj[7];

        m_QualityEffect_Cheng = m_AttrList.m_lstGameObj[8];
        m_QualityEffect_Hong = m_AttrList.m_lstGameObj[9];
        m_QualityEffect_Jin = m_AttrList.m_lstGameObj[10];
        m_QualityEffect_TGHong = m_AttrList.m_lstGameObj[11];
        m_QualityEffect_TGJin = m_AttrList.m_lstGameObj[12];
        m_NameLab = m_AttrList.m_lstLabel[0];
        m_FenJieLab = m_AttrList.m_lstLabel[1];
        m_NoPathLab = m_AttrList.m_lstLabel[2];
        m_BG = m_AttrList.m_lstSprite[0];
        m_QualityBG = m_AttrList.m_lstSprite[1];

        UIButton button1 = m_AttrList.m_lstUIButton[0];
        // Clearing first leaves a single close handler on the button even if InitInspector runs
        // again.
        button1.onClick.Clear();
        button1.onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    public void Init(Vector3 pos, bool bRight, Shark.SMDJieYuanItemUnit itemUnit)
    {
        // A null unit or an Id without config returns early and leaves the previous display; in
        // the second case m_EquipItem has already been replaced.
        if (itemUnit == null)
            return;

        m_EquipItem = itemUnit;

        mData = FB_JieYuanBaseProvider.Instance.GetDataById(itemUnit.Id);
        if (mData == null)
        {
            // 出错
            return;
        }

        InitBaseInfo();

        // InitPath has to run before ChangePos, which clamps the position using the background
        // height set here.
        InitPath(mData.GetPathId);

        InitBtnList();

        ChangePos(pos, bRight);
    }

    private void InitBaseInfo()
    {
        m_JieYuanCtrl.ChangeItem(m_EquipItem.Id);

        string qualityBgSpriteName = Singleton<TipsManager>.Instance.GetQualityBg(mData.Quality);
        m_QualityBG.spriteName = qualityBgSpriteName;
        
        SetQualityEffect(mData.Quality);

        Shark.FB_JieYuanSuitInfo suitInfo = FB_JieYuanSuitInfoProvider.Instance.GetDataById(mData.SuitId);
        if (suitInfo != null)
        {
            m_NameLab.text = suitInfo.Name + mData.Name;
        }
        else
        {
            m_NameLab.text = mData.Name;
        }

        string nameColor = Utils.GetItemNameColor(mData.Quality);
        m_NameLab.color = Utils.GetColorByString(nameColor);

        m_FenJieLab.text = mData.Decompose.ToString();
    }

    /// <summary>
    /// Every child of the quality background is hidden first. Quality 4, 5 and 6 then each show one
    /// effect, found by its stored name or instantiated once and renamed; any other quality leaves
    /// all children hidden.
    /// </summary>
    private void SetQualityEffect(int nQuality)
    {
        if (m_QualityBG == null)
            return;

        for (int i = 0; i < m_QualityBG.transform.childCount; i++)
        {
            m_QualityBG.transform.GetChild(i).gameObject.SetActive(false);            
        }

        if (nQuality < 4)
            return;

        Transform trans = null;
        if (nQuality == 4)
        {
            trans = m_QualityBG.transform.Find(m_QualityEffect_Cheng_Name);
            if (trans != null)
            {
                trans.gameObject.SetActive(true);
            }
            else
            {
                trans = NGUITools.AddChild(m_QualityBG.gameObject, m_QualityEffect_Cheng).transform;
                trans.name = m_QualityEffect_Cheng_Name;
                trans.gameObject.SetActive(true);
            }
        }
        else if (nQuality == 5)
        {
            trans = m_QualityBG.transform.Find(m_QualityEffect_Hong_Name);
            if (trans != null)
            {
                trans.gameObject.SetActive(true);
            }
            else
            {
                trans = NGUITools.AddChild(m_QualityBG.gameObject, m_QualityEffect_Hong).transform;
                trans.name = m_QualityEffect_Hong_Name;
                trans.gameObject.SetActive(true);
            }
        }
        else if (nQuality == 6)
        {
            trans = m_QualityBG.transform.Find(m_QualityEffect_Jin_Name);
            if (trans != null)
            {
                trans.gameObject.SetActive(true);
            }
            else
            {
                trans = NGUITools.AddChild(m_QualityBG.gameObject, m_QualityEffect_Jin).transform;
                trans.name = m_QualityEffect_Jin_Name;
                trans.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// With path config, the section is shown, the background is set to 404 tall and the path's
    /// NoPathID text is shown; without it, the section hides and the background is set to 320.
    /// </summary>
    private void InitPath(int nGetPathId)
    {
        Shark.FB_GetPathInfo pathInfo = FB_GetPathInfoProvider.Instance.GetDataById(nGetPathId);

        if (pathInfo != null)
        {
            if (!m_PathRoot.activeSelf)
            {
                m_PathRoot.SetActive(true);
            }
            m_BG.height = 404;
            m_NoPathLab.text = StrDictionary.GetClientDictionaryString(pathInfo.NoPathID);
        }
        else
        {
            if (m_PathRoot.activeSelf)
            {
                m_PathRoot.SetActive(false);
            }
            m_BG.height = 320;
        }
    }

    /// <summary>
    /// Reuses the first child of m_BtnRoot, or instantiates the prefab when there is none, so
    /// repeated Init calls keep one button list.
    /// </summary>
    private void InitBtnList()
    {
        if (m_BtnRoot != null && m_BtnPrefab != null)
        {
            GameObject go = null;
            if (m_BtnRoot.transform.childCount > 0)
            {
                go = m_BtnRoot.transform.GetChild(0).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(m_BtnRoot, m_BtnPrefab);
            }
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            TipsBtnListUILogic logic = this.CheckAndAddComp<TipsBtnListUILogic>(go, true, null);
            logic.InitJieYuanBtn(m_EquipItem, false);
        }
    }

    /// <summary>
    /// Only the x positions of the left root and button root depend on the side, and their y is
    /// kept. The left side puts them at -357 and -84, each 170 more when bNeedBtn is false; the
    /// right side puts them at 573 and 846.
    /// </summary>
    private void ChangePos(Vector3 pos, bool isRight, bool bNeedBtn = true)
    {
        int nHeight = m_BG.height;
        int nLeftPosX = 0;
        int nRightPosX = 0;
        int nCenterPosX = 0;
        if (!isRight)
        {
            nLeftPosX = -357;
            nRightPosX = -84;
            nCenterPosX = -742;

            if (!bNeedBtn)
            {
                nLeftPosX += 170;
                nRightPosX += 170;
                nCenterPosX += 170;
            }
        }
        else
        {
            nLeftPosX = 573;
            nRightPosX = 846;
            nCenterPosX = 188;
        }

        // Panel y is raised to at least the height minus 350: 54 with the 404 background and -30
        // with 320, so y = -100 becomes 54 or -30.
        if (pos.y < nHeight - 350)
        {
            pos.y = nHeight - 350;
        }

        m_Panel.transform.localPosition = pos;
        m_LeftRoot.transform.localPosition = new Vector3(nLeftPosX, m_LeftRoot.transform.localPosition.y);
        m_BtnRoot.transform.localPosition = new Vector3(nRightPosX, m_BtnRoot.transform.localPosition.y);
    }

    /// <summary>
    /// On desktop, a left click closes the tip unless its ray hits the background, a collider named
    /// TipsBtnItem, or one tagged Guide. On touch devices, the tip closes only when every touch is
    /// stationary or ended and none of their rays hits those same targets.
    /// </summary>
    private void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {//pc
            if (Input.GetMouseButtonDown(0))
            {
                bool bClose = true;
                Vector3 pos = Input.mousePosition;
                Ray r = UICamera.mainCamera.ScreenPointToRay(pos);
                RaycastHit[] hits = Physics.RaycastAll(r);
                foreach (var hit in hits)
                {
                    if (hit.collider.gameObject == m_BG.gameObject || hit.collider.transform.name == "TipsBtnItem" || hit.collider.CompareTag("Guide"))
                    {
                        bClose = false;
                        break;
                    }
                }
                if (bClose)
                {
                    OnCloseBtnClick();
                }
            }
        }
        else
        {//手机
            if (Input.touchCount > 0)
            {
                bool bClose = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);

                    if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Moved)
                    {
                        bClose = false;
                        break;
                    }
                    else
                    {
                        Ray r = UICamera.mainCamera.ScreenPointToRay((Vector3)touch.position);
                        RaycastHit[] hits = Physics.RaycastAll(r);
                        foreach (var hit in hits)
                        {
                            if (hit.collider.gameObject == m_BG.gameObject || hit.collider.transform.name == "TipsBtnItem" || hit.collider.CompareTag("Guide"))
                            {
                                bClose = false;
                                break;
                            }
                        }
                        if (!bClose)
                        {
                            break;
                        }
                    }
                }
                if (bClose)
                {
                    OnCloseBtnClick();
                }
            }
        }
    }

    private void OnCloseBtnClick()
    {
        UIManager.CloseUI(409);
    }
    #endregion
}
