using System;

/// <summary>
/// The game's random numbers (one generator for the whole client).
/// </summary>
public class RandomHelper
{
	private static RandomHelper m_Instance;

	public static RandomHelper Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new RandomHelper();
			}
			return m_Instance;
		}
	}

	private readonly Random m_Random = new Random();

	// min included, max left out
	public int Range(int min, int max)
	{
		if (max <= min)
		{
			return min;
		}
		return m_Random.Next(min, max);
	}

	public int NextInt()
	{
		return m_Random.Next();
	}
}
