/*
 * Drives one tile in the spirit list. InitShengLingItem binds an optional unit state and a config
 * row, then ShowItem runs six refreshers. Each refresher has one branch for a present unit and one
 * for a null unit. When bJiHuo is true the refresh waits 0.6 seconds in a coroutine, which gives
 * the activation animation time to play first. Clicks fire Event_SetSelectAllFalse, mark this tile
 * and fire Event_ShowShengLingPanel with a panel type. ItemBtnOnClick2 picks that type from what
 * PetData allows, while ItemBtnOnClick always sends Type_Invalid. The Play methods create effects
 * on the tile or its icon, with the asset chosen by unit Id.
 */
using System.Collections;
using System.Collections.Generic;
using Games;
using Games.GlobeDefine;
using Games.Pet;
using Shark;
using UnityEngine;

/// <summary>
/// 当前文件依赖的资源：
/// 资源路径：AssetBundles/Prefabs/UI/UIShengLing/UIShengLingItem.prefab
/// Lua对应界面为：LuaFramework/Lua/GameLogic/UI/UIFb/UIShengLing/UIShengLingItemLogic.lua
/// 
/// 文件功能描述：每个神灵在选择界面的逻辑
/// </summary>
public class ShengLingItem : ComponentBase
{
    #region UI引用
    /// <summary>
    /// Filled by index from the AttributeList in InitInspector, so the prefab's list order must
    /// match.
    /// </summary>
    private GameObject m_ComponentIcon = null;
    private GameObject m_LevelRoot = null;
    private UILabel m_LevelLabel = null;
    private UILabel m_NoOpen = null;
    private UILabel m_JieLabel = null;
    private UISprite m_ShengLingIcon = null;
    private GameObject m_QualityEffectRoot = null;
    private GameObject m_StarRoot = null;
    private GameObject m_RedPoint = null;
    private GameObject m_SelectIcon = null;
    /// <summary>
    /// Null means there is no unit state for this spirit; every Update method then shows the unlock
    /// text and hides icon, stars, tier and effects.
    /// </summary>
    private SMDShengLingUnit m_Item = null;
    private FB_ShengLingBase m_Data = null;
    /// <summary>
    /// Stays -1 until InitShengLingItem sets it from the config row.
    /// </summary>
    private int m_Id;
    #endregion

    #region 成员变量
    public int Id
    {
        get { return m_Id; }
    }
    #endregion


    #region 通用逻辑
    private void InitInspector()
    {
        List<GameObject> attribute_list = transform.GetComponent<AttributeList>().m_lstGameObj;
        // The sound handler is added only when the button has no handler yet, so repeated setup
        // does not stack handlers.
        if (transform.GetComponent<UIButton>().onClick.Count == 0)
        {
            transform.GetComponent<UIButton>().onClick.Add(new EventDelegate(ItemBtnOnClickSound));
        }
        m_ComponentIcon = attribute_list[0];
        m_LevelRoot = attribute_list[1];
        m_LevelLabel = attribute_list[2].GetComponent<UILabel>();
        m_NoOpen = attribute_list[3].GetComponent<UILabel>();
        m_JieLabel = attribute_list[4].GetComponent<UILabel>();
        m_ShengLingIcon = attribute_list[5].GetComponent<UISprite>();
        m_QualityEffectRoot = attribute_list[6];
        m_StarRoot = attribute_list[7];
        m_RedPoint = attribute_list[8];
        m_SelectIcon = attribute_list[9];
        m_Id = -1;
    }
    public override void Awake()
    {
        InitInspector();
    }

    /// <summary>
    /// 赋值Item
    /// </summary>
    /// <param name="vItem">状态</param>
    /// <param name="vData">数据</param>
    /// <param name="bJiHuo">是否激活时，激活需要延时0.6秒播放动画，再初始化后面状态</param>
    public void InitShengLingItem(SMDShengLingUnit vItem, FB_ShengLingBase vData, bool bJiHuo = false)
    {
        m_Item = vItem;
        m_Data = vData;
        // Id and data are stored at once even when the visual refresh is deferred.
        m_Id = vData.Id;
        if (bJiHuo)
        {
            AddAndProcessCoroutine(DelayShowItem());
        }
        else
        {
            ShowItem();
        }
    }

    /// <summary>
    /// 显示Item
    /// </summary>
    private void ShowItem()
    {
        // Each refresher reads m_Item and m_Data, which must already be assigned.
        UpdateIcon();
        UpdateLevel();
        UpdateJieLvl();
        UpdateStar();
        UpdateEffect();
        UpdateRedPoint();
    }
    /// <summary>
    /// 激活时，激活需要延时0.6秒播放动画，再初始化后面状态
    /// </summary>
    private IEnumerator DelayShowItem()
    {
        yield return new WaitForSeconds(0.6f);
        // Skips the refresh when the component stopped being initialised or the object is gone
        // during the wait.
        if (IsInited && gameObject != null)
        {
            ShowItem();
        }
    }

