/*
 * Shows a quality glow on an item icon. Each quality value maps to one effect object, which gets
 * the requested sprite depth, is turned on and has its sprite animation restarted. Both
 * SetQualityEffect overloads first turn off every effect, so at most one quality effect is active
 * afterwards. The second overload also takes an rmb flag, which uses the separate TaiGu red and
 * gold objects. A separate symbol sprite picks one of three sprite names, and SetGray and
 * ClearGray act on whichever effect is active.
 */
using UnityEngine;

//可以根据品阶显示不同的光效
public class QualityEffect : ComponentBase
{

    public GameObject m_Orange;
    public GameObject m_Red;
    public GameObject m_Gold;
    public GameObject m_TaiGuRed;
    public GameObject m_TaiGuGold;
    public GameObject m_Pink;
    public GameObject m_CaiLow;
    public GameObject m_CaiHigh;
    public UISprite m_JieYuanSymbol;
    public GameObject m_EffectScale;
    /// <summary>
    /// Values match the quality numbers passed in; only Orange and above have an effect object.
    /// </summary>
    private enum EquipQualityTypeDefine
    {
        White = 0,//白色
        Green = 1,//绿色
        Blue = 2, //蓝色
        Purple = 3, //紫色
        Orange = 4,//橙色
        Red = 5,   //红色
        Gold = 6,//金色
        Pink = 7, //粉色
        CaiLow = 8,//低彩
        CaiHigh = 9,//高彩
    }

