/// <summary>
/// 一组变形调整：组名、组内各项调整与当前取值（0~1）
/// </summary>
public class ModifyDataGroup
{
	public string name;
	public ModifyData[] modifys;
	/// <summary>
	/// Defaults to 0.5, the middle of the 0 to 1 range.
	/// </summary>
	public float value = 0.5f;
}
