/*
 * Protobuf contract pairing an Id with a Level. Each setter also raises a private flag, and the
 * matching Specified property returns that flag.
 */
using ProtoBuf;

namespace Shark
{
[ProtoContract]
[Message(1888)]
public class SMDPetSoulStoneUnit
{
	/// <summary>
	/// Stays false until the Id setter runs; writing the public _Id field directly leaves
	/// IdSpecified false.
	/// </summary>
	private bool IdHasVal;
	public int _Id;
	[ProtoMember(1, IsRequired = true)]
	public int Id
	{
		get
		{
			return _Id;
		}
		set
		{
			_Id = value;
			this.IdHasVal = true;
		}
	}
	public bool IdSpecified
	{
		get
		{
			int Id = this.Id;
			return this.IdHasVal;
		}
	}

	private bool LevelHasVal;
	public int _Level;
	[ProtoMember(2, IsRequired = true)]
	public int Level
	{
		get
		{
			return _Level;
		}
		set
		{
			_Level = value;
			this.LevelHasVal = true;
		}
	}
	public bool LevelSpecified
	{
		get
		{
			int Level = this.Level;
			return this.LevelHasVal;
		}
	}
}
}
