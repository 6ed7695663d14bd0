// Stand-in for NGUI's UISlider: a progress bar the user can drag.
public class UISlider : UIProgressBar
{
	public float sliderValue
	{
		get { return value; }
		set { this.value = value; }
	}
}
