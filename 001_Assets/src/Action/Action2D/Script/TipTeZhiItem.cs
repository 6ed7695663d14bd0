/*
 * Shows a pop-up tip for one trait item. Show opens the TipTeZhiItem UI and, once it is ready,
 * calls Init with the item id, the click position and a side chosen from that position. Init plays
 * the scale-in tween, reads the current trait item and its controller from the player data pool,
 * looks up the table row, and fills the name, icon, decomposition value and get-path text. It then
 * sets up the action buttons and places the tip beside the clicked cell. CheckToClose closes the
 * tip on a press outside both its background and the pool controller's object, and ClosePopEquipUI
 * clears the icon selection before closing.
 */
using Shark;
using UnityEngine;

public class TipTeZhiItem : ComponentBase
{
    public GameObject m_BgIcon;
    public UISprite m_QuailtyBg;
    public TeZhiItemCtrl m_EquipCtrl;
    public UILabel m_TeZhiName;
    public TeZhiFenJieTip m_FenJieATip;
    public UIWidget m_AnchorWidget;
    public GameObject m_GetPathObj;
    public UILabel m_NoPathLabel;
    public ItemButtonLogic m_ButtonControl;

    /// <summary>
    /// The pool's TeZhiItemCtrl object; a press on it counts as inside the tip, so CheckToClose
    /// keeps the tip open.
    /// </summary>
    GameObject m_ButtonGo = null;
    SMDTeZhiItem m_EquipItem = null;
    FB_XingHunItemBase m_Data = null;
    TeZhiItemCtrl m_ItemCtrl = null;

    // 缩放特效
    void ScaleEffect(bool bIsRight)
    {
        if (m_AnchorWidget != null)
        {
            Transform trans = m_AnchorWidget.transform;
            TweenScale ts = null;

            // Right-side tips pivot on their top-left corner and shift every child right by half
            // the widget width, and left-side tips mirror this; e.g. width 300 moves the children
            // to x = 150 or x = -150 (integer division).
            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                for (int i = 0; i < trans.childCount; ++i)
                {
                    trans.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width / 2, 0,
                        0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int i = 0; i < trans.childCount; ++i)
                {
                    trans.GetChild(i).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0,
                        0);
                }
            }

            // An existing TweenScale is reused so repeated opens do not stack components; it is
            // set to grow from zero to full size over 0.25 s, ignoring time scale and shaped by
            // the custom curve.
            ts = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (ts == null)
            {
                ts = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }

