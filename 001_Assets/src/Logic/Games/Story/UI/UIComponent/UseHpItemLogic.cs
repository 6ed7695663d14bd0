/*
 * Drives the HP-potion quick button. It counts one fixed item id in the backpack and switches
 * between a use panel and a buy panel based on that count and the scene's rules. Every frame it
 * draws the cooldown fill from the shared cooldown data. Clicking either uses the potion or opens
 * the shop. Add-item, backpack-update and scene-entry events are registered in OnEnable and
 * removed in OnDisable.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class UseHpItemLogic : ComponentBase
{
    public UILabel m_ItemCount;
    public UISprite m_CooldownSprite;
    public GameObject m_ShadowIcon;
    public GameObject m_UsePanel;
    public GameObject m_BuyPanel;

    /// <summary>
    /// The one item id this button tracks, uses and offers to buy.
    /// </summary>
    int m_nHpDragItemId = 102000001;
    FB_CommonItem vComItem = null;
    int m_Count = 0; //药水个数
    int m_Duration = 0;     //冷却时间

    /// <summary>
    /// m_LeftTime, m_Duration and m_IsCD are refreshed from the cooldown data every frame.
    /// </summary>
    long m_LeftTime = 0;//剩余时间
    long m_ElapsedTime = 0;//流逝时间
    bool m_IsCD = false;

    Games.Item.CItemContainer BackPack { get { return GameManager.gameManager.PlayerDataPool.BackPack; } }
    CCoolDownData CoolDownData { get { return GameManager.gameManager.PlayerDataPool.CoolDownData; } }
    public override void Awake()
    {
        AttributeList attr_List = GetAttrList();
        List<GameObject> attr = attr_List.m_lstGameObj;
        m_ItemCount = attr_List.m_lstLabel[0];
        m_CooldownSprite = attr_List.m_lstSprite[0];
        m_ShadowIcon = attr[0];
        m_UsePanel = attr[2];
        m_BuyPanel = attr[3];
        // The button on this object triggers BtnOnClick.
        this.gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(BtnOnClick));

        vComItem = FB_CommonItemProvider.Instance.GetDataById(m_nHpDragItemId);

        m_Count = 0;
        // OnEnable is called here to do the first count refresh and register the events.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        UpdateItemCD();
    }

  

    public override void OnEnable()
    {
        Init();
        vComItem = FB_CommonItemProvider.Instance.GetDataById(m_nHpDragItemId);
        // Each registration is matched by an UnRegisterEvent in OnDisable.
        CEventManager.Instance.RegisterEvent<Games.Item.CItem>(EEventType.Event_AddItem, OnAddItem);
        CEventManager.Instance.RegisterEvent<long, int>(EEventType.Event_UpdateBackPackItem, UpdateCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateHpByEnterScen, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Games.Item.CItem>(EEventType.Event_AddItem, OnAddItem);
        CEventManager.Instance.UnRegisterEvent<long, int>(EEventType.Event_UpdateBackPackItem, UpdateCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateHpByEnterScen, Init);
    }

    void Init()
    {
        m_Count = BackPack.GetItemCountByDataId(m_nHpDragItemId);
        UIManager.SetLabel(m_ItemCount, m_Count.ToString());
        int curScene = GameManager.gameManager.RunningScene;
        var sceneCfg = FB_SceneClassProvider.Instance.GetDataById(curScene);
        // Buy mode applies when there are no potions or the scene forbids medicine. A scene with
        // no config row allows use.
        if (m_Count <= 0 || (sceneCfg != null && !sceneCfg.CanUseMedicine))
        {
            m_UsePanel.SetActive(false);
            m_BuyPanel.SetActive(true);
            m_CooldownSprite.gameObject.SetActive(false);
            m_ShadowIcon.gameObject.SetActive(true);
        }
        else
        {
            m_UsePanel.SetActive(true);
            m_BuyPanel.SetActive(false);
            m_CooldownSprite.gameObject.SetActive(false);
            m_ShadowIcon.gameObject.SetActive(false);
        }
    }

    void ClearItemCD()
    {
        // Clears only while the fill sprite is visible, resetting the fill to full and the cached
        // times to 0.
        if ((m_CooldownSprite == null)) return;
        if (m_CooldownSprite.gameObject.activeSelf)
        {
            m_CooldownSprite.fillAmount = 1;
            m_CooldownSprite.gameObject.SetActive(false);

            m_IsCD = false;
            m_LeftTime = 0;
            m_Duration = 0;
        }
    }
    void UpdateItemCD()
    {
        // A cooldown that is not finished sets m_IsCD, which BtnOnClick reads to block use.
        m_IsCD = !CoolDownData.WhetherOutCd(vComItem.CooldownId);
        if (!m_IsCD)
        {
            ClearItemCD();
            return;
        }

        if (!m_CooldownSprite.gameObject.activeSelf)
            m_CooldownSprite.gameObject.SetActive(true);

        // With no potions the button switches to buy mode and the cooldown display is cleared,
        // even while the cooldown is still running.
        if (m_Count <= 0 || vComItem == null)
        {
            m_UsePanel.SetActive(false);
            m_BuyPanel.SetActive(true);
            ClearItemCD();
            return;
        }
        else if (!m_UsePanel.activeSelf)
        {
            m_UsePanel.SetActive(true);
            m_BuyPanel.SetActive(false);
        }

        m_LeftTime = CoolDownData.GetCdTimeLeft(vComItem.CooldownId);
        m_ElapsedTime = CoolDownData.GetCdTimeElapsed(vComItem.CooldownId);
        m_Duration = CoolDownData.GetCdTime(vComItem.CooldownId);

        // The remaining fraction drives the fill. For example, 1500 left of 3000 gives 0.5, and
        // negative values are clamped to 0.
        var fAmount = (m_LeftTime * 1.0f) / m_Duration;
        if (fAmount < 0f)
        {
            fAmount = 0f;
        }

        m_CooldownSprite.fillAmount = fAmount;
        if (m_LeftTime <= 0)
        {
            ClearItemCD();
        }
    }

    //点击
    public void BtnOnClick()
    {
        int curScene = GameManager.gameManager.RunningScene;
        var sceneCfg = FB_SceneClassProvider.Instance.GetDataById(curScene);
        if (sceneCfg != null && !sceneCfg.CanUseMedicine)
        {
            MessageTipManager.ShowTips(12018);
            return;
        }
        if (m_Count <= 0)
        {
            ShopHelper.OpenShopBuyItemById(m_nHpDragItemId, null);
            return;
        }

        // Does nothing when HP is already full.
        if (GameManager.gameManager.PlayerDataPool.AttrData.CurHp == GameManager.gameManager.PlayerDataPool.AttrData.MaxHP)
            return;

        //如果CD未冷却 不能使用
        if ((m_IsCD == false) && (m_Count > 0))
        {
            var vItem = BackPack.GetItemByItemId(m_nHpDragItemId);
            if (vItem != null)
            {
                Singleton<ObjManager>.GetInstance().MainPlayer.UseItem(vItem);
            }
        }
    }
    void OnAddItem(Games.Item.CItem item)
    {
        m_Count = BackPack.GetItemCountByDataId(m_nHpDragItemId);
        UIManager.SetLabel(m_ItemCount, m_Count.ToString());
        int curScene = GameManager.gameManager.RunningScene;
        Shark.FB_SceneClass _FB_SceneClass = FB_SceneClassProvider.Instance.GetDataById(curScene); 
        // Here the scene is matched by the resource name "PVP_01" rather than by the
        // CanUseMedicine flag that Init uses. In that scene, or with no potions, the buy panel is
        // shown.
        if ((_FB_SceneClass == null || _FB_SceneClass.ResName != "PVP_01") && m_Count > 0)
        {
            if (!m_UsePanel.activeSelf)
            {
                m_UsePanel.SetActive(true);
                m_BuyPanel.SetActive(false);
            }
            //如果未冷却 现实药水
            if (m_ShadowIcon.gameObject.activeSelf)
            {
                m_ShadowIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            m_UsePanel.SetActive(false);
            m_BuyPanel.SetActive(true);
        }
    }

    public void UpdateCount(long item_guid, int delCount = 0)
    {
        m_Count = BackPack.GetItemCountByDataId(m_nHpDragItemId);
        UIManager.SetLabel(m_ItemCount, m_Count.ToString());
        int curScene = GameManager.gameManager.RunningScene;
        Shark.FB_SceneClass _FB_SceneClass = FB_SceneClassProvider.Instance.GetDataById(curScene); 
        //当药水少于或者等于0的时候 变为购买状态
        if ((_FB_SceneClass == null || _FB_SceneClass.ResName != "PVP_01") && m_Count <= 0)
        {
            m_UsePanel.SetActive(false);
            m_BuyPanel.SetActive(true);

            if (!m_ShadowIcon.gameObject.activeSelf)
            {
                m_ShadowIcon.gameObject.SetActive(true);
            }
        }
        else if (!m_UsePanel.activeSelf)
        {
            m_UsePanel.SetActive(true);
            m_BuyPanel.SetActive(false);
        }
    }

    public void BuyHpBtnOnClick()
    {
        ShopHelper.OpenShopBuyItemById(m_nHpDragItemId, null,0);
    }
}
