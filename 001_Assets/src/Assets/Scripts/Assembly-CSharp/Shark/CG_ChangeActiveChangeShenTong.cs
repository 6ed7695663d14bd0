/*
 * Protobuf contract under message id 864 that pairs a required ActiveId with a repeated list of
 * SMDChangeShenTongInfo entries. Setting ActiveId also raises a private has-value flag, and
 * ActiveIdSpecified reports that flag.
 */
namespace Shark
{
	using System.Collections.Generic;
	using ProtoBuf;

	[global::MessageAttribute((ushort)864)]
	[ProtoContract]
	public class CG_ChangeActiveChangeShenTong
	{
		[ProtoMember(1, IsRequired = true)]
		public int ActiveId
		{
			get
			{
				return this._ActiveId;
			}
			set
			{
				this._ActiveId = value;
				this.ActiveIdHasVal = true;
			}
		}

		public bool ActiveIdSpecified
		{
			get
			{
				int activeId = this.ActiveId;
				return this.ActiveIdHasVal;
			}
		}

		/// <summary>
		/// Starts empty rather than null, and field 2 may occur any number of times, including
		/// zero.
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.SMDChangeShenTongInfo")]
		public List<SMDChangeShenTongInfo> ChangeShenTongInfo = new List<SMDChangeShenTongInfo>();

		public int _ActiveId;

		private bool ActiveIdHasVal;
	}
}
