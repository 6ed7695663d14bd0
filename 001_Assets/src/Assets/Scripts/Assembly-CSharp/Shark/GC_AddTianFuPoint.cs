/*
 * Protobuf contract under message id 863 holding one required int, Point. Its setter marks the
 * value as assigned, so PointSpecified can report it.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)863)]
	[ProtoContract]
	public class GC_AddTianFuPoint
	{
		[ProtoMember(1, IsRequired = true)]
		public int Point
		{
			get
			{
				return this._Point;
			}
			set
			{
				this._Point = value;
				this.PointHasVal = true;
			}
		}

		public bool PointSpecified
		{
			get
			{
				int point = this.Point;
				return this.PointHasVal;
			}
		}

		public int _Point;

		private bool PointHasVal;
	}
}
