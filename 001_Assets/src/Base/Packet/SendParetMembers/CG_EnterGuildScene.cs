/*
 * Carries a long and two ints as protobuf-net fields 1 to 3 of message number 226. Every property
 * pairs a public backing field with a private flag that its setter raises and its Specified
 * property reads.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)226)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_EnterGuildScene
	{
		private bool GuildIdHasVal = false;
		/// <summary>
		/// Writing _GuildId directly bypasses the setter, so GuildIdHasVal stays false and
		/// GuildIdSpecified keeps reporting false.
		/// </summary>
		public long _GuildId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long GuildId
		{
			get { return _GuildId; }
			set { _GuildId = value;GuildIdHasVal = true; }
		}
		public bool GuildIdSpecified
		{
			get { return (this.GuildId != null && GuildIdHasVal); }
		}

		private bool GuildSceneInstIdHasVal = false;
		public int _GuildSceneInstId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int GuildSceneInstId
		{
			get { return _GuildSceneInstId; }
			set { _GuildSceneInstId = value;GuildSceneInstIdHasVal = true; }
		}
		public bool GuildSceneInstIdSpecified
		{
			get { return (this.GuildSceneInstId != null && GuildSceneInstIdHasVal); }
		}

		private bool TypeHasVal = false;
		public int _Type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value;TypeHasVal = true; }
		}
		public bool TypeSpecified
		{
			get { return (this.Type != null && TypeHasVal); }
		}

	}
}
