/*
 * Drives one trait slot. It shows an icon, a quality border with its effect, bind and better
 * markers, a level label and a selection highlight, either for a config id or for a player-owned
 * SMDTeZhiItem. Each ChangeItem call caches the child views, makes sure a child named
 * "QualityEffect" exists, and then refreshes every marker in a fixed order. Clicks work in one of
 * two modes. Both record the current slot in shared PlayerDataPool state and then fire events or
 * open tip windows.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class TeZhiItemCtrl : ComponentBase
{
    private UISprite m_Icon;
    private UISprite m_Quality;
    private UILabel m_LevelLabel;
    private GameObject m_Better;
    private GameObject m_Select;
    private GameObject m_Bind;
    private GameObject m_QualityEffectPrefab;
    private FB_XingHunItemBase m_TeZhiData;
    private SMDTeZhiItem m_TeZhiItem;
    private bool m_bIsBetter;
    private bool m_IsSelect;
    private bool m_bIsEquiped;
    private QualityEffect m_QualityEffect;
    private bool m_bIsShowBtn;

    private AttributeList m_AttriList;

    /// <summary>
    /// Caches the views once. The m_lstGameObj indices (0 icon, 1 quality border, 2 better marker,
    /// 3 select highlight, 4 bind marker, 5 effect prefab) and m_lstLabel index 0 (level) must
    /// match the prefab's AttributeList order.
    /// </summary>
    private void InitAttr()
    {
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            m_Icon = m_AttriList.m_lstGameObj[0].GetComponent<GrayUISprite>();
            m_Quality = m_AttriList.m_lstGameObj[1].GetComponent<GrayUISprite>();
            m_LevelLabel = m_AttriList.m_lstLabel[0];
            m_Better = m_AttriList.m_lstGameObj[2];
            m_Select = m_AttriList.m_lstGameObj[3];
            m_Bind = m_AttriList.m_lstGameObj[4];
            m_QualityEffectPrefab = m_AttriList.m_lstGameObj[5];
        }
    }

    /// <summary>
    /// Fills the slot from a config id alone. If the id has no config row, the method returns
    /// before touching any view, so the previous display stays.
    /// </summary>
    public void ChangeItem(int nItemId,bool bIshowBtn,bool bIsBetter)
    {
        InitAttr();
        m_TeZhiData = FB_XingHunItemBaseProvider.Instance.GetDataById(nItemId);
        if (m_TeZhiData == null)
        {
            return;
        }
        m_bIsShowBtn = bIshowBtn;
        m_bIsBetter = bIsBetter;
        
        // The effect child must exist before UpdateQuality runs, because SetQualityEffect finds it
        // by name and does nothing when it is missing.
        InitQualityEffect();

        CheckEquiped();
        UpdateIcon();
        UpdateBind();
        UpdateQuality();
        // Runs after UpdateQuality so that, for a better item, it clears the effect UpdateQuality
        // just started and the better marker takes its place.
        UpdateBetter();
        SetSelect(false);
    }

    /// <summary>
    /// A null item clears both the item and its config, so the slot shows an empty icon and the
    /// default border. A non-null item whose id has no config row leaves the old display untouched.
    /// </summary>
    public void ChangeItem(SMDTeZhiItem vItem,bool bIsShowBtn = false,bool bIsBetter = false)
    {
        InitAttr();
        if (vItem != null)
        {
            this.m_TeZhiData = FB_XingHunItemBaseProvider.Instance.GetDataById(vItem.Id);
            if (m_TeZhiData == null)
            {
                return;
            }
            this.m_TeZhiItem = vItem;

            
            this.m_bIsShowBtn = bIsShowBtn;
            this.m_bIsBetter = bIsBetter;
        }
        else
        {
            this.m_TeZhiItem = null;
            this.m_TeZhiData = null;
        }

        InitQualityEffect();

        CheckEquiped();
        UpdateIcon();
        UpdateBind();
        UpdateQuality();
        UpdateBetter();
        SetSelect(false);
    }

    public void SetSelect(bool bSelect)
    {
        m_IsSelect = bSelect;
        if (m_Select != null)
        {
            m_Select.SetActive(m_IsSelect);
        }
    }

    private void UpdateIcon()
    {
        if (m_TeZhiData == null)
        {
            UIManager.SetSprite(m_Icon,string.Empty,null);
            return;
        }

        UIManager.SetSprite(m_Icon, m_TeZhiData.Icon, null);
    }

    /// <summary>
    /// The bind marker depends on the stored player item, not on the config, so it stays hidden
    /// whenever no item is stored.
    /// </summary>
    private void UpdateBind()
    {
        if (m_TeZhiItem == null)
        {
            m_Bind.SetActive(false);
            return;
        }
        m_Bind.SetActive(m_TeZhiItem.IsBind);
    }

    private void UpdateBetter()
    {
        if (m_TeZhiItem != null)
        {
            if (GameManager.gameManager.PlayerDataPool.XingHunData.IsBetter(m_TeZhiData.Id))
            {
                m_Better.SetActive(true);
                ClearQualityEffect();
            }
            else
            {
                m_Better.SetActive(false);
            }
        }
        else
        {
            m_Better.SetActive(false);
        }
    }

    public void SetLevelLabel(string vStr)
    {
        if (m_LevelLabel != null)
        {
            m_LevelLabel.text = vStr;
        }
    }

    private void CheckEquiped()
    {
        if (m_TeZhiItem == null)
        {
            m_bIsEquiped = false;
            return;
        }
        m_bIsEquiped = GameManager.gameManager.PlayerDataPool.XingHunData.IsEquiped(m_TeZhiItem.Guid);
    }

    /// <summary>
    /// With no config, the border falls back to the "common_border_0" sprite and any effect is
    /// cleared.
    /// </summary>
    private void UpdateQuality()
    {
        if (m_TeZhiData == null)
        {
            ClearQualityEffect();
            m_Quality.spriteName = "common_border_0";
            return;
        }
        
        UIManager.SetItemQualityIcon(this.m_Quality, m_TeZhiData.Quality);
        SetQualityEffect();
    }

    /// <summary>
    /// Reuses the child named "QualityEffect", or instantiates the prefab under this object and
    /// gives it that name; the later Find calls rely on that name. Either way the effect starts
    /// cleared. Without a prefab, nothing happens.
    /// </summary>
    public void InitQualityEffect()
    {
        if (m_QualityEffectPrefab != null)
        {
            Transform m_QualityTransform = transform.Find("QualityEffect");
            if (m_QualityTransform == null)
            {
                GameObject vQualityEffect = NGUITools.AddChild(gameObject,m_QualityEffectPrefab);
                m_QualityEffect = CheckAndAddComp<QualityEffect>(vQualityEffect);
                m_QualityEffect.gameObject.name = "QualityEffect";
                m_QualityEffect.ClearEffect();
            }
            else
            {
                m_QualityEffect = CheckAndAddComp<QualityEffect>(m_QualityTransform.gameObject);
                m_QualityEffect.ClearEffect();
            }
        }
    }

    public void ClearQualityEffect()
    {
        Transform m_QualityTransform = transform.Find("QualityEffect");
        if (m_QualityTransform != null)
        {
            QualityEffect _QualityEffect = CheckAndAddComp<QualityEffect>(m_QualityTransform.gameObject);
            if (_QualityEffect != null)
            {
                _QualityEffect.ClearEffect();
            }
        }
    }

    public void SetQualityEffect()
    {
        Transform m_QualityTransform = transform.Find("QualityEffect");
        if (m_QualityTransform != null)
        {
            QualityEffect _QualityEffect = CheckAndAddComp<QualityEffect>(m_QualityTransform.gameObject);
            if (_QualityEffect != null && m_TeZhiData != null)
            {
                UIManager.SetItemQualityIcon(m_Quality, m_TeZhiData.Quality);
                // The effect is drawn at the icon's depth plus 3 so it sits above the icon.
                _QualityEffect.SetQualityEffect(m_TeZhiData.Quality,0,m_Icon.depth + 3);
            }
        }
    }

    /// <summary>
    /// Clearing onClick first keeps exactly one handler bound. Calling SetCommonBtn and
    /// SetFenJieBtn in turn therefore switches the click mode instead of stacking handlers.
    /// </summary>
    public void SetCommonBtn()
    {
        UIButton vBtn = transform.GetComponent<UIButton>();
        EventDelegate vDelegate = new EventDelegate(BtnOnClick);
        vBtn.onClick.Clear();
        vBtn.onClick.Add(vDelegate);
    }

    public void SetFenJieBtn()
    {
        UIButton vBtn = transform.GetComponent<UIButton>();
        EventDelegate vDelegate = new EventDelegate(FenJieBtnOnClick);
        vBtn.onClick.Clear();
        vBtn.onClick.Add(vDelegate);
    }

    /// <summary>
    /// Toggles selection for decomposition. The event carries the item with true when the slot
    /// becomes selected and false when it is deselected, and the highlight flips only after the
    /// event fires.
    /// </summary>
    public void FenJieBtnOnClick()
    {
        if (m_TeZhiItem == null)
        {
            return;
        }

        if (m_IsSelect)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SelectTeZhiFenJieItem, m_TeZhiItem, false,null);
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SelectTeZhiFenJieItem, m_TeZhiItem, true,null);
        }
        SetSelect(!m_IsSelect);
    }

    /// <summary>
    /// The click sound plays even for an empty slot. PlayerDataPool holds one recorded slot at a
    /// time: the previous one loses its highlight, and this slot and its item replace it.
    /// </summary>
    public void BtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        if (m_TeZhiData == null)
        {
            return;
        }
        
        if (GameManager.gameManager.PlayerDataPool.TeZhiItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.TeZhiItemCtrl.SetSelect(false);
        }
        GameManager.gameManager.PlayerDataPool.TeZhiItemCtrl = this;
        GameManager.gameManager.PlayerDataPool.TeZhiItem = this.m_TeZhiItem;

        Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(gameObject.transform.position);

        // Moves the tip anchor half the border width toward the screen center and half the height
        // up. With width 80, a slot at x = 200 anchors at 160 and one at x = -200 anchors at -160.
        if (vPos.x > 0)
        {
            vPos.x = vPos.x - m_Quality.width / 2f;
        }
        else
        {
            vPos.x = vPos.x + m_Quality.width / 2f;
        }
        vPos.y = vPos.y + m_Quality.height / 2f;
        
        // A Component of 0 gets neither tip nor comparison, but the slot has already been recorded
        // as current.
        if (m_TeZhiData.Component == 0)
        {
            return;
        }
        
        SMDTeZhiItem sameEquip = null;
        // If another equipped item shares this Component, window 437 opens to compare the two.
        // Otherwise, a player item gets the single-item tip at the computed anchor.
        if (IsEquipSame(out sameEquip) == true)
        {
            if (null == sameEquip)
            {
                return;
            }
            
            UIManager.ShowUI(437, (bSync, vParam) => {                
                GameObject vTipTeZhiEquipCompare = UIManager.GetUIByUIInfo(437);
                if (vTipTeZhiEquipCompare != null)
                {                    
                    TipTeZhiEquipCompare compare = CheckAndAddComp<TipTeZhiEquipCompare>(vTipTeZhiEquipCompare);
                    compare.InitCompare(sameEquip, this.m_TeZhiItem, true);
                }                            
            });
        }
        else if (m_TeZhiItem != null)
        {
            TipTeZhiItem.Show(m_TeZhiData.Id, vPos);
        }
    }

    /// <summary>
    /// Returns the first equipped item whose config has this slot's Component but a different Guid,
    /// so the slot's own equipped item never matches. It returns false and null when this slot has
    /// no player item or config.
    /// </summary>
    private bool IsEquipSame(out SMDTeZhiItem vSameEquip)
    {
        bool bIsSame = false;
        vSameEquip = null;
        List<SMDTeZhiItem> equipTeZhis = GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiEquipList;
        for (int i = 0; i < equipTeZhis.Count; i++)
        {
            SMDTeZhiItem tezhiItem = equipTeZhis[i];
            FB_XingHunItemBase tezhiData = FB_XingHunItemBaseProvider.Instance.GetDataById(tezhiItem.Id);
            if (tezhiData != null && m_TeZhiData != null && null != this.m_TeZhiItem)
            {
                if (tezhiData.Component == m_TeZhiData.Component &&
                    tezhiItem.Guid != this.m_TeZhiItem.Guid)
                {
                    vSameEquip = tezhiItem;
                    bIsSame = true;
                    break;
                }
            }
        }

        return bIsSame;
    }
}
