/*
 * Protobuf contract under message id 858 returning three required ints, Id, Level and Point, at
 * fields 1 to 3. Each setter stores its value and flags it, so the three Specified properties
 * track assignment independently: setting Level alone leaves IdSpecified and PointSpecified false.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)858)]
	[ProtoContract]
	public class GC_LevelUpTianFu_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
				this.IdHasVal = true;
			}
		}

		public bool IdSpecified
		{
			get
			{
				int id = this.Id;
				return this.IdHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int Level
		{
			get
			{
				return this._Level;
			}
			set
			{
				this._Level = value;
				this.LevelHasVal = true;
			}
		}

		public bool LevelSpecified
		{
			get
			{
				int level = this.Level;
				return this.LevelHasVal;
			}
		}

		[ProtoMember(3, IsRequired = true)]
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

		/// <summary>
		/// These backing fields are public; assigning them directly bypasses the flags that the
		/// Specified properties read.
		/// </summary>
		public int _Id;

		private bool IdHasVal;

		public int _Level;

		private bool LevelHasVal;

		public int _Point;

		private bool PointHasVal;
	}
}
