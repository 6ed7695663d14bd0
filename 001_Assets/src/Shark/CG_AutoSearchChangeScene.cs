/*
 * Protobuf contract of six required values: ChangeType, ChangeBindId, SceneId, the bool
 * UseFlyShoe, ShoeType and InstId. Each value lives in a public backing field paired with a
 * private presence flag. The property setter writes both, and the matching Specified property
 * returns the flag, which protobuf-net reads to decide whether to write that member.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(367)]
	[ProtoContract]
	public class CG_AutoSearchChangeScene
	{
		public int _ChangeType;

		/// <summary>
		/// Stays false until the ChangeType setter runs. Assigning _ChangeType directly leaves it
		/// false, so ChangeTypeSpecified reports the value as absent even when it is nonzero.
		/// </summary>
		private bool ChangeTypeHasVal;

		public int _ChangeBindId;

		private bool ChangeBindIdHasVal;

		public int _SceneId;

		private bool SceneIdHasVal;

		public bool _UseFlyShoe;

		private bool UseFlyShoeHasVal;

		public int _ShoeType;

		private bool ShoeTypeHasVal;

		public int _InstId;

		private bool InstIdHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public int ChangeType
		{
			get
			{
				return this._ChangeType;
			}
			set
			{
				this._ChangeType = value;
				this.ChangeTypeHasVal = true;
			}
		}

		/// <summary>
		/// True once ChangeType has been set, even to 0; a new instance reports false.
		/// </summary>
		public bool ChangeTypeSpecified
		{
			get
			{
				int changeType = this.ChangeType;
				return this.ChangeTypeHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int ChangeBindId
		{
			get
			{
				return this._ChangeBindId;
			}
			set
			{
				this._ChangeBindId = value;
				this.ChangeBindIdHasVal = true;
			}
		}

		public bool ChangeBindIdSpecified
		{
			get
			{
				int changeBindId = this.ChangeBindId;
				return this.ChangeBindIdHasVal;
			}
		}

		[ProtoMember(3, IsRequired = true)]
		public int SceneId
		{
			get
			{
				return this._SceneId;
			}
			set
			{
				this._SceneId = value;
				this.SceneIdHasVal = true;
			}
		}

		public bool SceneIdSpecified
		{
			get
			{
				int sceneId = this.SceneId;
				return this.SceneIdHasVal;
			}
		}

		/// <summary>
		/// The only bool member; setting it to false still marks it present.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public bool UseFlyShoe
		{
			get
			{
				return this._UseFlyShoe;
			}
			set
			{
				this._UseFlyShoe = value;
				this.UseFlyShoeHasVal = true;
			}
		}

		public bool UseFlyShoeSpecified
		{
			get
			{
				bool useFlyShoe = this.UseFlyShoe;
				return this.UseFlyShoeHasVal;
			}
		}

		[ProtoMember(5, IsRequired = true)]
		public int ShoeType
		{
			get
			{
				return this._ShoeType;
			}
			set
			{
				this._ShoeType = value;
				this.ShoeTypeHasVal = true;
			}
		}

		public bool ShoeTypeSpecified
		{
			get
			{
				int shoeType = this.ShoeType;
				return this.ShoeTypeHasVal;
			}
		}

		/// <summary>
		/// Tag 6, the last of six consecutive tags.
		/// </summary>
		[ProtoMember(6, IsRequired = true)]
		public int InstId
		{
			get
			{
				return this._InstId;
			}
			set
			{
				this._InstId = value;
				this.InstIdHasVal = true;
			}
		}

		public bool InstIdSpecified
		{
			get
			{
				int instId = this.InstId;
				return this.InstIdHasVal;
			}
		}
		
	}
}
