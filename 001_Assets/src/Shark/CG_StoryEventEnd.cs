/*
 * Protobuf contract with two optional ints, StoryAnimationId and ClientStoryId.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(363)]
	[ProtoContract]
	public class CG_StoryEventEnd
	{
		public int _StoryAnimationId;

		private bool StoryAnimationIdHasVal;

		public int _ClientStoryId;

		private bool ClientStoryIdHasVal;
		
		/// <summary>
		/// Optional member: StoryAnimationIdSpecified stays false unless the setter has run, so a
		/// sender can leave this id out.
		/// </summary>
		[ProtoMember(1, IsRequired = false)]
		public int StoryAnimationId
		{
			get
			{
				return this._StoryAnimationId;
			}
			set
			{
				this._StoryAnimationId = value;
				this.StoryAnimationIdHasVal = true;
			}
		}

		public bool StoryAnimationIdSpecified
		{
			get
			{
				int storyAnimationId = this.StoryAnimationId;
				return this.StoryAnimationIdHasVal;
			}
		}

		/// <summary>
		/// Same optional pattern as StoryAnimationId, at tag 2. A value of 0 set through the setter
		/// still counts as present.
		/// </summary>
		[ProtoMember(2, IsRequired = false)]
		public int ClientStoryId
		{
			get
			{
				return this._ClientStoryId;
			}
			set
			{
				this._ClientStoryId = value;
				this.ClientStoryIdHasVal = true;
			}
		}

		public bool ClientStoryIdSpecified
		{
			get
			{
				int clientStoryId = this.ClientStoryId;
				return this.ClientStoryIdHasVal;
			}
		}
		
	}
}
