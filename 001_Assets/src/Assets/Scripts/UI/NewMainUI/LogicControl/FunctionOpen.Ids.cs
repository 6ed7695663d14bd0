/// <summary>
/// The function ids (FB_FunctionBase rows, bits of PlayerData.FunctionOpen) that code tests by name.
/// </summary>
public partial class FunctionOpen
{
	public const int eFOK_AntoCombat = 1;
	public const int eFOK_GuaJi_Skil_G = 2;
	public const int eFOK_GuaJi_Skil_1 = 3;
	public const int eFOK_GuaJi_Skil_2 = 4;
	public const int eFOK_GuaJi_Skil_3 = 5;
	public const int eFOK_GuaJi_Skil_R = 6;
	public const int Setting = 7;
	public const int LoveRing = 8;
}
