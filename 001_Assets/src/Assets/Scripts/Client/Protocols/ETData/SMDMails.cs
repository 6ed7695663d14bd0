/*
 * Wraps a MailSerial number and a list of SMDMailData entries into one protobuf-net message.
 * MailSerial uses the value-plus-flag pattern. MailList starts empty, so it is never null on a new
 * instance.
 */
namespace Shark
{
	using lprocessing;
	using datetime;
	using System.Collections.Generic;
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


	[global::Message((ushort)1853)]
	[global::ProtoBuf.ProtoContract]
	public class SMDMails 
	{
		private bool MailSerialHasVal; public int _MailSerial;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int MailSerial
		{
			get { return _MailSerial; }
			set { _MailSerial = value; MailSerialHasVal = true; }
		}
		public bool MailSerialSpecified
		{
			get { var __ = this.MailSerial; return this.MailSerialHasVal; }
		}
		/// <summary>
		/// Tag 2 repeats once for each mail in the list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDMailData")]
		public List<SMDMailData> MailList = new List<SMDMailData>();
	}
}
