using System;

/// <summary>
/// The callback that GfxLogicBrige.GfxEventManager keeps per GfxEventType (RegisterEvent / UnRegisterEvent): no arguments.
/// Made from a method (new GfxMyEventHandler(OnX)) and handed over as the Action it wraps; two handlers made from the
/// same method give equal Actions, so UnRegisterEvent finds the one RegisterEvent stored.
/// </summary>
public sealed class GfxMyEventHandler
{
	private readonly Action m_Handler;

	public GfxMyEventHandler(Action handler)
	{
		m_Handler = handler;
	}

	public void Invoke()
	{
		if (m_Handler != null)
		{
			m_Handler();
		}
	}

	public static implicit operator Action(GfxMyEventHandler handler)
	{
		return handler == null ? null : handler.m_Handler;
	}
}