    /// <summary>
    /// Slots 0 to 6 are always read and overwrite any inspector values. The pink and Cai slots are
    /// read only when the list has more than seven entries, so with seven they stay as set,
    /// possibly null. The clear and lookup code checks for that null.
    /// </summary>
    void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_Orange = attrList.m_lstGameObj[0];
        m_Red = attrList.m_lstGameObj[1];
        m_Gold = attrList.m_lstGameObj[2];
        m_TaiGuRed = attrList.m_lstGameObj[3];
        m_TaiGuGold = attrList.m_lstGameObj[4];
        m_JieYuanSymbol = attrList.m_lstGameObj[5].GetComponent<UISprite>();
        m_EffectScale = attrList.m_lstGameObj[6];
        if (attrList.m_lstGameObj.Count > 7)
        {
            m_Pink = attrList.m_lstGameObj[7];
            m_CaiLow = attrList.m_lstGameObj[8];
            m_CaiHigh = attrList.m_lstGameObj[8];
        }
    }


    /// <summary>
    /// Restarts the first sprite animation under the object, so a re-shown effect plays from its
    /// first frame.
    /// </summary>
    void ResetToBeginning(GameObject tGO)
    {
        UISpriteAnimation nUIAnim = tGO.GetComponentInChildren<UISpriteAnimation>();
        if (nUIAnim != null)
            nUIAnim.ResetToBeginning();
    }

    public override void Awake()
    {
        SetAttributes();
    }

    // 设置装备道具掉落品质
    public void SetQualityEffect(int nQuality, int nStarCount, int nDepth, float nScale = 1.0f)
    {
        // Values below Orange or not listed leave every effect off, and only the scale is applied.
        // For example, quality 6 turns on m_Gold at nDepth.
        ClearCommQualityEffect();

        if (nQuality == (int)EquipQualityTypeDefine.Orange)
        {
            SetCommQualitySprite(m_Orange, nDepth);
        }
        else if (nQuality == (int)EquipQualityTypeDefine.Red)
        {
            SetCommQualitySprite(m_Red, nDepth);
        }
        else if (nQuality == (int)EquipQualityTypeDefine.Gold)
        {
            SetCommQualitySprite(m_Gold, nDepth);
        }
        else if (nQuality == (int)EquipQualityTypeDefine.Pink)
        {
            SetCommQualitySprite(m_Pink, nDepth);
        }
        else if (nQuality == (int)EquipQualityTypeDefine.CaiLow)
        {
            SetCommQualitySprite(m_CaiLow, nDepth);
        }
        else if (nQuality == (int)EquipQualityTypeDefine.CaiHigh)
        {
            SetCommQualitySprite(m_CaiHigh, nDepth);
        }

        // The scale goes to the shared scale node whichever quality was chosen.
        if (m_EffectScale != null)
            m_EffectScale.transform.localScale = Vector3.one * nScale;
    }
    //设置装备、道具、等掉落品质 RMB：true
    public void SetQualityEffect(int quality, bool rmb, int nDepth, float nScale = 0.9f)
    {
        // Everything, including the two TaiGu objects, is turned off first.
        ClearEffect();
        // Below Orange it returns before the scale is set, unlike the other overload.
        if (quality < (int)EquipQualityTypeDefine.Orange)
            return;

        int nQuality = quality;
        // With rmb set, only Red and Gold show anything, using the TaiGu objects; other qualities
        // leave all effects off.
        if (rmb)
        {
            if (nQuality == (int)EquipQualityTypeDefine.Red)
            {
                //红金
                SetCommQualitySprite(m_TaiGuRed, nDepth);
            }
            else if (nQuality == (int)EquipQualityTypeDefine.Gold)
            {
                //金色
                SetCommQualitySprite(m_TaiGuGold, nDepth);
            }
        }
        else
        {
            if (nQuality == (int)EquipQualityTypeDefine.Orange)
            {
                SetCommQualitySprite(m_Orange, nDepth);
            }
            else if (nQuality == (int)EquipQualityTypeDefine.Red)
            {
                SetCommQualitySprite(m_Red, nDepth);
            }
            else if (nQuality == (int)EquipQualityTypeDefine.Gold)
            {
                SetCommQualitySprite(m_Gold, nDepth);
            }
            else if (nQuality == (int)EquipQualityTypeDefine.Pink)
            {
                SetCommQualitySprite(m_Pink, nDepth);
            }
            else if (nQuality == (int)EquipQualityTypeDefine.CaiLow)
            {
                SetCommQualitySprite(m_CaiLow, nDepth);
            }
            else if (nQuality == (int)EquipQualityTypeDefine.CaiHigh)
            {
                SetCommQualitySprite(m_CaiHigh, nDepth);
            }
            else
            {
                // Values past CaiHigh only set the gold sprite's depth, and the gold object stays
                // off after the clear.
                var upEffect = m_Gold.GetComponentInChildren<UISprite>();
                upEffect.depth = nDepth;
            }


        }

        if (m_EffectScale != null)
            m_EffectScale.transform.localScale = Vector3.one * nScale;
    }

    public void ClearJieYuanSymbol()
    {
        if (m_JieYuanSymbol.gameObject.activeSelf == true)
        {
            m_JieYuanSymbol.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// The symbol is shown first and its depth set. Types 0 to 2 choose a sprite, and any other
    /// type hides the symbol again.
    /// </summary>
    public void SetJieYuanSymbol(int nType, int nDepth)
    {
        if (m_JieYuanSymbol.gameObject.activeSelf == false)
        {
            m_JieYuanSymbol.gameObject.SetActive(true);
        }

        m_JieYuanSymbol.depth = nDepth;
        switch (nType)
        {
            case 0:
                {
                    m_JieYuanSymbol.spriteName = "JieYuanSymbol_00";
                    break;
                }
            case 1:
                {
                    m_JieYuanSymbol.spriteName = "JieYuanSymbol_01";
                    break;
                }
            case 2:
                {
                    m_JieYuanSymbol.spriteName = "JieYuanSymbol_02";
                    break;
                }
            default:
                {
                    if (m_JieYuanSymbol.gameObject.activeSelf == true)
                    {
                        m_JieYuanSymbol.gameObject.SetActive(false);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Also turns off both TaiGu objects; ClearCommQualityEffect covers them as well.
    /// </summary>
    public void ClearEffect()
    {
        ClearCommQualityEffect();
        if (m_TaiGuRed.activeSelf == true)
        {
            m_TaiGuRed.SetActive(false);
        }
        if (m_TaiGuGold.activeSelf == true)
        {
            m_TaiGuGold.SetActive(false);
        }
    }

    /// <summary>
    /// Each object is turned off only if active. Pink and the Cai objects may be null with a short
    /// attribute list, so they are checked before use.
    /// </summary>
    private void ClearCommQualityEffect()
    {
        if (m_Orange.activeSelf == true)
        {
            m_Orange.SetActive(false);
        }

        if (m_Red.activeSelf == true)
        {
            m_Red.SetActive(false);
        }

        if (m_Gold.activeSelf == true)
        {
            m_Gold.SetActive(false);
        }

        if (m_TaiGuRed.activeSelf == true)
        {
            m_TaiGuRed.SetActive(false);
        }

        if (m_TaiGuGold.activeSelf == true)
        {
            m_TaiGuGold.SetActive(false);
        }

        if (m_Pink != null && m_Pink.activeSelf == true)
        {
            m_Pink.SetActive(false);
        }

        if (m_CaiLow != null && m_CaiLow.activeSelf == true)
        {
            m_CaiLow.SetActive(false);
        }

        if (m_CaiHigh != null && m_CaiHigh.activeSelf == true)
        {
            m_CaiHigh.SetActive(false);
        }
    }

    /// <summary>
    /// Grays the sprite under the active effect, or under m_Orange when none is active; an effect
    /// without a GrayUISprite is left as is.
    /// </summary>
    public void SetGray()
    {
        GrayUISprite nms = GetObjectSetOrClearGray().GetComponentInChildren<GrayUISprite>();
        if (nms != null)
        {
            nms.SetGray();
        }
    }

    public void ClearGray()
    {
        GrayUISprite nms = GetObjectSetOrClearGray().GetComponentInChildren<GrayUISprite>();
        if (nms != null)
        {
            nms.ClearGray();
        }
    }

    private GameObject GetObjectSetOrClearGray()
    {

        // Returns the first active object in this fixed order. m_Orange is the fallback, so
        // callers never get null.
        if (m_Orange.activeSelf == true)
        {
            return m_Orange;
        }

        if (m_Red.activeSelf == true)
        {
            return m_Red;
        }

        if (m_Gold.activeSelf == true)
        {
            return m_Gold;
        }

        if (m_Pink != null && m_Pink.activeSelf == true)
        {
            return m_Pink;
        }

        if (m_CaiLow != null && m_CaiLow.activeSelf == true)
        {
            return m_CaiLow;
        }
        if (m_CaiHigh != null && m_CaiHigh.activeSelf == true)
        {
            return m_CaiHigh;
        }
        if (m_TaiGuRed.activeSelf == true)
        {
            return m_TaiGuRed;
        }

        if (m_TaiGuGold.activeSelf == true)
        {
            return m_TaiGuGold;
        }
        return m_Orange;
    }

    /// <summary>
    /// A null object is skipped, so a missing pink or Cai slot shows nothing. Passing true finds
    /// the sprite even while the object is inactive, so its depth is set before it turns on.
    /// </summary>
    void SetCommQualitySprite(GameObject obj, int nDepth)
    {
        if (obj == null)
        { return; }
        var upEffect = obj.GetComponentInChildren<UISprite>(true);
        upEffect.depth = nDepth;
        if (obj.activeSelf == false)
        {
            obj.SetActive(true);
        }

        ResetToBeginning(obj);
    }
}
