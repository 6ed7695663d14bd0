/*
 * Protobuf contract under message id 854 with a required AskType at field 1 and an optional
 * TowerType at field 2. Each setter also sets a private flag, so the matching Specified property
 * reports whether a value was assigned, not whether it is nonzero: assigning 0 still makes it
 * true.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)854)]
	[ProtoContract]
	public class CG_JuHunCopyScene_Ask
	{
		[ProtoMember(1, IsRequired = true)]
		public int AskType
		{
			get
			{
				return this._AskType;
			}
			set
			{
				this._AskType = value;
				this.AskTypeHasVal = true;
			}
		}

		public bool AskTypeSpecified
		{
			get
			{
				int askType = this.AskType;
				return this.AskTypeHasVal;
			}
		}

		[ProtoMember(2, IsRequired = false)]
		public int TowerType
		{
			get
			{
				return this._TowerType;
			}
			set
			{
				this._TowerType = value;
				this.TowerTypeHasVal = true;
			}
		}

		public bool TowerTypeSpecified
		{
			get
			{
				int towerType = this.TowerType;
				return this.TowerTypeHasVal;
			}
		}

		/// <summary>
		/// Writing this public backing field directly skips the flag, so AskTypeSpecified stays
		/// false.
		/// </summary>
		public int _AskType;

		private bool AskTypeHasVal;

		public int _TowerType;

		private bool TowerTypeHasVal;
	}
}
