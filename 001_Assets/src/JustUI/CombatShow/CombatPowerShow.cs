/// <summary>
/// Plays a count-up of combat power and lays out its banner. Awake takes the label, root, effect
/// root and background from the AttributeList by index, hides the root and grabs the label's
/// TweenText. ShowCombatPowerAnimation tweens from the start value to the new value and shows the
/// root. For values up to 9999 it centres the label at x 36 on a 504-wide background. For larger
/// values it left-aligns the label at x -12, widens the background by the label width minus 96, and
/// stretches the effect root.
/// </summary>
public class CombatPowerShow : ComponentBase
{
    public UILabel          m_labelTotalCombatPower;
    public UnityEngine.GameObject m_CombatRoot;

    private UISprite        m_CombatBg;
    private UnityEngine.GameObject m_EffectRoot;
    private TweenText       m_TweenText;

    public override void Awake()
    {
        AttributeList attriList = GetAttrList();
        m_labelTotalCombatPower = attriList.m_lstLabel[0];
        m_CombatRoot = attriList.m_lstGameObj[0];
        m_EffectRoot = attriList.m_lstGameObj[1];
        m_CombatBg = attriList.m_lstSprite[0];

        m_CombatRoot.SetActive(false);

        m_TweenText = m_labelTotalCombatPower.gameObject.GetComponent<TweenText>();
    }

    public void ShowCombatPowerAnimation(long nStartValue, long nAddValue)
    {
        m_TweenText.from = nStartValue;
        m_TweenText.to   = nAddValue;

        m_TweenText.ResetToBeginning();
        m_TweenText.PlayForward();

        m_CombatRoot.SetActive(true);

        UnityEngine.Vector3 pos = m_labelTotalCombatPower.transform.localPosition;
        UnityEngine.Vector3 scale = UnityEngine.Vector3.one;
        if (nAddValue <= 9999)
        {
            pos.x = 36f;
            m_CombatBg.width = 504;
            m_labelTotalCombatPower.pivot = UIWidget.Pivot.Center;
        }
        else
        {
            // The effect root gains 0.1 x-scale per digit of the value in ten-thousands, so 123456
            // gives "12" and a scale of 1.2.
            string str = (nAddValue / 10000).ToString();
            scale.x += 0.1f * str.Length;

            pos.x = -12;
            m_CombatBg.width = 504 + m_labelTotalCombatPower.width - 96;
            m_labelTotalCombatPower.pivot = UIWidget.Pivot.Left;
        }

        m_labelTotalCombatPower.transform.localPosition = pos;
        m_labelTotalCombatPower.text = nAddValue.ToString();
        m_EffectRoot.transform.localScale = scale;
    }
}
