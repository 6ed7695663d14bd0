/*
 * Shows a four-button panel for picking a PK mode, with a "Selected" marker on the mode the player
 * has now. Awake finds the buttons and their markers under "Anchor/PositionRoot", wires their
 * clicks, and marks the current mode from EnterSceneCache.PkModelId. A click sends the chosen mode
 * id over NetworkSystem unless the player is in a shared boss area, and always closes the panel
 * with UIManager.CloseUI. A frame timer drives Update, which closes the panel when the player
 * clicks or taps anywhere off the four buttons.
 */
using UnityEngine;
using Shark;

public class PkModeChangeUI : ComponentBase
{
    /// <summary>
    /// Button roots; CheckToClose compares hit names against these node names, so renaming a node
    /// in the hierarchy breaks both the lookup and the outside-click check.
    /// </summary>
    private GameObject m_PeaceBtn;
    private GameObject m_ForceBtn;
    private GameObject m_AllBtn;
    private GameObject m_CampBtn;
    /// <summary>
    /// One marker per button; OnEnable turns exactly one of them on for a known mode id.
    /// </summary>
    private GameObject m_PeaceSelected;
    private GameObject m_ForceSelected;
    private GameObject m_AllSelected;
    private GameObject m_CampSelected;

    public override void Awake()
    {
        // Paths are relative to the "Anchor" child; a missing node makes Find return null and the
        // .gameObject access throw.
        Transform tempTopAnchor = this.transform.Find("Anchor");
        m_PeaceBtn = tempTopAnchor.Find("PositionRoot/PeaceBtn").gameObject;
        m_ForceBtn = tempTopAnchor.Find("PositionRoot/ForceBtn").gameObject;
        m_AllBtn = tempTopAnchor.Find("PositionRoot/AllBtn").gameObject;
        m_CampBtn = tempTopAnchor.Find("PositionRoot/CampBtn").gameObject;
        m_PeaceSelected = tempTopAnchor.Find("PositionRoot/PeaceBtn/Selected").gameObject;
        m_ForceSelected = tempTopAnchor.Find("PositionRoot/ForceBtn/Selected").gameObject;
        m_AllSelected = tempTopAnchor.Find("PositionRoot/AllBtn/Selected").gameObject;
        m_CampSelected = tempTopAnchor.Find("PositionRoot/CampBtn/Selected").gameObject;

        UIEventListener.Get(m_PeaceBtn).onClick = OnClickPeaceBtn;
        UIEventListener.Get(m_ForceBtn).onClick = OnClickForceBtn;
        UIEventListener.Get(m_AllBtn).onClick = OnClickAllBtn;
        UIEventListener.Get(m_CampBtn).onClick = OnClickCampBtn;
        // Called directly so the markers match the current mode as soon as they are found.
        OnEnable();
        // Registers the per-frame timer that makes Update poll input.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        // Mode ids map to buttons as 0 Peace, 4 Force, 5 All and 16 Camp, the same ids the click
        // handlers send; any other id leaves the markers as they were.
        switch ( GameManager.gameManager.PlayerDataPool.EnterSceneCache.PkModelId )
        {
            case 0: 
            {
                m_PeaceSelected.SetActive( true );
                m_ForceSelected.SetActive( false );
                m_AllSelected.SetActive( false );
                m_CampSelected.SetActive( false );
                break;
            }
            case 4:
            {
                m_PeaceSelected.SetActive( false );
                m_ForceSelected.SetActive( true );
                m_AllSelected.SetActive( false );
                m_CampSelected.SetActive( false );
                break;
            }
            case 5: 
            {
                m_PeaceSelected.SetActive( false );
                m_ForceSelected.SetActive( false );
                m_AllSelected.SetActive( true );
                m_CampSelected.SetActive( false );
                break;
            }
            case 16:
            {
                m_PeaceSelected.SetActive( false );
                m_ForceSelected.SetActive( false );
                m_AllSelected.SetActive( false );
                m_CampSelected.SetActive( true );
                break;
            }
        }
    }

    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// Each handler sends its id and then closes the panel whether or not ChangePKMode sent
    /// anything.
    /// </summary>
    public void OnClickPeaceBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ChangePKMode(0);
        OnClickCloseBtn();
    }

    public void OnClickForceBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ChangePKMode(4);
        OnClickCloseBtn();
    }

    public void OnClickAllBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ChangePKMode(5);
        OnClickCloseBtn();
    }
    
    public void OnClickCampBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ChangePKMode(16);
        OnClickCloseBtn();
    }

    public void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(295);
    }

    /// <summary>
    /// Inside a shared boss area a tip is shown and no message is sent.
    /// </summary>
    private void ChangePKMode(int type)
    {
        if (Singleton<ObjManager>.Instance.MainPlayer.IsInShareBossArea)
        {
            MessageTipManager.ShowTips(2002502);
            return;
        }
        CG_ChangePkModel cg_changePkMode = new CG_ChangePkModel();
        cg_changePkMode.PkModelId = type;
        NetworkSystem.Instance.SendMessage(cg_changePkMode);
    }
    
    private void CheckToClose()
    {
        // Editor and desktop builds read the left mouse button; every other platform reads
        // touches.
        if ( EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE() )
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool mouseOnBackGround = true;
                Vector3 mousePos = Input.mousePosition;
                    //射线命中后返回的对象
                    RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePos));
                    for (int i = 0; i < hits.Length; i++)
                    {
                        // Matching is by object name only; a hit on any button means the press
                        // belongs to that button, whose own handler closes the panel.
                        if ( hits[i].collider.gameObject.name == "PeaceBtn" ||
                             hits[i].collider.gameObject.name == "ForceBtn" ||
                             hits[i].collider.gameObject.name == "AllBtn" ||
                             hits[i].collider.gameObject.name == "CampBtn" )
                        {
                            mouseOnBackGround = false;
                            break;
                        }
                    }
                    // Nothing on the ray was a button, so a press on the background closes the
                    // panel.
                    if ( mouseOnBackGround )
                    {
                        OnClickCloseBtn();
                    }
            }
        }
        else
        {
            int count = Input.touchCount;
            if (count > 0)
            {
                bool mouseOnBackGround = true;
                for (int i = 0; i < count; i++)
                {
                    Touch myTouch = Input.GetTouch(i);
                    // The first touch that is moving, held still or ending blocks closing for this
                    // frame. The panel closes only when every touch is in another phase and none
                    // hits a button. For example, one fresh tap on the background closes it, but a
                    // finger held still elsewhere keeps it open.
                    if (myTouch.phase == TouchPhase.Moved ||
                        myTouch.phase == TouchPhase.Ended ||
                        myTouch.phase == TouchPhase.Stationary)
                    {
                        mouseOnBackGround = false;
                        break;
                    }
                    else
                    {
                        RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(myTouch.position));
                        for (int j=0;j<hits.Length;j++)
                        {
                            if ( hits[j].collider.gameObject.name == "PeaceBtn" ||
                                 hits[j].collider.gameObject.name == "ForceBtn" ||
                                 hits[j].collider.gameObject.name == "AllBtn" ||
                                 hits[j].collider.gameObject.name == "CampBtn" )
                            {
                                mouseOnBackGround = false;
                                break;
                            }
                        }
                        
                        if (!mouseOnBackGround)
                        {
                            break;
                        }
                    }
                }
                
                if (mouseOnBackGround)
                {
                    OnClickCloseBtn();
                }
            }
        }
    }
}
