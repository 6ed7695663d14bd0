using System;

// Marks a class as one of the game's modules, with the kind of module it is (ShenWangDianManager: a logic module).
[AttributeUsage(AttributeTargets.Class)]
public class ModuleAttribute : Attribute
{
	public Module.EModuleType ModuleType;

	public ModuleAttribute(Module.EModuleType type)
	{
		ModuleType = type;
	}
}
