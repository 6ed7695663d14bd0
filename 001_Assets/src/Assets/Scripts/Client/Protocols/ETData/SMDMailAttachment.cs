/*
 * Describes one mail attachment as a protobuf-net contract. It holds an attachment type code,
 * several integer amounts, an SMDComItem, an SMDEquipItem and an IsReceived flag. Each property
 * pairs a value with a private HasVal flag that the setter raises and the matching Specified
 * property reads back.
 */
namespace Shark
{
	using lprocessing;
	using datetime;
	using System.Text;
	using UnityEngine;
using Network;
using Resource;
using ProtoBuf;
using ETSerialize;
using ETSerialize.ETDatabase;
using ETClient;
using Title = Resource.Title;
using StringBuilder = System.Text.StringBuilder;
using UnityEngine.UI;
using ProtoBuf.Meta;


	[global::Message((ushort)1855)]
	[global::ProtoBuf.ProtoContract]
	public class SMDMailAttachment 
	{
		private bool MailAttachmentTypeHasVal; public int _MailAttachmentType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int MailAttachmentType
		{
			get { return _MailAttachmentType; }
			set { _MailAttachmentType = value; MailAttachmentTypeHasVal = true; }
		}
		public bool MailAttachmentTypeSpecified
		{
			get { var __ = this.MailAttachmentType; return this.MailAttachmentTypeHasVal; }
		}

		private bool YuanBaoHasVal; public int _YuanBao;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int YuanBao
		{
			get { return _YuanBao; }
			set { _YuanBao = value; YuanBaoHasVal = true; }
		}
		public bool YuanBaoSpecified
		{
			get { var __ = this.YuanBao; return this.YuanBaoHasVal; }
		}

		private bool MoneyHasVal; public int _Money;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Money
		{
			get { return _Money; }
			set { _Money = value; MoneyHasVal = true; }
		}
		public bool MoneySpecified
		{
			get { var __ = this.Money; return this.MoneyHasVal; }
		}

		private bool BindMoneyHasVal; public int _BindMoney;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int BindMoney
		{
			get { return _BindMoney; }
			set { _BindMoney = value; BindMoneyHasVal = true; }
		}
		public bool BindMoneySpecified
		{
			get { var __ = this.BindMoney; return this.BindMoneyHasVal; }
		}

		private bool ExpHasVal; public int _Exp;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int Exp
		{
			get { return _Exp; }
			set { _Exp = value; ExpHasVal = true; }
		}
		public bool ExpSpecified
		{
			get { var __ = this.Exp; return this.ExpHasVal; }
		}

		/// <summary>
		/// For the two object members, Specified also requires a non-null value. Assigning ComItem
		/// = null sets ComItemHasVal to true, yet ComItemSpecified stays false, so it becomes true
		/// only after a non-null item is assigned.
		/// </summary>
		private bool ComItemHasVal; public SMDComItem _ComItem;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public SMDComItem ComItem
		{
			get { return _ComItem; }
			set { _ComItem = value; ComItemHasVal = true; }
		}
		public bool ComItemSpecified
		{
			get { return ComItemHasVal && ComItem!=null; }
		}

		private bool EquipItemHasVal; public SMDEquipItem _EquipItem;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public SMDEquipItem EquipItem
		{
			get { return _EquipItem; }
			set { _EquipItem = value; EquipItemHasVal = true; }
		}
		public bool EquipItemSpecified
		{
			get { return EquipItemHasVal && EquipItem!=null; }
		}

		/// <summary>
		/// IsReceived = false still marks the member as set, so IsReceivedSpecified separates an
		/// explicit false from a value that was never assigned.
		/// </summary>
		private bool IsReceivedHasVal; public bool _IsReceived;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public bool IsReceived
		{
			get { return _IsReceived; }
			set { _IsReceived = value; IsReceivedHasVal = true; }
		}
		public bool IsReceivedSpecified
		{
			get { var __ = this.IsReceived; return this.IsReceivedHasVal; }
		}

		private bool GuildMoneyHasVal; public int _GuildMoney;
		/// <summary>
		/// GuildMoney is the only member here marked IsRequired = false. If it is absent from an
		/// incoming message, its setter is never called, which leaves GuildMoney at 0 and
		/// GuildMoneySpecified false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public int GuildMoney
		{
			get { return _GuildMoney; }
			set { _GuildMoney = value; GuildMoneyHasVal = true; }
		}
		public bool GuildMoneySpecified
		{
			get { var __ = this.GuildMoney; return this.GuildMoneyHasVal; }
		}
	}
}
