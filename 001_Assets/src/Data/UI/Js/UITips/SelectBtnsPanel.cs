/*
 * Drop-down selector. Clicking this object opens or closes the child list named SelectFriendsMode
 * and turns the arrow sprite 180 degrees. When a list button calls PopupListSelectBtns with its
 * label, new non-empty text is copied to the main label, onValueChange is raised and the list
 * closes. A per-frame timer runs CheckToClose, which closes the list when a click or touch hits
 * none of the named colliders.
 */
using System;
using GCGame;
using UnityEngine;
using Shark;

public class SelectBtnsPanel : ComponentBase
{

    public UILabel mPopupListLbl;

    public GameObject m_PopupBtnsPanel;
    public Transform m_Triangle;

    public delegate void SelectBtnsDelegte();

    /// <summary>
    /// Invoked directly, so it must be assigned before a pick that differs from the current text.
    /// </summary>
    public SelectBtnsDelegte onValueChange;

    public override void Awake()
    {
        // Both children must exist under this object, or Awake fails.
        m_PopupBtnsPanel = transform.Find("SelectFriendsMode").gameObject;
        m_Triangle = transform.Find("Sprite");

        UIEventListener.Get(gameObject).onClick = SelectBtnOnClick;

        // Update runs from this frame timer.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        CheckToClose();
    }

    public void SelectBtnOnClick(GameObject go)
    {
        if (m_PopupBtnsPanel.activeSelf)
        {
            OnClickCloseBtn();
        }
        else
        {
            m_PopupBtnsPanel.SetActive(true);
            m_Triangle.localEulerAngles = new Vector3(0, 0, 180);
        }
    }

    public void PopupListSelectBtns(UILabel selectLabel)
    {
        // Empty text is ignored and the list stays open. Picking the current text closes the list
        // without raising the event.
        if (string.IsNullOrEmpty(selectLabel.text) == false)
        {
            if (mPopupListLbl.text.Equals(selectLabel.text) == false)
            {
                mPopupListLbl.text = selectLabel.text;
                onValueChange.Invoke();
            }
            OnClickCloseBtn();
        }
    }
    public void OnClickCloseBtn()
    {
        m_PopupBtnsPanel.SetActive(false);
        // Resets the arrow to its closed rotation.
        m_Triangle.localEulerAngles = new Vector3(0, 0, 0);
    }

    // 检查是否关闭界面
    void CheckToClose()
    {
        // Editor and standalone builds check the left mouse button, and all other platforms check
        // touches.
        if (EnvUtils.IsUnity_Editor()
            || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool isClickGameObject = true;
                Vector3 mousePos = Input.mousePosition;
                RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePos));
                foreach (RaycastHit item in hits)
                {
                    // Matching is by object name, so any collider with one of these five names
                    // keeps the list open.
                    if (item.collider.gameObject.name == "SelectBtnsPanel"
                        || item.collider.gameObject.name == "SelectBtn1"
                        || item.collider.gameObject.name == "SelectBtn2"
                        || item.collider.gameObject.name == "SelectBtn3" 
                        || item.collider.gameObject.name == "DropDown")
                    {
                        isClickGameObject = false;
                        break;
                    }
                }
                if (isClickGameObject == true)
                {
                    OnClickCloseBtn();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool isClickGameObject = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    var touch = Input.GetTouch(i);
                    // A touch in the Moved, Ended or Stationary phase stops the check and keeps
                    // the list open. The list closes only when every touch this frame is Began or
                    // Canceled and none hits a named collider.
                    if (touch.phase == TouchPhase.Moved
                        || touch.phase == TouchPhase.Ended
                        || touch.phase == TouchPhase.Stationary)
                    {
                        isClickGameObject = false;
                        break;
                    }

                    RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
                    foreach (RaycastHit item in hits)
                    {
                        if (item.collider.gameObject.name == "SelectBtnsPanel"
                        || item.collider.gameObject.name == "SelectBtn1"
                        || item.collider.gameObject.name == "SelectBtn2"
                        || item.collider.gameObject.name == "SelectBtn3"
                        || item.collider.gameObject.name == "DropDown")
                        {
                            isClickGameObject = false;
                            break;
                        }
                    }

                    if (!isClickGameObject)
                    {
                        break;
                    }
                }
                if (isClickGameObject == true)
                {
                    OnClickCloseBtn();
                }
            }
        }
    }

}
