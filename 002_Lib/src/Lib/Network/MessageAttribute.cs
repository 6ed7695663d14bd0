using System;
using Shark;

// Marks a protocol message class with the id that its frames carry on the wire.
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class MessageAttribute : Attribute
{
	public ushort Opcode { get; private set; }

	public MessageAttribute(ushort opcode)
	{
		Opcode = opcode;
	}

	public MessageAttribute(GameOpcode opcode)
	{
		Opcode = (ushort)opcode;
	}
}
