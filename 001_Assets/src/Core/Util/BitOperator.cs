/// <summary>
/// Reads and sets single bits of the flag words the server sends (function-open flags, mission data, settings).
/// Bit 0 is the lowest bit; in a byte array, bit 8 is the lowest bit of the second byte.
/// </summary>
public static class BitOperator
{
	// named bits of PlayerData.FunctionOpen
	public enum EBitFlagEnum
	{
		EBFE_VipCardFunction = 0,
	}

	public static bool GetBitFlag(int value, int index)
	{
		return (value & (1 << index)) != 0;
	}

	public static bool GetBitFlag(uint value, int index)
	{
		return (value & (1u << index)) != 0;
	}

	public static bool GetBitFlag(long value, int index)
	{
		return (value & (1L << index)) != 0;
	}

	public static bool GetBitFlag(ulong value, int index)
	{
		return (value & (1UL << index)) != 0;
	}

	// flags sent as bytes (PlayerData.FunctionOpen): bit index of byte index / 8, lowest bit first
	public static bool GetBitFlag(this byte[] flags, int index)
	{
		if (flags == null || index < 0 || index / 8 >= flags.Length)
		{
			return false;
		}
		return (flags[index / 8] & (1 << (index % 8))) != 0;
	}

	public static bool GetBitFlag(this byte[] flags, EBitFlagEnum flag)
	{
		return GetBitFlag(flags, (int)flag);
	}

	// callers pass bit numbers cast to ushort/byte; a constant 0 would otherwise fit both the int and the enum form
	public static bool GetBitFlag(this byte[] flags, ushort index)
	{
		return GetBitFlag(flags, (int)index);
	}

	public static bool GetBitFlag(this byte[] flags, byte index)
	{
		return GetBitFlag(flags, (int)index);
	}

	public static int SetBitFlag(int value, int index, bool set)
	{
		return set ? value | (1 << index) : value & ~(1 << index);
	}

	public static uint SetBitFlag(uint value, int index, bool set)
	{
		return set ? value | (1u << index) : value & ~(1u << index);
	}

	public static long SetBitFlag(long value, int index, bool set)
	{
		return set ? value | (1L << index) : value & ~(1L << index);
	}

	public static ulong SetBitFlag(ulong value, int index, bool set)
	{
		return set ? value | (1UL << index) : value & ~(1UL << index);
	}

	// sets or clears bit index of a byte array in place (MissionContainer mission flags)
	public static void SetBitFlag(this byte[] flags, int index, bool set)
	{
		if (flags == null || index < 0 || index / 8 >= flags.Length)
		{
			return;
		}
		int mask = 1 << (index % 8);
		if (set)
		{
			flags[index / 8] = (byte)(flags[index / 8] | mask);
		}
		else
		{
			flags[index / 8] = (byte)(flags[index / 8] & ~mask);
		}
	}
}
