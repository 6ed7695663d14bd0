/*
 * Declares a protobuf-net contract, tagged with MessageAttribute value 2004, holding two required
 * ints that each record through a has-value flag whether their setter has run.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)2004)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDZhuanJingUnitData 
	{
	
		/// <summary>
		/// Raised only by the Id setter; writing the public _Id field directly leaves IdSpecified
		/// false.
		/// </summary>
		private bool _IdHasVal;
		public int _Id;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
				_IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get
			{
				return Id != null && _IdHasVal;
			}
		}
	
		private bool _LevelHasVal;
		public int _Level;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Level
		{
			get
			{
				return _Level;
			}
			set
			{
				_Level = value;
				_LevelHasVal = true;
			}
		}
		public bool LevelSpecified
		{
			get
			{
				return Level != null && _LevelHasVal;
			}
		}
	
	}
}
