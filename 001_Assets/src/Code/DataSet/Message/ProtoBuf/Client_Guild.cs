/*
 * Defines the guild horn request (998), which carries a string, and its reply (999), which carries
 * an int Ret_Type, using the backing-field, flag and Specified pattern.
 */
using ProtoBuf;

namespace Shark
{
	[MessageAttribute((ushort)998)]
	[ProtoContract()]
	public  class CG_GuildHorn_Ask
	{
		private bool StrHasVal = false;
		public  string _Str;
		[ProtoMember(1,IsRequired = true)]
		public  string Str
		{
			get {return _Str;}
			set{
				_Str = value;
				StrHasVal = true;
			}
		}
		public bool StrSpecified
		{
			// A null Str reports false, even when it was assigned through the setter.
			get { return Str != null && StrHasVal;}
		}
		
	}
	[MessageAttribute((ushort)999)]
	[ProtoContract()]
	public  class GC_GuildHorn_Ret
	{
		private bool Ret_TypeHasVal = false;
		public  int _Ret_Type;
		[ProtoMember(1,IsRequired = true)]
		public  int Ret_Type
		{
			get {return _Ret_Type;}
			set{
				_Ret_Type = value;
				Ret_TypeHasVal = true;
			}
		}
		public bool Ret_TypeSpecified
		{
			get { var tmp = Ret_Type; return Ret_TypeHasVal;}
		}
		
	}
}
