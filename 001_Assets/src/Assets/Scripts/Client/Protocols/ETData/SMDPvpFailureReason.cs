/*
 * Pairs a player name with an integer Reason code as a protobuf-net contract, each behind a setter
 * that raises a HasVal flag.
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


	[global::Message((ushort)1860)]
	[global::ProtoBuf.ProtoContract]
	public class SMDPvpFailureReason 
	{
		private bool PlayerNameHasVal; public string _PlayerName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string PlayerName
		{
			get { return _PlayerName; }
			set { _PlayerName = value; PlayerNameHasVal = true; }
		}
		/// <summary>
		/// PlayerNameSpecified is false both when nothing was assigned and when null was assigned.
		/// Only a non-null name makes it true.
		/// </summary>
		public bool PlayerNameSpecified
		{
			get { return PlayerNameHasVal && PlayerName!=null; }
		}

		private bool ReasonHasVal; public int _Reason;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Reason
		{
			get { return _Reason; }
			set { _Reason = value; ReasonHasVal = true; }
		}
		public bool ReasonSpecified
		{
			get { var __ = this.Reason; return this.ReasonHasVal; }
		}
	}
}
