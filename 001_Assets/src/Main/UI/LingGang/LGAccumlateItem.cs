/*
 * Shows one selectable type entry in a list, with its name, an icon, the current level and a red
 * point. Init sets the type and fills the labels; a toggle change plays a sound and calls
 * RefreshInfo. RefreshInfo makes the effect root match the toggle, and when the toggle is on it
 * fires Event_LingGangAccPageRefresh with the type. Each Event_LingGangXLingLvUp updates the level
 * label if the type matches and always refreshes the red point. The looping effect is created once
 * in InitInspector and removed by group name on destroy.
 */
using GameUI;
using UnityEngine;

public class LGAccumlateItem : ComponentBase
{
    #region 成员变量【Inspector】
    GameObject m_EffectRoot = null;

    //数据
    private UILabel m_LabName = null;
    private UILabel m_LabLv = null;
    private UISprite m_SprLing = null;
    private UISprite m_SprRedPoint = null;

    private UIToggle m_TogLGAccumlateItem = null;
    #endregion


    #region 成员变量【内部】

    //原始数据
    private int m_TypeId = 0;

    #endregion


    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    private void InitInspector()
    {
        AttributeList attributeList = GetAttrList();
        m_LabName = attributeList.m_lstLabel[0];
        m_LabLv = attributeList.m_lstLabel[1];
        m_SprLing = attributeList.m_lstSprite[0];
        m_SprRedPoint = attributeList.m_lstSprite[1];

        m_EffectRoot = attributeList.m_lstGameObj[1];
        m_TogLGAccumlateItem = attributeList.m_lstGameObj[0].GetComponent<UIToggle>();
        m_TogLGAccumlateItem.onChange.Add(new EventDelegate(OnTogLGAccumlateItem));

        // Duration -1 is passed for this group; ResetInspector removes it by the same group name.
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xuling_01_qieye", m_EffectRoot, 0, "LGAccumlateItemEffect", -1);
    }

    private void ResetInspector()
    {
        m_LabName = null;
        m_LabLv = null;
        m_SprLing = null;
        m_SprRedPoint = null;
        m_TogLGAccumlateItem = null;
        m_EffectRoot = null;

        EffectManager.Instance.RemoveByGroupName("LGAccumlateItemEffect"); 
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_LingGangXLingLvUp, RefreshXLingLvUp);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_LingGangXLingLvUp, RefreshXLingLvUp);
    }

    public override void OnDestroy()
    {
        ResetInspector();
    }

    public void Init(int vtype, int curSelectTypeId)
    {
        m_TypeId = vtype;
        bool Sel = (curSelectTypeId == vtype);

        // The toggle starts off; here selection is shown only through the effect root, driven by
        // Sel.
        m_TogLGAccumlateItem.value = false;
        // The name string id is offset by type, e.g. type 1 uses 4609 and type 3 uses 4611; the
        // icon sprite is "xltag_" plus the type.
        m_LabName.text = StrDictionary.GetClientDictionaryString(4609 + m_TypeId - 1);
        m_SprLing.spriteName = string.Format("{0}{1}", "xltag_", m_TypeId);
        if (m_EffectRoot.activeSelf != Sel)
        {
            m_EffectRoot.SetActive(Sel);
        }
        
        RefreshXLingLvUp(m_TypeId);
        
    }

    public void RefreshInfo()
    {
        if (m_EffectRoot.activeSelf != m_TogLGAccumlateItem.value)
        {
            m_EffectRoot.SetActive(m_TogLGAccumlateItem.value);
        }

        if(m_TogLGAccumlateItem.value == false)
        {
            //若是取消状态，直接返回
            return;
        }
        CEventManager.Instance.FireEvent<int>(EEventType.Event_LingGangAccPageRefresh, m_TypeId);
        
    }

    /// <summary>
    /// Ignores other types; turning the toggle on runs the onChange path, and when it is already on
    /// RefreshInfo is called directly so the page event still fires.
    /// </summary>
    public void SetValue(int mType)
    {
        
        if (mType != m_TypeId)
        {
            return;
        }
        if (false == m_TogLGAccumlateItem.value)
        {
           
            m_TogLGAccumlateItem.value = true;
        }
        else
        {
            RefreshInfo();
        }
    }


    private void OnTogLGAccumlateItem()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        RefreshInfo();
    }
    
    private void RefreshXLingLvUp(int vType)
    {
        if (m_TypeId == vType)
        {
            int CurLv = GameManager.gameManager.PlayerDataPool.LingGangData.GetLGXuLingCurLv(m_TypeId);
            m_LabLv.text = StrDictionary.GetClientDictionaryString(2110006, CurLv);
        }

        // Runs for any type's level-up, not only a match.
        RefreshXLingRedPoint();
    }


    private void RefreshXLingRedPoint()
    {
        m_SprRedPoint.enabled = GameManager.gameManager.PlayerDataPool.LingGangData.CanShowLGXuLingRedPoint(m_TypeId);
    }
}
