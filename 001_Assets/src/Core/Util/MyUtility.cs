using Shark;
using UnityEngine;

/// <summary>
/// Combat power of attributes and distances on the ground.
/// </summary>
public class MyUtility
{
	// what nValue points of attribute nAttrId add to the combat power (FB_AttrPowerBase.Ratio per point)
	public static float CalcCombatPowerByAdd(int nValue, int nAttrId)
	{
		FB_AttrPowerBase power = FB_AttrPowerBaseProvider.Instance.GetDataById(nAttrId);
		if (power == null)
		{
			return 0f;
		}
		return nValue * power.Ratio;
	}

	// distance on the ground plane (height left out)
	public static float GetDistance2D(Vector3 a, Vector3 b)
	{
		float dx = a.x - b.x;
		float dz = a.z - b.z;
		return Mathf.Sqrt(dx * dx + dz * dz);
	}

	// 角色名能不能用：不能空，不超过 NameMaxLength 个字（代码里没有定值），只能是文字、字母、数字
	public const int NameMaxLength = 12;

	public static EChangeNameResule CanUseName(string strName)
	{
		if (string.IsNullOrEmpty(strName) || strName.Trim().Length == 0)
		{
			return EChangeNameResule.Empty;
		}
		if (strName.Length > NameMaxLength)
		{
			return EChangeNameResule.TooLong;
		}
		for (int i = 0; i < strName.Length; i++)
		{
			if (!char.IsLetterOrDigit(strName[i]))
			{
				return EChangeNameResule.InvalidChar;
			}
		}
		return EChangeNameResule.Success;
	}
}
