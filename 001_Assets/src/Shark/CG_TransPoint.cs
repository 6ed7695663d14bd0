/*
 * One-field protobuf contract carrying TransPointId. TransPointIdSpecified is false until the
 * TransPointId setter assigns any value, 0 included.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(370)]
	[ProtoContract]
	public class CG_TransPoint
	{
		public int _TransPointId;

		private bool TransPointIdHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public int TransPointId
		{
			get
			{
				return this._TransPointId;
			}
			set
			{
				this._TransPointId = value;
				this.TransPointIdHasVal = true;
			}
		}

		public bool TransPointIdSpecified
		{
			get
			{
				int transPointId = this.TransPointId;
				return this.TransPointIdHasVal;
			}
		}
		
	}
}
