/*
 * Drives one tab of the fitting-room category bar. Init maps a tab index to a fitting type,
 * InitItem sets the tab's icons and label text for that type, and SetItemSelect swaps between the
 * highlighted and normal children. While enabled, the tab listens for the avatar red-point event
 * and shows the new-item marker when avatar data reports something new for its type. Awake must
 * run first, because it finds the child objects that the other methods use.
 */
using Shark;
using UnityEngine;

public class FittingTypeItem : ComponentBase
{
    /// <summary>
    /// Stays at cloth until Init assigns a type. An index outside 0 to 4 keeps the current value.
    /// </summary>
    public EFittingType m_eFittingType = EFittingType.eFT_CLOTH;
    private GameObject m_Select;
    private GameObject m_unSelect;
    private GameObject m_NewIcon;

    private UILabel m_NormalItemName;
    private UILabel m_HighItemName;
    private UISprite m_NormalIcon;
    private UISprite m_HighIcon;
    private GameObject m_Effect;

    private TweenPosition m_Tween;
    private Vector3 m_FromPos;
    private Vector3 m_ToPos;

    const float fStartdelay = 1f;
    const float fStartPosX = -410;
    const float fDuration = 0.2f;

    public override void OnEnable()
    {
        // Refreshes the marker once right away, then on each red-point event until OnDisable
        // removes the handler.
        UpdateRedPint();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAvatarRedPoint, UpdateRedPint);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAvatarRedPoint, UpdateRedPint);
    }

    public override void Awake()
    {
        InitAttribute();
        // Called directly once the child references exist, so the marker and handler are set up
        // from Awake too.
        OnEnable();
    }

    public void Init(int index)
    {
        switch (index)
        {
            case 0:
                m_eFittingType = EFittingType.eFT_HAIR;
                break;
            case 1:
                m_eFittingType = EFittingType.eFT_CLOTH;
                break;
            case 2:
                m_eFittingType = EFittingType.eFT_WEAPON;
                break;
            case 3:
                m_eFittingType = EFittingType.eFT_WING;
                break;
            case 4:
                m_eFittingType = EFittingType.eFT_PET;
                break;
        }
        InitItem(m_eFittingType);
    }

    private void InitAttribute()
    {
        // The child names are fixed, so a missing child throws here.
        m_Select = transform.Find("HeightLight").gameObject;
        m_unSelect = transform.Find("Normal").gameObject;
        m_NewIcon = transform.Find("NewIcon").gameObject;

        m_NormalItemName = transform.Find("Normal/Label").GetComponent<UILabel>();
        m_HighItemName = transform.Find("HeightLight/Label").GetComponent<UILabel>();
        m_NormalIcon = transform.Find("Normal/Icon").GetComponent<UISprite>();
        m_HighIcon = transform.Find("HeightLight/Icon").GetComponent<UISprite>();

        AttributeList gameObjList = GetAttrList();
        // The first object in the component's attribute list is the effect that InitItem clones
        // under the highlight node.
        m_Effect = gameObjList.m_lstGameObj[0];
    }

    // Use this for initialization
    void Start()
    {
        // m_Tween is set only by InitTween; while it is null the slide-in is skipped.
        if (m_Tween != null)
        {
            StartTween();
        }
    }

    void StartTween()
    {
        m_Tween.PlayForward();
        m_Tween.ResetToBeginning();
    }

    private void InitTween()
    {
        // The slide runs from x = -410 to the item's current local position, keeping y and z.
        m_ToPos = transform.localPosition;
        m_FromPos = transform.localPosition;
        m_FromPos.x = fStartPosX;
        m_Tween = gameObject.GetComponent<TweenPosition>();
        if (m_Tween == null)
        {
            m_Tween = gameObject.AddComponent<TweenPosition>();
        }
        m_Tween.enabled = false;
    }

    public void InitItem(EFittingType nFittingType)
    {
        int nIcon = -1;
        string strName = string.Empty;
        int nName = -1;
        // Switches on the field, not the parameter, so Init must set m_eFittingType first. Each
        // type picks a dictionary string id and an icon number; cloth's 1 gives sprite names
        // SZ_Icon01_A for normal and SZ_Icon01_B for highlighted.
        switch (m_eFittingType)
        {
            case EFittingType.eFT_CLOTH:
                nName = 2000111;
                nIcon = 1;
                break;
            case EFittingType.eFT_WEAPON:
                nName = 2000112;
                nIcon = 2;
                break;
            case EFittingType.eFT_WING:
                nName = 2000113;
                nIcon = 3;
                break;
            case EFittingType.eFT_PET:
                nName = 2000114;
                nIcon = 4;
                break;
            case EFittingType.eFT_HAIR:
                nName = 2000115;
                nIcon = 5;
                break;
        }

        strName = StrDictionary.GetClientDictionaryString(nName);
        string strTemp = string.Format("SZ_Icon0{0}_", nIcon);
        UIManager.SetSprite(m_NormalIcon, strTemp + "A");
        UIManager.SetSprite(m_HighIcon, strTemp + "B");
        UIManager.SetLabel(m_HighItemName, strName);
        UIManager.SetLabel(m_NormalItemName, strName);
        // Each call adds another copy of the effect under the highlight node.
        NGUITools.AddChild(m_Select, m_Effect, false);
    }

    public void SetItemSelect(bool bSelect)
    {
        m_Select.SetActive(bSelect);
        m_unSelect.SetActive(!bSelect);
    }
    
    private void UpdateRedPint()
    {
        // The type is passed to avatar data as its integer value.
        m_NewIcon.SetActive(GameManager.gameManager.PlayerDataPool.AvatarData.CanShowGetNewAvatarRedPoint((int)m_eFittingType));
    }
}
