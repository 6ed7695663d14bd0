/*
 * Defines message 1005, which carries a single long Guid whose flag is raised only by its setter.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[MessageAttribute((ushort)1005)]
	[ProtoContract()]
	public  class CG_LookOtherWorldPlayer
	{
		private bool GuidHasVal = false;
		public  long _Guid;
		[ProtoMember(1,IsRequired = true)]
		public  long Guid
		{
			get {return _Guid;}
			set{
				_Guid = value;
				GuidHasVal = true;
			}
		}
		public bool GuidSpecified
		{
			get { var tmp = Guid; return GuidHasVal;}
		}
		
	}
}
