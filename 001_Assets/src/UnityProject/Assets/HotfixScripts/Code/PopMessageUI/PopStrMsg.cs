/*
 * Shows a text bubble whose message and anchor position come from PlayerDataPool. The bubble
 * closes on any click or touch that starts outside its first child. Awake binds the label and
 * background and sets the text. The first LateUpdate sizes and places the box once. Update then
 * checks input for closing on every call.
 */
using cmd;
using dataconfig;
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Shark;

public class PopStrMsg : ComponentBase
{
    UILabel m_msgLabel;
    UISprite m_bgSprite;
    bool m_isUpdatedPosit = false;

    public override void Update()
    {
        CheckToClose();
    }

    public override void Awake()
    {
        SetAttributes();
        Init();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void SetAttributes()
    {
        AttributeList _AttributeList = GetAttrList();
        m_msgLabel = _AttributeList.m_lstGameObj[0].GetComponent<UILabel>();
        m_bgSprite = _AttributeList.m_lstGameObj[1].GetComponent<UISprite>();
    }

    private void Init()
    {
        // The text is read once at Awake; later changes to StrMsgToPop are not picked up.
        m_msgLabel.text = GameManager.gameManager.PlayerDataPool.StrMsgToPop;
    }

    /// <summary>
    /// Positioning waits for LateUpdate, after the text has been assigned, and m_isUpdatedPosit
    /// keeps it to a single run.
    /// </summary>
    void LateUpdate()
    {
        if (!m_isUpdatedPosit)
        {
            UpdatePosition();
        }
    }

    public void UpdatePosition()
    {
        Vector3 pos = GameManager.gameManager.PlayerDataPool.StrMsgBoxPos;
        // The background height is the label height plus 20 units of padding.
        m_bgSprite.height = m_msgLabel.height + 20;
        float width = m_bgSprite.width;
        float height = m_bgSprite.height;
        pos.x += width / 2;

        UIRoot uiRoot = UIRoot.list[0];
        if (uiRoot == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }

        // Keeps the box from dropping below the bottom edge. Example: manualHeight 720 gives a
        // half height of 360. With box height 100 and pos.y -300, -300 + 360 = 60 is under 100, so
        // pos.y becomes 100 - 360 = -260.
        float screenHalfHeight = uiRoot.manualHeight / 2;
        if (pos.y + screenHalfHeight < height)
        {
            pos.y = height - screenHalfHeight;
        }
        transform.localPosition = pos;
        m_isUpdatedPosit = true;
    }

    /// <summary>
    /// Child 0 must carry a collider, because hits on it are the only thing that keeps the bubble
    /// open. Editor and standalone builds check the left mouse press; other platforms check
    /// touches.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool bShouldClose = true;
                Vector3 position = Input.mousePosition;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(position);
                RaycastHit[] hits = Physics.RaycastAll(ray);
                foreach (var hit in hits)
                {
                    if (hit.collider.gameObject == transform.GetChild(0).gameObject)
                    {
                        bShouldClose = false;
                        break;
                    }
                }

                if (bShouldClose == true)
                {
                    ClosePopStrMsgUI();
                    return;
                }
            }
        }
        else if (Input.touchCount > 0)
        {
            // Only touches in the Began phase are raycast. The loop stops at the first began touch
            // that lands on child 0.
            bool bShouldClose = true;
            bool bHasBegan = false;
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                {
                    bHasBegan = true;
                    Ray ray = UICamera.mainCamera.ScreenPointToRay(touch.position);
                    RaycastHit[] hits = Physics.RaycastAll(ray);
                    foreach (var hit in hits)
                    {
                        if (hit.collider.gameObject == transform.GetChild(0).gameObject)
                        {
                            bShouldClose = false;
                            break;
                        }
                    }
                }

                if (bShouldClose == false)
                {
                    break;
                }
            }

            // Closes only if at least one touch began this frame and none of those touches hit
            // child 0. Touches that are held or moving never close it.
            if (bShouldClose == true && bHasBegan)
            {
                ClosePopStrMsgUI();
                return;
            }
        }
    }

    public void ClosePopStrMsgUI()
    {
        UIManager.CloseUI(148);
    }
}