            ts.from = Vector3.zero;
            ts.to = new Vector3(1, 1, 1);
            ts.style = UITweener.Style.Once;
            ts.duration = 0.25f;
            ts.delay = 0f;
            ts.ignoreTimeScale = true;
            ts.animationCurve = new AnimationCurve(new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f),
                new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
        }
    }

    void InitAttr()
    {

    }

    public void Init(int nItemId, Vector3 pos, bool bIsRight)
    {
        // The scale effect runs before the data lookup, so it plays even when the id has no table
        // row.
        ScaleEffect(bIsRight);

        // The button target and the item come from the player data pool, so the clicked cell must
        // have stored them there before Show; m_EquipItem.Guid is read further down.
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.TeZhiItemCtrl;
        m_EquipItem = GameManager.gameManager.PlayerDataPool.TeZhiItem;
        if (m_ItemCtrl != null)
            m_ButtonGo = m_ItemCtrl.gameObject;
        else
            m_ButtonGo = null;

        m_Data = FB_XingHunItemBaseProvider.Instance.GetDataById(nItemId);
        // An unknown id stops here, which leaves the labels, buttons and position as they were
        // from the last fill.
        if (m_Data == null)
        {
            return;
        }

        InitBaseInfo();
        InitFenJie();
        InitGetPath();
        m_ButtonControl.InitTeZhiBtn(m_EquipItem, GameManager.gameManager.PlayerDataPool.XingHunData.IsEquiped(m_EquipItem.Guid));

        UpdateSize(pos, bIsRight);
        
    }

    /// <summary>
    /// Moves the tip beside the clicked cell by half the background width, then raises pos.y until
    /// pos.y plus half the root's manual height is at least the background height. Example: pos.x
    /// 100 with width 200 on the right side gives 200; manualHeight 720 gives heightOffset 360, and
    /// with height 200 and pos.y -300, -300 + 360 = 60 &lt; 200, so pos.y becomes 200 - 360 = -160.
    /// </summary>
    void UpdateSize(Vector3 pos, bool bIsRight)
    {
        float itemWidth = m_BgIcon.GetComponent<UISprite>().width;
        float itemHeight = m_BgIcon.GetComponent<UISprite>().height;

        if (bIsRight)
        {
            pos.x = pos.x + itemWidth / 2;
        }
        else
        {
            pos.x = pos.x - itemWidth / 2;
        }

        UIRoot root = UIRoot.list[0];
        if (root == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }

        float heightOffset = root.manualHeight / 2;

        if (pos.y + heightOffset < itemHeight)
        {
            pos.y = itemHeight - heightOffset;
        }

        transform.localPosition = pos;
    }

    public void InitGetPath()
    {
        // Only the no-path text is filled here; a missing FB_GetPathInfo row is logged and the
        // label keeps its earlier text.
        FB_GetPathInfo PathInfo = FB_GetPathInfoProvider.Instance.GetDataById(m_Data.GetPathId);
        if (PathInfo != null)
        {
            m_NoPathLabel.text = StrDictionary.GetClientDictionaryString(PathInfo.NoPathID);
        }
        else
        {
            LogModule.ErrorLog("FB_GetPathInfo表 ID 為 " + m_Data.GetPathId + " 的數據不存在！");
        }
    }

    public void InitBaseInfo()
    {
        m_TeZhiName.text = m_Data.Name;
        // Refreshes the tip's own icon control with the row id.
        m_EquipCtrl.ChangeItem(m_Data.Id, false, false);
    }

    public void InitFenJie()
    {
        if (m_FenJieATip != null)
        {
            m_FenJieATip.InitFenJie(m_Data.Exp);
        }
    }

    /// <summary>
    /// On editor and standalone builds, only a left mouse press made this frame is tested; on other
    /// platforms, touches are tested.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            //PC
            if (Input.GetMouseButtonDown(0))
            {
                bool bIsClose = true;
                Vector3 mousePos = Input.mousePosition;
                RaycastHit[] hitInfos;
                // RaycastAll returns every collider under the pointer, so a hit on the background
                // or the button anywhere in that stack keeps the tip open.
                hitInfos = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePos));
                for (int j = 0; j < hitInfos.Length; j++)
                {
                    RaycastHit hit = hitInfos[j];
                    GameObject go = hit.collider.gameObject;
                    if (go == m_BgIcon)
                    {
                        bIsClose = false;
                        break;
                    }

                    if (m_ButtonGo != null)
                        if (go == m_ButtonGo)
                        {
                            bIsClose = false;
                            break;
                        }
                }
                if (bIsClose)
                {
                    ClosePopEquipUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bIsClose = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch t = Input.GetTouch(i);
                    // A touch that is moving, held or just ended keeps the tip open without a
                    // raycast. Only touches in other phases, such as one that has just begun, are
                    // hit-tested, and the first touch that keeps the tip open ends the loop.
                    if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Ended || t.phase == TouchPhase.Stationary)
                    {
                        bIsClose = false;
                        break;
                    }

                    RaycastHit[] hitInfos;
                    hitInfos = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(t.position));
                    for (int j = 0; j < hitInfos.Length; j++)
                    {
                        RaycastHit hit = hitInfos[j];
                        GameObject go = hit.collider.gameObject;
                        if (go == m_BgIcon)
                        {
                            bIsClose = false;
                            break;
                        }

                        if (m_ButtonGo != null)
                            if (go == m_ButtonGo)
                            {
                                bIsClose = false;
                                break;
                            }
                    }

                    if (!bIsClose)
                        break;
                }
                if (bIsClose)
                {
                    ClosePopEquipUI();
                }
            }
        }
    }

    // Opens the trait tip (3199) by the clicked trait cell (TeZhiItem, TeZhiItemCtrl: the pool's TeZhiItem / TeZhiItemCtrl are set).
    public static void Show(int nItemId, Vector3 vPos)
    {
        UIManager.ShowUI(UIInfo.TipTeZhiItem, (bSync, vParam) =>
        {
            GameObject vTip = UIManager.GetUIByUIInfo(UIInfo.TipTeZhiItem);
            // A clicked x of zero or less places the tip to the right of the cell, and a positive
            // x places it to the left.
            vTip.GetComponent<TipTeZhiItem>().Init(nItemId, vPos, vPos.x <= 0);
        });
    }

    public void ClosePopEquipUI()
    {
        // The icon is deselected before the reference is dropped, so a second close call skips it.
        if (m_EquipCtrl != null)
            m_EquipCtrl.SetSelect(false);
        m_EquipCtrl = null;
        UIManager.CloseUI(UIInfo.TipTeZhiItem);
    }
}
