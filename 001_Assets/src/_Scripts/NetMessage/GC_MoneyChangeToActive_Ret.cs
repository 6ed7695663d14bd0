/*
 * Defines a run of protobuf-net message contracts in the Shark namespace, each class stamped with
 * a Message number from 171 to 191 in order and a contract name equal to its class name. Every
 * scalar member has the same shape: a public backing field, a private flag that starts false, a
 * tagged property whose setter stores the value and raises the flag, and a read-only Specified
 * property that returns the flag. The serializer reads and writes through the tagged properties. A
 * decoded message therefore has its flags raised for the members that arrived, while a message
 * built in code has them raised only for members assigned through the property. Repeated members
 * are plain lists created empty at construction and carry no flag. No class holds logic beyond
 * these accessors, so all behaviour rests on the tag numbers, data formats and flags.
 */
using System; using System.Collections.Generic; using System.Text; using ProtoBuf;
namespace Shark { 
	/// <summary>
	/// Each class in this file carries its own Message number, running 171 through 191 with no gaps
	/// and no repeats.
	/// </summary>
	[Message(171)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_MoneyChangeToActive_Ret")]
	public class GC_MoneyChangeToActive_Ret
	{
		
		/// <summary>
		/// Only the Succ setter sets this flag, so it stays false until a value passes through the
		/// property, whether from caller code or from the serializer.
		/// </summary>
		private bool SuccHasVal = false;
		/// <summary>
		/// Writing _Succ directly changes what Succ returns but leaves SuccHasVal false, so
		/// SuccSpecified still reports false. Assign through Succ wherever presence matters.
		/// </summary>
		public bool _Succ;
		/// <summary>
		/// Tag 1 is this member's identity in the binary encoding. The Name string and the C#
		/// identifier do not appear in the bytes, so renaming the property leaves the wire
		/// unchanged, but changing the number changes what the other side decodes. TrueFalse writes
		/// the bool as a varint 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Succ", DataFormat = global::ProtoBuf.DataFormat.TrueFalse)]
		public bool Succ
		{
			get { return _Succ; }
			// Assigning false still raises the flag. After Succ = false, Succ reads false and
			// SuccSpecified reads true, which is how a sent false is told apart from a default
			// instance that also reads false.
			set { _Succ = value; SuccHasVal=true; }
		}
		/// <summary>
		/// The copy in b is discarded, so the result is the flag alone. protobuf-net's naming
		/// convention links a public bool called XSpecified to member X as its presence check.
		/// </summary>
		public bool SuccSpecified { get { var b = Succ; return SuccHasVal;}}
	}
	/// <summary>
	/// The single repeated member here is tag 1 and the scalar MenPaiId is tag 2, so the list is
	/// written before the int even though the int's flag and field are declared first.
	/// </summary>
	[Message(172)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_RefreshSkillList")]
	public class GC_RefreshSkillList
	{
		
		private bool MenPaiIdHasVal = false;
		public int _MenPaiId;

		/// <summary>
		/// No IsRequired and no Specified flag here: presence is just the list's contents, and an
		/// empty list writes nothing under tag 1. Each element is encoded as a nested message of
		/// the SMDSkill type.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"OwnSkills", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDSkill")]
		public global::System.Collections.Generic.List<SMDSkill> OwnSkills = new System.Collections.Generic.List<SMDSkill>();
		/// <summary>
		/// TwosComplement is the plain varint form. An id of 5 takes one byte after the key, 300
		/// takes two, and any negative value takes ten because it is sign-extended to 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MenPaiId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MenPaiId
		{
			get { return _MenPaiId; }
			set { _MenPaiId = value; MenPaiIdHasVal=true; }
		}
		public bool MenPaiIdSpecified { get { var b = MenPaiId; return MenPaiIdHasVal;}}
	}
	/// <summary>
	/// Holds one required int under tag 1 and nothing else.
	/// </summary>
	[Message(173)]
	[global::ProtoBuf.ProtoContract(Name=@"CG_TRANSMIT")]
	public class CG_TRANSMIT
	{
		
		private bool transmitIdHasVal = false;
		public int _transmitId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"transmitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int transmitId
		{
			get { return _transmitId; }
			// A default-constructed instance reports transmitId as 0 with transmitIdSpecified
			// false until this setter runs.
			set { _transmitId = value; transmitIdHasVal=true; }
		}
		public bool transmitIdSpecified { get { var b = transmitId; return transmitIdHasVal;}}
	}
	/// <summary>
	/// All four members are floats. The tags are posX 1, posZ 2, faceDir 3 and posY 4, so the
	/// numbering does not follow x, y, z order.
	/// </summary>
	[Message(174)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_TRANSMIT")]
	public class GC_TRANSMIT
	{
		
		/// <summary>
		/// Each coordinate has its own flag, so posYSpecified can be tested separately from the
		/// three members tagged before it.
		/// </summary>
		private bool posXHasVal = false;
		public float _posX;
		private bool posZHasVal = false;
		public float _posZ;
		private bool faceDirHasVal = false;
		public float _faceDir;
		private bool posYHasVal = false;
		public float _posY;
		/// <summary>
		/// FixedSize writes the float as four little-endian bytes with the 32-bit wire type. Each
		/// set coordinate costs five bytes: a one-byte key for tags 1 to 4 plus the four value
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posX
		{
			get { return _posX; }
			// A decoded 0.0f still raises posXHasVal, so a zero coordinate that was sent reads as
			// specified.
			set { _posX = value; posXHasVal=true; }
		}
		public bool posXSpecified { get { var b = posX; return posXHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"posZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posZ
		{
			get { return _posZ; }
			set { _posZ = value; posZHasVal=true; }
		}
		public bool posZSpecified { get { var b = posZ; return posZHasVal;}}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"faceDir", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float faceDir
		{
			get { return _faceDir; }
			set { _faceDir = value; faceDirHasVal=true; }
		}
		public bool faceDirSpecified { get { var b = faceDir; return faceDirHasVal;}}
		/// <summary>
		/// Tag 2 holds posZ and tag 4 holds posY. Any mapping against another schema has to match
		/// by number, not by the usual x, y, z sequence.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posY
		{
			get { return _posY; }
			set { _posY = value; posYHasVal=true; }
		}
		public bool posYSpecified { get { var b = posY; return posYHasVal;}}
	}
	/// <summary>
	/// Pairs an int id at tag 1, encoded as a varint, with a float at tag 2, encoded as fixed
	/// 32-bit, the same encoding faceDir uses in GC_TRANSMIT.
	/// </summary>
	[Message(175)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_ChangeFaceDir")]
	public class GC_ChangeFaceDir
	{
		
		private bool ObjIdHasVal = false;
		public int _ObjId;
		private bool faceDirHasVal = false;
		public float _faceDir;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ObjId
		{
			get { return _ObjId; }
			set { _ObjId = value; ObjIdHasVal=true; }
		}
		public bool ObjIdSpecified { get { var b = ObjId; return ObjIdHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"faceDir", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float faceDir
		{
			get { return _faceDir; }
			set { _faceDir = value; faceDirHasVal=true; }
		}
		public bool faceDirSpecified { get { var b = faceDir; return faceDirHasVal;}}
	}
	/// <summary>
	/// Sends one required int at tag 1. The countMoney member reappears in the classes numbered 180
	/// and 182, but at tag 2 there, so the tag is not shared across these classes.
	/// </summary>
	[Message(176)]
	[global::ProtoBuf.ProtoContract(Name=@"CG_UpgradeCuitibyItem_Ask")]
	public class CG_UpgradeCuitibyItem_Ask
	{
		
		private bool countMoneyHasVal = false;
		public int _countMoney;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"countMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int countMoney
		{
			get { return _countMoney; }
			set { _countMoney = value; countMoneyHasVal=true; }
		}
		public bool countMoneySpecified { get { var b = countMoney; return countMoneyHasVal;}}
	}
	/// <summary>
	/// Five required ints at tags 1 to 5. The cuiDouble, cuiThree and cuiFive trio sits at tags 3,
	/// 4 and 5 here and also in the classes numbered 181 and 183. The three classes share no base
	/// type, so each still has to be read on its own.
	/// </summary>
	[Message(177)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_UpgaradeCuitibyItem_Ret")]
	public class GC_UpgaradeCuitibyItem_Ret
	{
		
		/// <summary>
		/// Flags and backing fields are declared in tag order here, but the encoding uses only the
		/// tag numbers, never declaration order.
		/// </summary>
		private bool cuitiLvHasVal = false;
		public int _cuitiLv;
		private bool getExpHasVal = false;
		public int _getExp;
		private bool cuiDoubleHasVal = false;
		public int _cuiDouble;
		private bool cuiThreeHasVal = false;
		public int _cuiThree;
		private bool cuiFiveHasVal = false;
		public int _cuiFive;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cuitiLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuitiLv
		{
			get { return _cuitiLv; }
			// Sending cuitiLv as 0 still raises cuitiLvHasVal, so a level of zero is
			// distinguishable from a level never set.
			set { _cuitiLv = value; cuitiLvHasVal=true; }
		}
		public bool cuitiLvSpecified { get { var b = cuitiLv; return cuitiLvHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"getExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int getExp
		{
			get { return _getExp; }
			set { _getExp = value; getExpHasVal=true; }
		}
		public bool getExpSpecified { get { var b = getExp; return getExpHasVal;}}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cuiDouble", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuiDouble
		{
			get { return _cuiDouble; }
			set { _cuiDouble = value; cuiDoubleHasVal=true; }
		}
		public bool cuiDoubleSpecified { get { var b = cuiDouble; return cuiDoubleHasVal;}}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cuiThree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuiThree
		{
			get { return _cuiThree; }
			set { _cuiThree = value; cuiThreeHasVal=true; }
		}
		public bool cuiThreeSpecified { get { var b = cuiThree; return cuiThreeHasVal;}}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cuiFive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuiFive
		{
			get { return _cuiFive; }
			set { _cuiFive = value; cuiFiveHasVal=true; }
		}
		public bool cuiFiveSpecified { get { var b = cuiFive; return cuiFiveHasVal;}}
	}
	/// <summary>
	/// Holds one required int, cuitiLv, at tag 1. The class numbered 179 uses the same name and tag
	/// for its first member.
	/// </summary>
	[Message(178)]
	[global::ProtoBuf.ProtoContract(Name=@"CG_UpgradeCuitiQuenchLevel_Ask")]
	public class CG_UpgradeCuitiQuenchLevel_Ask
	{
		
		private bool cuitiLvHasVal = false;
		public int _cuitiLv;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cuitiLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuitiLv
		{
			get { return _cuitiLv; }
			set { _cuitiLv = value; cuitiLvHasVal=true; }
		}
		public bool cuitiLvSpecified { get { var b = cuitiLv; return cuitiLvHasVal;}}
	}
	/// <summary>
	/// Two ints followed by a bool at tag 3. GC_MoneyChangeToActive_Ret has a bool spelled Succ
	/// with a capital S at tag 1, so code handling both classes must use each class's own spelling.
	/// </summary>
	[Message(179)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_UpgradeCuitiQuenchLevel_Ret")]
	public class GC_UpgradeCuitiQuenchLevel_Ret
	{
		
		private bool cuitiLvHasVal = false;
		public int _cuitiLv;
		private bool cuitiExpHasVal = false;
		public int _cuitiExp;
		/// <summary>
		/// succ reads false both when false arrived and when nothing was ever set. succSpecified is
		/// the only way to tell those two cases apart.
		/// </summary>
		private bool succHasVal = false;
		public bool _succ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cuitiLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuitiLv
		{
			get { return _cuitiLv; }
			set { _cuitiLv = value; cuitiLvHasVal=true; }
		}
		public bool cuitiLvSpecified { get { var b = cuitiLv; return cuitiLvHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cuitiExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuitiExp
		{
			get { return _cuitiExp; }
			set { _cuitiExp = value; cuitiExpHasVal=true; }
		}
		public bool cuitiExpSpecified { get { var b = cuitiExp; return cuitiExpHasVal;}}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"succ", DataFormat = global::ProtoBuf.DataFormat.TrueFalse)]
		public bool succ
		{
			get { return _succ; }
			set { _succ = value; succHasVal=true; }
		}
		public bool succSpecified { get { var b = succ; return succHasVal;}}
	}
	/// <summary>
	/// Two required ints, bodySmeltLvl at tag 1 and countMoney at tag 2. Each has its own flag, so
	/// either can be specified without the other.
	/// </summary>
	[Message(180)]
	[global::ProtoBuf.ProtoContract(Name=@"CG_UpgradeCuiBodySmelt_Ask")]
	public class CG_UpgradeCuiBodySmelt_Ask
	{
		
		private bool bodySmeltLvlHasVal = false;
		public int _bodySmeltLvl;
		private bool countMoneyHasVal = false;
		public int _countMoney;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bodySmeltLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bodySmeltLvl
		{
			get { return _bodySmeltLvl; }
			// Any int is accepted, negative ones included. A value of -1 still costs ten bytes on
			// the wire under TwosComplement.
			set { _bodySmeltLvl = value; bodySmeltLvlHasVal=true; }
		}
		public bool bodySmeltLvlSpecified { get { var b = bodySmeltLvl; return bodySmeltLvlHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"countMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int countMoney
		{
			get { return _countMoney; }
			set { _countMoney = value; countMoneyHasVal=true; }
		}
		public bool countMoneySpecified { get { var b = countMoney; return countMoneyHasVal;}}
	}
	/// <summary>
	/// Six members: the level and experience ints at tags 1 and 2, the shared trio at 3 to 5, and
	/// the bool succ at tag 6.
	/// </summary>
	[Message(181)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_UpgradeCuiBodySmelt_Ret")]
	public class GC_UpgradeCuiBodySmelt_Ret
	{
		
		private bool bodySmeltLvlHasVal = false;
		public int _bodySmeltLvl;
		private bool bodySmeltExpHasVal = false;
		public int _bodySmeltExp;
		private bool cuiDoubleHasVal = false;
		public int _cuiDouble;
		private bool cuiThreeHasVal = false;
		public int _cuiThree;
		private bool cuiFiveHasVal = false;
		public int _cuiFive;
		private bool succHasVal = false;
		public bool _succ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bodySmeltLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bodySmeltLvl
		{
			get { return _bodySmeltLvl; }
			set { _bodySmeltLvl = value; bodySmeltLvlHasVal=true; }
		}
		public bool bodySmeltLvlSpecified { get { var b = bodySmeltLvl; return bodySmeltLvlHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bodySmeltExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bodySmeltExp
		{
			get { return _bodySmeltExp; }
			set { _bodySmeltExp = value; bodySmeltExpHasVal=true; }
		}
		public bool bodySmeltExpSpecified { get { var b = bodySmeltExp; return bodySmeltExpHasVal;}}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cuiDouble", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuiDouble
		{
			get { return _cuiDouble; }
			set { _cuiDouble = value; cuiDoubleHasVal=true; }
		}
		public bool cuiDoubleSpecified { get { var b = cuiDouble; return cuiDoubleHasVal;}}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cuiThree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuiThree
		{
			get { return _cuiThree; }
			set { _cuiThree = value; cuiThreeHasVal=true; }
		}
		public bool cuiThreeSpecified { get { var b = cuiThree; return cuiThreeHasVal;}}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cuiFive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuiFive
		{
			get { return _cuiFive; }
			set { _cuiFive = value; cuiFiveHasVal=true; }
		}
		public bool cuiFiveSpecified { get { var b = cuiFive; return cuiFiveHasVal;}}
		/// <summary>
		/// succ is the last tag here, 6, after the trio. In the class numbered 179 the same name
		/// sits at tag 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"succ", DataFormat = global::ProtoBuf.DataFormat.TrueFalse)]
		public bool succ
		{
			get { return _succ; }
			set { _succ = value; succHasVal=true; }
		}
		public bool succSpecified { get { var b = succ; return succHasVal;}}
	}
	/// <summary>
	/// Same two-member layout as the class numbered 180: a level at tag 1 and countMoney at tag 2.
	/// </summary>
	[Message(182)]
	[global::ProtoBuf.ProtoContract(Name=@"CG_UpgradeCuiBodySmeltElement_Ask")]
	public class CG_UpgradeCuiBodySmeltElement_Ask
	{
		
		private bool bodySmeltElementLvlHasVal = false;
		public int _bodySmeltElementLvl;
		private bool countMoneyHasVal = false;
		public int _countMoney;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bodySmeltElementLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bodySmeltElementLvl
		{
			get { return _bodySmeltElementLvl; }
			set { _bodySmeltElementLvl = value; bodySmeltElementLvlHasVal=true; }
		}
		public bool bodySmeltElementLvlSpecified { get { var b = bodySmeltElementLvl; return bodySmeltElementLvlHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"countMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int countMoney
		{
			get { return _countMoney; }
			set { _countMoney = value; countMoneyHasVal=true; }
		}
		public bool countMoneySpecified { get { var b = countMoney; return countMoneyHasVal;}}
	}
	/// <summary>
	/// Mirrors the class numbered 181 member for member and tag for tag. Only the names of tags 1
	/// and 2 differ.
	/// </summary>
	[Message(183)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_UpgradeCuiBodySmeltElement_Ret")]
	public class GC_UpgradeCuiBodySmeltElement_Ret
	{
		
		private bool bodySmeltElementLvlHasVal = false;
		public int _bodySmeltElementLvl;
		private bool bodySmeltElementExpHasVal = false;
		public int _bodySmeltElementExp;
		private bool cuiDoubleHasVal = false;
		public int _cuiDouble;
		private bool cuiThreeHasVal = false;
		public int _cuiThree;
		private bool cuiFiveHasVal = false;
		public int _cuiFive;
		private bool succHasVal = false;
		public bool _succ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bodySmeltElementLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bodySmeltElementLvl
		{
			get { return _bodySmeltElementLvl; }
			set { _bodySmeltElementLvl = value; bodySmeltElementLvlHasVal=true; }
		}
		public bool bodySmeltElementLvlSpecified { get { var b = bodySmeltElementLvl; return bodySmeltElementLvlHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bodySmeltElementExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bodySmeltElementExp
		{
			get { return _bodySmeltElementExp; }
			set { _bodySmeltElementExp = value; bodySmeltElementExpHasVal=true; }
		}
		public bool bodySmeltElementExpSpecified { get { var b = bodySmeltElementExp; return bodySmeltElementExpHasVal;}}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cuiDouble", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuiDouble
		{
			get { return _cuiDouble; }
			set { _cuiDouble = value; cuiDoubleHasVal=true; }
		}
		public bool cuiDoubleSpecified { get { var b = cuiDouble; return cuiDoubleHasVal;}}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cuiThree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuiThree
		{
			get { return _cuiThree; }
			set { _cuiThree = value; cuiThreeHasVal=true; }
		}
		public bool cuiThreeSpecified { get { var b = cuiThree; return cuiThreeHasVal;}}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cuiFive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cuiFive
		{
			get { return _cuiFive; }
			set { _cuiFive = value; cuiFiveHasVal=true; }
		}
		public bool cuiFiveSpecified { get { var b = cuiFive; return cuiFiveHasVal;}}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"succ", DataFormat = global::ProtoBuf.DataFormat.TrueFalse)]
		public bool succ
		{
			get { return _succ; }
			set { _succ = value; succHasVal=true; }
		}
		public bool succSpecified { get { var b = succ; return succHasVal;}}
	}
	/// <summary>
	/// Holds one required int, type, at tag 1. The class numbered 185 and the Ask at 186 use the
	/// name type too, at tags 1 and 2 respectively.
	/// </summary>
	[Message(184)]
	[global::ProtoBuf.ProtoContract(Name=@"CG_WingPractise_Ask")]
	public class CG_WingPractise_Ask
	{
		
		private bool typeHasVal = false;
		public int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; typeHasVal=true; }
		}
		public bool typeSpecified { get { var b = type; return typeHasVal;}}
	}
	/// <summary>
	/// Six required ints. Because result is an int rather than a bool, any value from int.MinValue
	/// to int.MaxValue decodes without complaint.
	/// </summary>
	[Message(185)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_WingPractise_Ret")]
	public class GC_WingPractise_Ret
	{
		
		private bool typeHasVal = false;
		public int _type;
		private bool resultHasVal = false;
		public int _result;
		private bool wingBigLevelHasVal = false;
		public int _wingBigLevel;
		private bool wingSmallLevelHasVal = false;
		public int _wingSmallLevel;
		private bool expHasVal = false;
		public int _exp;
		/// <summary>
		/// addedExp is tag 6. Its flag is independent of expHasVal, so a message can specify one of
		/// the two experience values without the other.
		/// </summary>
		private bool addedExpHasVal = false;
		public int _addedExp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; typeHasVal=true; }
		}
		public bool typeSpecified { get { var b = type; return typeHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; resultHasVal=true; }
		}
		public bool resultSpecified { get { var b = result; return resultHasVal;}}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wingBigLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int wingBigLevel
		{
			get { return _wingBigLevel; }
			set { _wingBigLevel = value; wingBigLevelHasVal=true; }
		}
		public bool wingBigLevelSpecified { get { var b = wingBigLevel; return wingBigLevelHasVal;}}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"wingSmallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int wingSmallLevel
		{
			get { return _wingSmallLevel; }
			set { _wingSmallLevel = value; wingSmallLevelHasVal=true; }
		}
		public bool wingSmallLevelSpecified { get { var b = wingSmallLevel; return wingSmallLevelHasVal;}}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; expHasVal=true; }
		}
		public bool expSpecified { get { var b = exp; return expHasVal;}}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"addedExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addedExp
		{
			get { return _addedExp; }
			set { _addedExp = value; addedExpHasVal=true; }
		}
		public bool addedExpSpecified { get { var b = addedExp; return addedExpHasVal;}}
	}
	/// <summary>
	/// Mixes two ints with the file's only ulong.
	/// </summary>
	[Message(186)]
	[global::ProtoBuf.ProtoContract(Name=@"CG_WingChange_Ask")]
	public class CG_WingChange_Ask
	{
		
		private bool wingIdHasVal = false;
		public int _wingId;
		private bool typeHasVal = false;
		public int _type;
		private bool ItemGuidHasVal = false;
		/// <summary>
		/// _ItemGuid is 0 until assigned, and ItemGuidSpecified stays false until then.
		/// </summary>
		public ulong _ItemGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"wingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int wingId
		{
			get { return _wingId; }
			set { _wingId = value; wingIdHasVal=true; }
		}
		public bool wingIdSpecified { get { var b = wingId; return wingIdHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; typeHasVal=true; }
		}
		public bool typeSpecified { get { var b = type; return typeHasVal;}}
		/// <summary>
		/// No DataFormat is given, so protobuf-net's default for ulong applies: an unsigned varint.
		/// Values below 128 take one byte, and values at or above 2 to the 63rd take ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemGuid")]
		public ulong ItemGuid
		{
			get { return _ItemGuid; }
			set { _ItemGuid = value; ItemGuidHasVal=true; }
		}
		public bool ItemGuidSpecified { get { var b = ItemGuid; return ItemGuidHasVal;}}
	}
	/// <summary>
	/// Three required ints: wingId at tag 1, result at tag 2 and type at tag 3. The Ask numbered
	/// 186 puts type at tag 2 instead.
	/// </summary>
	[Message(187)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_WingChange_Ret")]
	public class GC_WingChange_Ret
	{
		
		private bool wingIdHasVal = false;
		public int _wingId;
		private bool resultHasVal = false;
		public int _result;
		private bool typeHasVal = false;
		public int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"wingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int wingId
		{
			get { return _wingId; }
			set { _wingId = value; wingIdHasVal=true; }
		}
		public bool wingIdSpecified { get { var b = wingId; return wingIdHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; resultHasVal=true; }
		}
		public bool resultSpecified { get { var b = result; return resultHasVal;}}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; typeHasVal=true; }
		}
		public bool typeSpecified { get { var b = type; return typeHasVal;}}
	}
	/// <summary>
	/// The most involved contract here: five scalars and four repeated int lists, declared out of
	/// tag order. The tags run targetDiamondId 1, targetDiamondAmount 2, source lists 3 and 4,
	/// posit 5, shop lists 6 and 7, equipPoint 8 and slotIndex 9. Only these numbers decide where
	/// each value lands in the bytes.
	/// </summary>
	[Message(188)]
	[global::ProtoBuf.ProtoContract(Name=@"CG_DiamondQuickCompound_Ask")]
	public class CG_DiamondQuickCompound_Ask
	{
		private bool targetDiamondIdHasVal = false;
		public int _targetDiamondId;
		private bool targetDiamondAmountHasVal = false;
		public int _targetDiamondAmount;
		private bool positHasVal = false;
		public int _posit;
		private bool equipPointHasVal = false;
		public int _equipPoint;
		private bool slotIndexHasVal = false;
		public int _slotIndex;
		/// <summary>
		/// Repeated but not packed, since IsPacked is not set. Each id is written as its own tag-3
		/// key followed by a varint, so a list of three ids costs three keys.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"sourceDiamodIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
		public List<int> sourceDiamodIds = new List<int>();
		[global::ProtoBuf.ProtoMember(4, Name=@"sourceDiamodAmounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
		public List<int> sourceDiamodAmounts = new List<int>();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"targetDiamondId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetDiamondId
		{
			get { return _targetDiamondId; }
			set { _targetDiamondId = value; targetDiamondIdHasVal=true; }
		}
		public bool targetDiamondIdSpecified { get { var b = targetDiamondId; return targetDiamondIdHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetDiamondAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetDiamondAmount
		{
			get { return _targetDiamondAmount; }
			set { _targetDiamondAmount = value; targetDiamondAmountHasVal=true; }
		}
		public bool targetDiamondAmountSpecified { get { var b = targetDiamondAmount; return targetDiamondAmountHasVal;}}

		/// <summary>
		/// Tags 6 and 7 use the same unpacked encoding as 3 and 4. An empty list contributes no
		/// bytes, so after decoding an empty list looks the same as one never touched.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name=@"shopDiamodIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
		public List<int> shopDiamodIds = new List<int>();
		[global::ProtoBuf.ProtoMember(7, Name=@"shopDiamodAmounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
		public List<int> shopDiamodAmounts = new List<int>();
		/// <summary>
		/// posit is tag 5 although it is declared after tags 6 and 7. Its flag works like the other
		/// scalars' flags.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"posit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int posit
		{
			get { return _posit; }
			set { _posit = value; positHasVal=true; }
		}
		public bool positSpecified { get { var b = posit; return positHasVal;}}
		/// <summary>
		/// equipPoint and slotIndex take tags 8 and 9. Any tag up to 15 still fits in a one-byte
		/// key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"equipPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int equipPoint
		{
			get { return _equipPoint; }
			set { _equipPoint = value; equipPointHasVal=true; }
		}
		public bool equipPointSpecified { get { var b = equipPoint; return equipPointHasVal;}}
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int slotIndex
		{
			get { return _slotIndex; }
			set { _slotIndex = value; slotIndexHasVal=true; }
		}
		public bool slotIndexSpecified { get { var b = slotIndex; return slotIndexHasVal;}}
	}
	/// <summary>
	/// Carries result plus the target, posit, equipPoint and slotIndex values, renumbered: result
	/// is tag 1, so posit is tag 4 rather than 5 and slotIndex is 6 rather than 9. Copying between
	/// this class and the Ask numbered 188 must go by property name, not by tag.
	/// </summary>
	[Message(189)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_DiamondQuickCompound_Ret")]
	public class GC_DiamondQuickCompound_Ret
	{
		
		private bool resultHasVal = false;
		public int _result;
		private bool targetDiamondIdHasVal = false;
		public int _targetDiamondId;
		private bool targetDiamondAmountHasVal = false;
		public int _targetDiamondAmount;
		private bool positHasVal = false;
		public int _posit;
		private bool equipPointHasVal = false;
		public int _equipPoint;
		private bool slotIndexHasVal = false;
		public int _slotIndex;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; resultHasVal=true; }
		}
		public bool resultSpecified { get { var b = result; return resultHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetDiamondId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetDiamondId
		{
			get { return _targetDiamondId; }
			set { _targetDiamondId = value; targetDiamondIdHasVal=true; }
		}
		public bool targetDiamondIdSpecified { get { var b = targetDiamondId; return targetDiamondIdHasVal;}}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targetDiamondAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetDiamondAmount
		{
			get { return _targetDiamondAmount; }
			set { _targetDiamondAmount = value; targetDiamondAmountHasVal=true; }
		}
		public bool targetDiamondAmountSpecified { get { var b = targetDiamondAmount; return targetDiamondAmountHasVal;}}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"posit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int posit
		{
			get { return _posit; }
			set { _posit = value; positHasVal=true; }
		}
		public bool positSpecified { get { var b = posit; return positHasVal;}}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"equipPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int equipPoint
		{
			get { return _equipPoint; }
			set { _equipPoint = value; equipPointHasVal=true; }
		}
		public bool equipPointSpecified { get { var b = equipPoint; return equipPointHasVal;}}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int slotIndex
		{
			get { return _slotIndex; }
			set { _slotIndex = value; slotIndexHasVal=true; }
		}
		public bool slotIndexSpecified { get { var b = slotIndex; return slotIndexHasVal;}}
	}
	/// <summary>
	/// Holds source id and amount as scalars at tags 3 and 4, where the class numbered 188 has
	/// unpacked lists. A single varint under tag 3 has the same encoding in both cases, so one
	/// element of that list and this scalar produce identical bytes.
	/// </summary>
	[Message(190)]
	[global::ProtoBuf.ProtoContract(Name=@"CG_DiamondNormalCompound_Ask")]
	public class CG_DiamondNormalCompound_Ask
	{
		
		private bool targetDiamondIdHasVal = false;
		public int _targetDiamondId;
		private bool targetDiamondAmountHasVal = false;
		public int _targetDiamondAmount;
		private bool sourceDiamodIdHasVal = false;
		/// <summary>
		/// Like every scalar here, _sourceDiamodId defaults to 0, and its flag stays false until
		/// the property setter runs.
		/// </summary>
		public int _sourceDiamodId;
		private bool sourceDiamodAmountHasVal = false;
		public int _sourceDiamodAmount;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"targetDiamondId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetDiamondId
		{
			get { return _targetDiamondId; }
			set { _targetDiamondId = value; targetDiamondIdHasVal=true; }
		}
		public bool targetDiamondIdSpecified { get { var b = targetDiamondId; return targetDiamondIdHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetDiamondAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetDiamondAmount
		{
			get { return _targetDiamondAmount; }
			set { _targetDiamondAmount = value; targetDiamondAmountHasVal=true; }
		}
		public bool targetDiamondAmountSpecified { get { var b = targetDiamondAmount; return targetDiamondAmountHasVal;}}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sourceDiamodId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sourceDiamodId
		{
			get { return _sourceDiamodId; }
			set { _sourceDiamodId = value; sourceDiamodIdHasVal=true; }
		}
		public bool sourceDiamodIdSpecified { get { var b = sourceDiamodId; return sourceDiamodIdHasVal;}}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sourceDiamodAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sourceDiamodAmount
		{
			get { return _sourceDiamodAmount; }
			set { _sourceDiamodAmount = value; sourceDiamodAmountHasVal=true; }
		}
		public bool sourceDiamodAmountSpecified { get { var b = sourceDiamodAmount; return sourceDiamodAmountHasVal;}}
	}
	/// <summary>
	/// Three required ints. result, targetDiamondId and targetDiamondAmount take tags 1, 2 and 3,
	/// the same numbering as the first three tags of the class numbered 189.
	/// </summary>
	[Message(191)]
	[global::ProtoBuf.ProtoContract(Name=@"GC_DiamondNormalCompound_Ret")]
	public class GC_DiamondNormalCompound_Ret
	{
		
		private bool resultHasVal = false;
		public int _result;
		private bool targetDiamondIdHasVal = false;
		public int _targetDiamondId;
		private bool targetDiamondAmountHasVal = false;
		public int _targetDiamondAmount;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			// A result of 0 that was actually sent still raises resultHasVal, so resultSpecified
			// separates it from an unset field.
			set { _result = value; resultHasVal=true; }
		}
		public bool resultSpecified { get { var b = result; return resultHasVal;}}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetDiamondId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetDiamondId
		{
			get { return _targetDiamondId; }
			set { _targetDiamondId = value; targetDiamondIdHasVal=true; }
		}
		public bool targetDiamondIdSpecified { get { var b = targetDiamondId; return targetDiamondIdHasVal;}}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targetDiamondAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetDiamondAmount
		{
			get { return _targetDiamondAmount; }
			set { _targetDiamondAmount = value; targetDiamondAmountHasVal=true; }
		}
		public bool targetDiamondAmountSpecified { get { var b = targetDiamondAmount; return targetDiamondAmountHasVal;}}
	}
}
