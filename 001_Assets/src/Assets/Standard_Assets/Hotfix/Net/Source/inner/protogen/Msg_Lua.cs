/*
 * Carries up to thirteen optional int values under message number 508: nParam1 to nParam10 as
 * protobuf fields 1 to 10, and strParam1 to strParam3 as fields 11 to 13. All thirteen are ints
 * written as varints. Each property's setter raises its own private flag, and each Specified
 * property returns that flag. A receiver can therefore tell which slots the sender filled, even
 * when a filled slot holds 0.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)508)]
	[global::ProtoBuf.ProtoContract()]
	public class Msg_Lua
	{
		/// <summary>
		/// Starts false on a new instance; only the nParam1 setter raises it, so writing _nParam1
		/// directly leaves nParam1Specified false.
		/// </summary>
		private bool nParam1HasVal;
		public int _nParam1;
		/// <summary>
		/// IsRequired false marks the slot optional; the field 1 varint tag byte is 0x08, so an
		/// nParam1 of 7 is written as 0x08 0x07.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "nParam1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nParam1
		{
			get { return this._nParam1; }
			set {nParam1HasVal = true;  this._nParam1 = value; }
		}
		public bool nParam1Specified
		{
			// Returns the flag alone, so the result depends on whether the setter ran, not on
			// whether nParam1 is nonzero.
			get { bool ret = ((int)this.nParam1!=default(int)); return nParam1HasVal;  }
		}
		private bool nParam2HasVal;
		public int _nParam2;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "nParam2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nParam2
		{
			get { return this._nParam2; }
			set {nParam2HasVal = true;  this._nParam2 = value; }
		}
		public bool nParam2Specified
		{
			get { bool ret = ((int)this.nParam2!=default(int)); return nParam2HasVal;  }
		}
		private bool nParam3HasVal;
		public int _nParam3;
		/// <summary>
		/// The field 3 tag byte is 0x18; a negative value such as -2 takes ten payload bytes under
		/// TwosComplement, since there is no zigzag step.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "nParam3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nParam3
		{
			get { return this._nParam3; }
			set {nParam3HasVal = true;  this._nParam3 = value; }
		}
		public bool nParam3Specified
		{
			get { bool ret = ((int)this.nParam3!=default(int)); return nParam3HasVal;  }
		}
		private bool nParam4HasVal;
		public int _nParam4;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "nParam4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nParam4
		{
			get { return this._nParam4; }
			set {nParam4HasVal = true;  this._nParam4 = value; }
		}
		public bool nParam4Specified
		{
			get { bool ret = ((int)this.nParam4!=default(int)); return nParam4HasVal;  }
		}
		private bool nParam5HasVal;
		public int _nParam5;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "nParam5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nParam5
		{
			get { return this._nParam5; }
			set {nParam5HasVal = true;  this._nParam5 = value; }
		}
		public bool nParam5Specified
		{
			get { bool ret = ((int)this.nParam5!=default(int)); return nParam5HasVal;  }
		}
		private bool nParam6HasVal;
		public int _nParam6;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "nParam6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nParam6
		{
			get { return this._nParam6; }
			set {nParam6HasVal = true;  this._nParam6 = value; }
		}
		public bool nParam6Specified
		{
			get { bool ret = ((int)this.nParam6!=default(int)); return nParam6HasVal;  }
		}
		private bool nParam7HasVal;
		public int _nParam7;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "nParam7", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nParam7
		{
			get { return this._nParam7; }
			set {nParam7HasVal = true;  this._nParam7 = value; }
		}
		public bool nParam7Specified
		{
			get { bool ret = ((int)this.nParam7!=default(int)); return nParam7HasVal;  }
		}
		private bool nParam8HasVal;
		public int _nParam8;
		/// <summary>
		/// Field numbers follow the slot number for nParam1 to nParam10, so nParam8 sits at field 8
		/// with tag byte 0x40.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "nParam8", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nParam8
		{
			get { return this._nParam8; }
			set {nParam8HasVal = true;  this._nParam8 = value; }
		}
		public bool nParam8Specified
		{
			get { bool ret = ((int)this.nParam8!=default(int)); return nParam8HasVal;  }
		}
		private bool nParam9HasVal;
		public int _nParam9;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "nParam9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nParam9
		{
			get { return this._nParam9; }
			set {nParam9HasVal = true;  this._nParam9 = value; }
		}
		public bool nParam9Specified
		{
			get { bool ret = ((int)this.nParam9!=default(int)); return nParam9HasVal;  }
		}
		private bool nParam10HasVal;
		public int _nParam10;
		/// <summary>
		/// Field 10 is the last nParam slot; its tag is 80, which still fits in one byte because it
		/// is below 128.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "nParam10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nParam10
		{
			get { return this._nParam10; }
			set {nParam10HasVal = true;  this._nParam10 = value; }
		}
		public bool nParam10Specified
		{
			get { bool ret = ((int)this.nParam10!=default(int)); return nParam10HasVal;  }
		}
		private bool strParam1HasVal;
		public int _strParam1;
		/// <summary>
		/// strParam1 continues the numbering at field 11 with tag byte 0x58, and it is an int like
		/// the nParam slots.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "strParam1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int strParam1
		{
			get { return this._strParam1; }
			set {strParam1HasVal = true;  this._strParam1 = value; }
		}
		public bool strParam1Specified
		{
			get { bool ret = ((int)this.strParam1!=default(int)); return strParam1HasVal;  }
		}
		private bool strParam2HasVal;
		public int _strParam2;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = "strParam2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int strParam2
		{
			get { return this._strParam2; }
			set {strParam2HasVal = true;  this._strParam2 = value; }
		}
		public bool strParam2Specified
		{
			get { bool ret = ((int)this.strParam2!=default(int)); return strParam2HasVal;  }
		}
		private bool strParam3HasVal;
		public int _strParam3;
		/// <summary>
		/// Field 13 is the highest number in this message; its tag byte 0x68 still fits in one
		/// byte, as do all tags up to field 15.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = "strParam3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int strParam3
		{
			get { return this._strParam3; }
			set {strParam3HasVal = true;  this._strParam3 = value; }
		}
		public bool strParam3Specified
		{
			// Like every Specified property here, this reports setter calls only; a fresh Msg_Lua
			// reports all thirteen as false.
			get { bool ret = ((int)this.strParam3!=default(int)); return strParam3HasVal;  }
		}
	}
}
