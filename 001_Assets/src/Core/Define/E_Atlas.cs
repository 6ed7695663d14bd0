/// <summary>
/// 图集编号：UIManager.SetItemIcon(sprite, name, atlas) 的第三个参数（调用处另有直接写的 0、8）。date01 是第一个公用图集。
/// </summary>
public static class E_Atlas
{
	public const int date01 = 0;
}
