/*
 * Edits a dyed part's color through three sliders in HSV space. Init takes the shared dye logic
 * and the part, moves the sliders to the part's current color and caches the three components.
 * Slider handlers are attached one frame later by a coroutine. Each handler updates its cached
 * component, refreshes its percent label or hue swatch, and clamps the value. It then sends the
 * recombined color to the dye logic, which also receives the part's custom-color cost.
 */
using UnityEngine;
using System.Collections;
using Shark;

public class AvatarCustomColor : ComponentBase
{
	private UISlider m_HProgress;
	private UISlider m_LProgress;
	private UISlider m_SProgress;
	private UILabel m_LLabel;
	private UILabel m_SLabel;
	private UISprite m_SSprite;

	private FittingDyeLogic m_FittingDyeLogic;
	private AvatarPartUnit m_AvatarPartUnit;

	private float m_fH;
	private float m_fS;
	private float m_fL;
	/// <summary>
	/// Each flag mutes the click sound for the first change event its slider raises after Init
	/// resets it. Later events play the sound.
	/// </summary>
	private bool m_bInitH = true;
	private bool m_bInitL = true;
	private bool m_bInitS = true;

	void Start()
	{
		StartCoroutineManager.inst.StartCoroutine(RegisterProgressBar());
	}

	public override void Awake()
	{
		m_LLabel = transform.Find("lProgressbar/Label").GetComponent<UILabel>();
		m_SLabel = transform.Find("sProgressbar/Label").GetComponent<UILabel>();
		m_SSprite = transform.Find("sProgressbar/Sprite (1)").GetComponent<UISprite>();
		m_HProgress = transform.Find("hProgressbar").GetComponent<UISlider>();
		m_LProgress = transform.Find("lProgressbar").GetComponent<UISlider>();
		m_SProgress = transform.Find("sProgressbar").GetComponent<UISlider>();

		OnEnable();
		StartCoroutineManager.inst.StartCoroutine(RegisterProgressBar());
	}

	/// <summary>
	/// The handlers are added only after a one-frame yield, so slider changes made before then
	/// reach no handler.
	/// </summary>
	IEnumerator RegisterProgressBar()
	{
		yield return null;
        EventDelegate.Add(m_HProgress.onChange, OnHValueChange);
        EventDelegate.Add(m_LProgress.onChange, OnLValueChange);
        EventDelegate.Add(m_SProgress.onChange, OnSValueChange);
	}

	public void Init(FittingDyeLogic vFittingDyeLogic, AvatarPartUnit vUnit)
	{
        m_FittingDyeLogic = vFittingDyeLogic;
		m_AvatarPartUnit = vUnit;

		m_bInitH = true;
		m_bInitL = true;
		m_bInitS = true;

        // Sets the sliders with notify false, so their handlers do not run and no color is pushed
        // back to the dye logic.
        OnColorChange(vUnit.Color);
        Color t_HSV = FittingTool.ConvetIntToColor(vUnit.Color);
		// Caching all three components means a slider that changes one of them keeps the other two
		// from the part's color.
		Color.RGBToHSV(t_HSV, out m_fH, out m_fS, out m_fL);
		SetLLabelValue(m_fL);
		SetSLabelValue(m_fS);
		SetSColor(m_fH);
	}

	public void OnColorChange(int nColor)
	{
        Color t_Color = FittingTool.ConvetIntToColor(nColor);
		float t_fH;
		float t_fS;
		float t_fL;
		Color.RGBToHSV(t_Color, out t_fH, out t_fS, out t_fL);
		m_HProgress.Set(t_fH, false);
		m_SProgress.Set(t_fS, false);
		m_LProgress.Set(t_fL, false);
		SetLLabelValue(t_fL);
		SetSLabelValue(t_fS);
		SetSColor(t_fH);
	}

	public void OnHValueChange()
	{
		if(!m_bInitH)
        {
			GameManager.gameManager.SoundManager.PlaySoundEffect(23030);
		}
		else
        {
			m_bInitH = false;
		}
		m_fH = m_HProgress.value;
		// The swatch hue is capped just below 1, and the hue used for dyeing is clamped further.
		// For example, a slider value of 1.0 shows the swatch at 0.999 but dyes with 0.99.
		if(m_fH>=1)
			m_fH = 0.999f;
		SetSColor(m_fH);
	    m_fH = Mathf.Clamp(m_fH, 0.01f, 0.99f);
		SetPartColor();
	}

	public void OnLValueChange()
	{
		if(!m_bInitL)
        {
			GameManager.gameManager.SoundManager.PlaySoundEffect(23030);
		}
		else
        {
			m_bInitL = false;
		}
		m_fL = m_LProgress.value;
		SetLLabelValue(m_fL);
	    // The label shows the raw slider percent, but the color uses 0.1–0.9. A slider at 0.95
	    // reads 95% yet dyes at 0.9.
	    m_fL = Mathf.Clamp(m_fL, 0.1f, 0.9f);
		SetPartColor();
	}

	public void OnSValueChange()
	{
		if(!m_bInitS)
        {
			GameManager.gameManager.SoundManager.PlaySoundEffect(23030);
		}
		else
        {
			m_bInitS = false;
		}
		m_fS = m_SProgress.value;
		SetSLabelValue(m_fS);
	    // Saturation follows the same pattern with bounds of 0.01–0.99.
	    m_fS = Mathf.Clamp(m_fS, 0.01f, 0.99f);
		SetPartColor();
	}

	void SetLLabelValue(float value)
	{
		// The int cast truncates, so 0.999 reads 99%.
		m_LLabel.text = (int)(value * 100) + "%";
	}

	void SetSLabelValue(float value)
	{
		m_SLabel.text = (int)(value * 100) + "%";
	}

	private void SetSColor(float value)
    {
		Color t_HSV = Color.HSVToRGB(value, 1.0f, 1.0f);
		// Previews the hue at full saturation and brightness. The red channel is kept at 0.1 or
		// above.
		m_SSprite.color = new Color(Mathf.Max(t_HSV.r, 0.1f), t_HSV.g, t_HSV.b);
	}

	void SetPartColor()
    {
		// Rebuilds RGB from the three cached components and packs it into an int for the dye
		// logic.
		int t_Color = FittingTool.ConvertColorToInt( Color.HSVToRGB(m_fH, m_fS, m_fL));
		m_FittingDyeLogic.SetPartColor(t_Color);
	    if(m_AvatarPartUnit!=null)
	    {
	        // When the part's table row exists, marks the part as custom-changed with the row's
	        // CustomColorID and charges the cost for that id.
	        Shark.FB_PlayerSkinPart data = Shark.FB_PlayerSkinPartProvider.Instance.GetDataById(m_AvatarPartUnit.PartId);
	        if (data != null)
	        {
	            m_AvatarPartUnit.ColorId = data.CustomColorID;
                m_AvatarPartUnit.ColorOpt = EColorOptType.ColorChanged;
		
	            m_FittingDyeLogic.SetPartCost(data.CustomColorID);
	        }
	    }
		
	}
}
