/*
 * Message body with one optional nested SMDZhanJiaPainting.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1494)]
	[ProtoContract]
	public class GC_ClearPaintingMiss
	{
		private bool ZhanJiaPaintingDataHasVal = false;
		public SMDZhanJiaPainting _ZhanJiaPaintingData;
		[ProtoMember(1, IsRequired = false)]
		public SMDZhanJiaPainting ZhanJiaPaintingData
		{
			get { return _ZhanJiaPaintingData; }
			set { _ZhanJiaPaintingData = value;ZhanJiaPaintingDataHasVal = true; }
		}
		/// <summary>
		/// Reports false for null even after the setter has run, so a null assignment is never
		/// written.
		/// </summary>
		public bool ZhanJiaPaintingDataSpecified { get { return ZhanJiaPaintingData != null && ZhanJiaPaintingDataHasVal;} }
	}
}
