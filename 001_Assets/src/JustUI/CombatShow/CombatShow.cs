/// <summary>
/// Displays a combat power number with a unit sprite and decorative effects. On first use, InitAtr
/// caches four effect prefabs, the label, two effect parents and an optional unit sprite from the
/// AttributeList. Awake and OnReUse both call Start, which lifts the panel to a higher sorting
/// layer for UI 142 or when the pool asks for the tip layer. SetCombat and SetSelectRootCombat
/// place the label, format the number through GetCombatString, and instantiate the effect prefabs
/// once into empty parents.
/// </summary>
public class CombatShow : ComponentBase
{
    public override void Awake()
    {
        InitAtr();
        Start();
    }

    private void InitAtr()
    {
        // vList doubles as the "already initialised" flag, so the public setters can call InitAtr
        // safely before Awake.
        if (vList != null)
        {
            return;
        }
        m_CombatEffect = new UnityEngine.GameObject[4];
        vList = GetAttrList();
        m_CombatEffect[0] = vList.m_lstGameObj[0];
        m_CombatEffect[1] = vList.m_lstGameObj[1];
        m_CombatEffect[2] = vList.m_lstGameObj[2];
        m_CombatEffect[3] = vList.m_lstGameObj[3];
        m_CombatLabel = vList.m_lstGameObj[4].GetComponent<UILabel>();
        m_EffectNumParent = vList.m_lstGameObj[5];
        m_EffectFontParent = vList.m_lstGameObj[6];
        // Index 7 is optional; without it the unit sprite stays null and every unit step below is
        // skipped.
        if (vList.m_lstGameObj.Count > 7 && vList.m_lstGameObj[7] != null)
        {
            m_UnitOfMeasurement = vList.m_lstGameObj[7].GetComponent<UISprite>();
        }

        m_Panel = this.gameObject.GetComponent<UIPanel>();
    }

    public override void OnReUse()
    {
        base.OnReUse();
        Start();
    }

    /// <summary>
    /// Awake and OnReUse both call this, so a reused object has its panel placed again.
    /// </summary>
    private void Start()
    {
        if (null == transform.parent) {
            return;
        }
        UIPanel temp = transform.parent.GetComponentInParent<UIPanel>();

        if (null != temp) {
            if (UIManager.Instance().m_CurUIId == 142
            || GameManager.gameManager.PlayerDataPool.IsShowCombatInTipLayer)
            {
                if (temp != null && m_Panel != null)
                {
                    // The panel sits one depth above the nearest parent panel, with sorting order
                    // 3.
                    m_Panel.sortingLayerName = UIPathData.LayerName[4];
                    m_Panel.depth = temp.depth + 1;
                    m_Panel.sortingOrder = 3;
                }
            }
        }
    }

    public string GetCombatString(long combatNum)
    {
        string str = null;

        if (combatNum >= 100000000)
        {
            // Example: 123,456,789 / 100000 = 1234 (integer division), then / 1000f = 1.234, shown
            // as "1.234" with the "common_yi" sprite. Digits past the third decimal are cut, not
            // rounded.
            str = string.Format("{0:N3}", combatNum / 100000 / 1000f);
            if (m_UnitOfMeasurement != null) m_UnitOfMeasurement.spriteName = "common_yi";
        }
        else if (combatNum >= 100000)
        {
            // Example: 1,234,567 / 100 = 12345, then / 100f = 123.45, shown as "123.45" with
            // "common_wan". N formatting uses the current culture's separators.
            str = string.Format("{0:N2}", (int)(combatNum / 100) / 100f);
            if (m_UnitOfMeasurement != null) m_UnitOfMeasurement.spriteName = "common_wan";
        }
        else
        {
            // Below 100000 the raw number is shown and the sprite name is cleared.
            str = string.Format("{0}", combatNum);
            if (m_UnitOfMeasurement != null) m_UnitOfMeasurement.spriteName = "";
        }

        if (m_UnitOfMeasurement != null && !m_UnitOfMeasurement.gameObject.activeSelf)
        {
            m_UnitOfMeasurement.gameObject.SetActive(true);
        }

        return str;
    }