    /// <summary>
    /// 更新Icon
    /// </summary>
    private void UpdateIcon()
    {
        if (m_Item != null)
        {
            m_ShengLingIcon.gameObject.SetActive(true);
            m_ShengLingIcon.spriteName = m_Data.Icon;
        }
        else
        {
            m_ShengLingIcon.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 更新等级显示
    /// </summary>
    public void UpdateLevel()
    {
        if (m_Item != null)
        {
            System.Text.StringBuilder levelBuilder = MyStrBuilder.Get();
            // NGUI colour markup tints only "Lv.", followed by the level number.
            levelBuilder.Append("[B8D7FF]Lv.[-]")
                .Append(m_Item.Level);
            string str = levelBuilder.ToString();
            MyStrBuilder.Recycle(levelBuilder);
            m_LevelLabel.text = str;
            m_NoOpen.text = string.Empty;
        }
        else
        {
            m_LevelLabel.text = string.Empty;
            // Without a unit, a level below UnlockLevel shows the locked text with that level.
            // Otherwise the label turns green and shows entry 1662358; the colour is set only
            // there, so the locked branch keeps the label's earlier colour.
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level < m_Data.UnlockLevel)
            {
                m_NoOpen.text = StrDictionary.GetClientDictionaryString(16000,m_Data.UnlockLevel);
            }
            else
            {
                m_NoOpen.color = Utils.GetColorByString("5FFFB9");
                m_NoOpen.text = StrDictionary.GetClientDictionaryString(1662358);
            }
        }
    }
    /// <summary>
    /// 更新阶次文本
    /// </summary>
    public void UpdateJieLvl()
    {
        if (m_Item != null)
        {
            // 进阶文本是计算出来的
            if (m_Item.Step / 5 > 0 && m_Item.Step % 5 > 0)
            {
                m_JieLabel.text = ((m_Item.Step / 5 + 1) + StrDictionary.GetClientDictionaryString(1662355));
            }
            else if (m_Item.Step / 5 > 0 && m_Item.Step % 5 == 0)
            {
                if (m_Item.Step / 5 - 1 == 0)
                {
                    m_JieLabel.text = StrDictionary.GetClientDictionaryString(1662353);
                }
                else
                {
                    m_JieLabel.text = ((m_Item.Step / 5) + StrDictionary.GetClientDictionaryString(1662355));
                }
            }
            else
            {
                m_JieLabel.text = StrDictionary.GetClientDictionaryString(1662353);
            }
        }
        else
        {
            m_JieLabel.text = string.Empty;
        }
    }
    /// <summary>
    /// 更新特效
    /// </summary>
    public void UpdateEffect()
    {
        if (m_Item != null)
        {
            // The key packs Id and Level, e.g. Id 3, Level 45 gives 103045; keys stay distinct
            // only while Level is below 1000. A missing row leaves the effects as they were.
            var data = Shark.FB_ShengLingLevelUpProvider.Instance.GetDataById(100000 + m_Item.Id * 1000 + m_Item.Level);
            if (data != null)
            {
                int index = data.EffectIndex;
                // Zero or a negative value hides all; otherwise only the child at that index
                // shows, and an index past the last child hides all.
                if (index <= 0)
                {
                    for (int i = 0; i < m_QualityEffectRoot.transform.childCount; ++i)
                    {
                        m_QualityEffectRoot.transform.GetChild(i).gameObject.SetActive(false);
                    }
                }
                else
                {
                    for (int i = 0; i < m_QualityEffectRoot.transform.childCount; ++i)
                    {
                        if (i == index)
                        {
                            m_QualityEffectRoot.transform.GetChild(i).gameObject.SetActive(true);
                        }
                        else
                        {
                            m_QualityEffectRoot.transform.GetChild(i).gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < m_QualityEffectRoot.transform.childCount; ++i)
            {
                m_QualityEffectRoot.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 更新红点
    /// </summary>
    public void UpdateRedPoint()
    {
        if (m_Item != null)
        {
            // An owned spirit shows the red point if it can be strengthened or advanced; an
            // unowned one shows it only if it can be activated.
            bool b1 = GameManager.gameManager.PlayerDataPool.PetData.CanShengLingQH(m_Data.Id);
            bool b2 = GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJie(m_Data.Id);
            if ((b1 || b2))
            {
                m_RedPoint.SetActive(true);
            }
            else 
            {
                m_RedPoint.SetActive(false);
            }
        }
        else
        {
            // With neither unit nor data, the red point keeps its previous state.
            if (m_Data!=null)
            {
                bool b = GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJH(m_Data.Id);
                if (b)
                {
                    m_RedPoint.SetActive(true);
                }
                else 
                {
                    m_RedPoint.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 更新星星
    /// </summary>
    public void UpdateStar()
    {
        if (m_Item != null)
        {
            // The first count children of the star root are shown and the rest hidden.
            int count = Games.Pet.PetData.GetShengLingStarCount(m_Item);
            for (int i = 0; i < m_StarRoot.transform.childCount; ++i)
            {
                if (i < count)
                {
                    m_StarRoot.transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    m_StarRoot.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < m_StarRoot.transform.childCount; ++i)
            {
                m_StarRoot.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 设置选中状态
    /// </summary>
    /// <param name="bFlag"></param>
    public void SetSelect(bool bFlag)
    {
        m_SelectIcon.gameObject.SetActive(bFlag);
    }
    /// <summary>
    /// 播放激活特效
    /// </summary>
    public void PlayJHEffect()
    {
        if (m_Item == null)
        {
            return;
        }

        // Ids above 7 use one effect asset and the others a second one; the activation effect
        // attaches to the whole tile for 3000, the later two to the icon for 1500.
        if (m_Item.Id > 7)
        {
            var uiTrans = gameObject;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZuoqiShengling_07_Yuan_Jihuo",
                uiTrans, 0, "ShengLingEffect", 3000);
        }
        else
        {
            var uiTrans = gameObject;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZuoqiShengling_06_Fang_Jihuo",
                uiTrans, 0, "ShengLingEffect", 3000);
        }
    }
    /// <summary>
    /// 播放强化特效
    /// </summary>
    public void PlayQHEffect()
    {
        if (m_Item == null)
        {
            return;
        }

        if (m_Item.Id > 7)
        {
            var uiTrans = m_ShengLingIcon.gameObject;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZuoqiShengling_05_Yuan_Levelup",
                uiTrans, 0, "ShengLingEffect", 1500);
        }
        else
        {
            var uiTrans = m_ShengLingIcon.gameObject;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZuoqiShengling_04_Fang_Levelup",
                uiTrans, 0, "ShengLingEffect", 1500);
        }
    }
    /// <summary>
    /// 播放神灵图标进阶特效
    /// </summary>
    public void PlayJieEffect()
    {
        if (m_Item == null) { return; }
        if (m_Item.Id > 7)
        {
            var uiTrans = m_ShengLingIcon.gameObject;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZuoqiShengling_09_Yuan_Jinjie",
                uiTrans, 0, "ShengLingEffect", 1500);
        }
        else
        {
            var uiTrans = m_ShengLingIcon.gameObject;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZuoqiShengling_08_Fang_Jinjie",
                uiTrans, 0, "ShengLingEffect", 1500);
        }
    }
    /// <summary>
    /// 获取获取材质码
    /// </summary>
    private int GetEffectIndex()
    {
        int nIndex = 0;
        if (m_Item.Level <= 50)
        {
            nIndex = 0;
        }
        else if (m_Item.Level >= 51 && m_Item.Level <= 100)
        {
            nIndex = 1;
        }
        else if (m_Item.Level >= 101 && m_Item.Level <= 150)
        {
            nIndex = 2;
        }
        else if (m_Item.Level >= 151 && m_Item.Level <= 200)
        {
            nIndex = 3;
        }
        else if (m_Item.Level >= 201)
        {
            nIndex = 4;
        }
        return nIndex;
    }

    /// <summary>
    /// 点击了某个按钮
    /// </summary>
    public void ItemBtnOnClick2()
    {
        if (m_Data == null)
        {
            return;
        }

        // The clear-all event is fired before SetSelect(true), so a listener that clears every
        // tile runs before this tile marks itself.
        CEventManager.Instance.FireEvent(EEventType.Event_SetSelectAllFalse);

        SetSelect(true);

        // Activation is checked first, then strengthening, then advancement, with Type_Invalid
        // when none apply.
        if (GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJH(m_Data.Id))
        {
            CEventManager.Instance.FireEvent<EShengLingPanelType, int>(EEventType.Event_ShowShengLingPanel, EShengLingPanelType.Type_JiHuo, m_Data.Id);
        }
        else if (GameManager.gameManager.PlayerDataPool.PetData.CanShengLingQH(m_Data.Id))
        {
            CEventManager.Instance.FireEvent<EShengLingPanelType, int>(EEventType.Event_ShowShengLingPanel, EShengLingPanelType.Type_QiangHua, m_Data.Id);
        }
        else if (GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJie(m_Data.Id))
        {
            CEventManager.Instance.FireEvent<EShengLingPanelType, int>(EEventType.Event_ShowShengLingPanel, EShengLingPanelType.Type_Jie, m_Data.Id);
        }
        else
        {
            CEventManager.Instance.FireEvent<EShengLingPanelType, int>(EEventType.Event_ShowShengLingPanel, EShengLingPanelType.Type_Invalid, m_Data.Id);
        }
    }
    /// <summary>
    /// itembutton上面的点击播放声音
    /// </summary>
    public void ItemBtnOnClickSound()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Plays the click sound, then takes the plain click path, which always opens the panel
        // with Type_Invalid.
        ItemBtnOnClick();
    }
    /// <summary>
    /// 点击了某个按钮
    /// </summary>
    public void ItemBtnOnClick()
    {
        if (m_Data == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_SetSelectAllFalse);

        SetSelect(true);
        CEventManager.Instance.FireEvent<EShengLingPanelType, int>(EEventType.Event_ShowShengLingPanel, EShengLingPanelType.Type_Invalid, m_Data.Id);
    }
    #endregion
}
