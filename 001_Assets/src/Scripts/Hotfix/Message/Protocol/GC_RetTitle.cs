/*
 * Protobuf message 470 carrying the current title and a list of title unit data.
 */
namespace Shark
{
	[global::Message((ushort)470)]
	[ProtoBuf.ProtoContract()]
	public class GC_RetTitle
	{
		[ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int CurTitle
		{
			get
			{
				return _CurTitle;
			}
			set
			{
				_CurTitle = value;
				CurTitleHasVal = true;
			}
		}
		/// <summary>
		/// protobuf-net reads this Specified flag when deciding whether to write CurTitle; it
		/// becomes true only once the property setter has run.
		/// </summary>
		public bool CurTitleSpecified
		{
			get
			{
				var dummy = CurTitle;
				return CurTitleHasVal;
			}
		}
		bool CurTitleHasVal;
		public int _CurTitle;
		[ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDTitleUnitData")]
		public System.Collections.Generic.List<SMDTitleUnitData> Data = new System.Collections.Generic.List<SMDTitleUnitData>();
	}
}