    public void SetCombat(long nCombat, bool isSmall = false, bool hasEffect = true, int UIId = 0)
    {
        InitAtr();
        UnityEngine.Vector3 tmpScale = UnityEngine.Vector3.one;
        UnityEngine.Vector3 tmpPos = UnityEngine.Vector3.zero;

        tmpPos = m_CombatLabel.transform.localPosition;

        // Example: 123,456,789 gives "12" and x-scale 1.2. Above 9,999,999,999 the leading part is
        // taken per 10^10, so 12,345,678,901 gives "1" and x-scale 1.1.
        if (nCombat > 9999999)
        {
            string str = (nCombat / 10000000).ToString();

            if (nCombat > 9999999999)
            {
                str = (nCombat / 10000000000).ToString();
            }

            m_CombatLabel.pivot = UIWidget.Pivot.Left;
            tmpPos.x = 7;
            tmpScale.x += 0.1f * str.Length;
        }
        else
        {
            m_CombatLabel.pivot = UIWidget.Pivot.Center;
            tmpPos.x = 90;
        }
        m_CombatLabel.transform.localPosition = tmpPos;

        UIManager.SetLabel(m_CombatLabel, GetCombatString(nCombat));
        m_EffectFontParent.SetActive(hasEffect);
        m_EffectNumParent.SetActive(hasEffect);

        if (hasEffect)
        {
            // Effects are created only while both parents are empty, so the prefab set picked on
            // the first call stays for all later calls.
            if (m_EffectFontParent.transform.childCount == 0 && m_EffectNumParent.transform.childCount == 0)
            {
                UnityEngine.GameObject tmpFont = null;
                UnityEngine.GameObject tmpNum = null;
                if (UIManager.Instance().m_CurUIId == 142
                || GameManager.gameManager.PlayerDataPool.IsShowCombatInTipLayer 
                || UIId == 528 // 圣武车碑
                || UIId == 423)
                {
                    tmpFont = m_CombatEffect[2];
                    tmpNum = m_CombatEffect[3];
                }
                else
                {
                    tmpFont = m_CombatEffect[0];
                    tmpNum = m_CombatEffect[1];
                }

                // m_EffectNum holds the copy of tmpFont made under m_EffectNumParent, and that
                // copy is what gets scaled below.
                NGUITools.AddChild(m_EffectFontParent, tmpNum, false);
                m_EffectNum = NGUITools.AddChild(m_EffectNumParent, tmpFont, false);
            }
        }

        // The scale is applied on every call, so a smaller value sets it back to one.
        if (null != m_EffectNum)
        {
            m_EffectNum.transform.localScale = tmpScale;
        }
    }

    public void SetSelectRootCombat(long nCombat, bool isSmall = false, bool hasEffect = true)
    {
        InitAtr();
        UnityEngine.Vector3 tmpScale = UnityEngine.Vector3.one;
        UnityEngine.Vector3 tmpPos = UnityEngine.Vector3.zero;

        tmpPos = m_CombatLabel.transform.localPosition;

        m_CombatLabel.pivot = UIWidget.Pivot.Center;
        // Unlike SetCombat, the label is always centred at x 100 and the scale stays one, whatever
        // the number's size.
        tmpPos.x = 100;

        m_CombatLabel.transform.localPosition = tmpPos;

        UIManager.SetLabel(m_CombatLabel, GetCombatString(nCombat));
        m_EffectFontParent.SetActive(hasEffect);
        m_EffectNumParent.SetActive(hasEffect);

        if (hasEffect)
        {
            if (m_EffectFontParent.transform.childCount == 0 && m_EffectNumParent.transform.childCount == 0)
            {
                UnityEngine.GameObject tmpFont = null;
                UnityEngine.GameObject tmpNum = null;
                // Only UI 142 selects the alternate effect set here; the tip-layer flag and the
                // UIId checks from SetCombat are absent.
                if (UIManager.Instance().m_CurUIId == 142)
                {
                    tmpFont = m_CombatEffect[2];
                    tmpNum = m_CombatEffect[3];
                }
                else
                {
                    tmpFont = m_CombatEffect[0];
                    tmpNum = m_CombatEffect[1];
                }

                NGUITools.AddChild(m_EffectFontParent, tmpNum, false);
                m_EffectNum = NGUITools.AddChild(m_EffectNumParent, tmpFont, false);
            }
        }

        if (null != m_EffectNum)
        {
            m_EffectNum.transform.localScale = tmpScale;
        }
    }

    private UnityEngine.GameObject[] m_CombatEffect;
    private UILabel m_CombatLabel;
    private UnityEngine.GameObject m_EffectNumParent;
    private UnityEngine.GameObject m_EffectFontParent;
    private UIPanel m_Panel;
    private AttributeList vList;
    private UnityEngine.GameObject m_EffectNum;
    private UISprite m_UnitOfMeasurement;
}
