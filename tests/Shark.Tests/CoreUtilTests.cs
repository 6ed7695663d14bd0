/*
 * Checks the process-wide CEventManager, the string dictionary and the bit helpers by their
 * results; each event test unregisters what it registered, so no handler stays on the shared
 * manager for later tests.
 */
using System;
using System.Collections.Generic;
using Shark;
using Xunit;

public class CoreUtilTests
{
	[Fact]
	public void EventReachesRegisteredHandlersWithItsArgumentsAndNotAfterUnRegister()
	{
		List<string> got = new List<string>();
		// Records each call as "n:s", so the assert checks both the arguments and the number of
		// calls.
		Action<int, string> handler = (n, s) => got.Add(n + ":" + s);
		CEventManager.Instance.RegisterEvent<int, string>(EEventType.Event_LoginSuccess, handler);
		CEventManager.Instance.FireEvent<int, string>(EEventType.Event_LoginSuccess, 3, "a");
		CEventManager.Instance.UnRegisterEvent<int, string>(EEventType.Event_LoginSuccess, handler);
		CEventManager.Instance.FireEvent<int, string>(EEventType.Event_LoginSuccess, 4, "b");
		// Only the fire before UnRegister arrived; the second fire, with 4 and "b", reached no
		// handler.
		Assert.Equal(new[] { "3:a" }, got);
	}

	private int m_Count;

	private void OnLevel()
	{
		m_Count++;
	}

	[Fact]
	public void MethodGroupHandlerIsRemovedByANewDelegateOfTheSameMethodAndCallbackRunsAfterFiring()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_TatooLevelUp, OnLevel);
		// Two registrations, yet one fire adds only one: the same method registered again gives no
		// second call.
		CEventManager.Instance.RegisterEvent(EEventType.Event_TatooLevelUp, OnLevel);
		int countAtCallback = -1;
		CEventManager.Instance.FireEvent(EEventType.Event_TatooLevelUp, () => countAtCallback = m_Count);
		// OnLevel here makes a new delegate, equal to the registered one because target and method
		// match, and it removes that one.
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_TatooLevelUp, OnLevel);
		CEventManager.Instance.FireEvent(EEventType.Event_TatooLevelUp);
		Assert.Equal(1, m_Count);
		Assert.Equal(1, countAtCallback);
	}

	[Fact]
	public void HandlerThatUnRegistersWhileFiringDoesNotStopTheOthers()
	{
		List<int> got = new List<int>();
		Action<long> second = v => got.Add(2);
		Action<long> first = null;
		first = v =>
		{
			got.Add(1);
			CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateExpLabel, first);
		};
		CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateExpLabel, first);
		CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateExpLabel, second);
		CEventManager.Instance.FireEvent<long>(EEventType.Event_UpdateExpLabel, 5L);
		CEventManager.Instance.FireEvent<long>(EEventType.Event_UpdateExpLabel, 6L);
		CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateExpLabel, second);
		// 5 reaches first and then second, although first unregisters itself mid-fire; 6 reaches
		// second only.
		Assert.Equal(new[] { 1, 2, 2 }, got);
	}

	[Fact]
	public void DictionaryTextIsFoundByIdOrReferenceAndFilledWithItsArguments()
	{
		FB_StrDictionary row = new FB_StrDictionary();
		row.StrDictionary = "[FF5D6B]{0}[-] needs level {1}";
		FB_StrDictionaryProvider.Instance.AddRow(990001, row);
		FB_StrDictionary other = new FB_StrDictionary();
		other.StrDictionary = "Not enough gold";
		FB_StrDictionaryProvider.Instance.AddRow(990002, other);

		Assert.Equal("[FF5D6B]Sword[-] needs level 30", StrDictionary.GetClientDictionaryString(990001, "Sword", 30));
		Assert.Equal("[FF5D6B]Bow[-] needs level 5", StrDictionary.GetClientDictionaryString("#{990001}", "Bow", 5));
		Assert.Equal("Tip: Not enough gold", StrDictionary.GetServerDictionaryFormatString("Tip: #{990002}"));
		// An id with no row comes back as its own "#{id}" reference, unfilled.
		Assert.Equal("#{990003}", StrDictionary.GetClientDictionaryString(990003, 1));
	}

	[Fact]
	public void FunctionOpenBitsAreReadFromTheServersBytesLowestBitFirst()
	{
		// 0x05 sets bits 0 and 2; 0x80 in the second byte is bit 8+7 = 15; bit 16 lies past both
		// bytes.
		byte[] flags = new byte[] { 0x05, 0x80 };
		Assert.True(BitOperator.GetBitFlag(flags, 0));
		Assert.False(BitOperator.GetBitFlag(flags, 1));
		Assert.True(BitOperator.GetBitFlag(flags, 2));
		Assert.True(BitOperator.GetBitFlag(flags, 15));
		Assert.False(BitOperator.GetBitFlag(flags, 16));
		// 7 (111) with bit 0 cleared is 6 (110); setting bit 2, already set, leaves 6.
		Assert.Equal(6, BitOperator.SetBitFlag(BitOperator.SetBitFlag(7, 0, false), 2, true));
	}
}
