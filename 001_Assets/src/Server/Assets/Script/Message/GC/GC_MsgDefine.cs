/*
 * Defines five protobuf-net message contracts, each beginning with a required int serverid at tag
 * 1, followed by position, facing or direction floats and, in some of them, animation or state
 * values. Members pair a public backing field, a setter that raises a private HasVal flag, and a
 * read-only Specified property returning it, and protobuf-net writes a member only while that
 * property is true. Because serverid takes tag 1, every later member of GC_FLYMOVE, GC_FLYSTOPMOVE
 * and GC_FLYANIMSTATE sits one tag higher than its counterpart in the CG_ message with the same
 * suffix. For example, speed is tag 8 here but tag 7 in CG_FLYMOVE.
 */
namespace Shark
{
	using global::System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using global::ProtoBuf.Meta;

/// <summary>
/// Eight required members: serverid, the isFly flag, then a position triple at tags 3 to 5 and a
/// facing triple at tags 6 to 8, each in X, Z, Y tag order.
/// </summary>
[MessageAttribute ((ushort)30)]
[ProtoContract()]
public class GC_FLYSTATE
	{
		
		/// <summary>
		/// Set only by the serverid setter. A serverid of 0 assigned through the property is still
		/// written, while one never assigned is left out.
		/// </summary>
		private bool serveridHasVal = false;
		public int _serverid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int serverid
		{
			get { return _serverid; }
			set { _serverid = value; serveridHasVal=true;}
		}
		public bool serveridSpecified {
			get { int a = this.serverid; return serveridHasVal;}
		}

		/// <summary>
		/// Tag 2 sits between serverid and the position, so position starts at tag 3 here rather
		/// than tag 2 as in GC_FLYSTOPMOVE. Assigning false still marks the member as specified.
		/// </summary>
		private bool isFlyHasVal = false;
		public bool _isFly = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public bool isFly
		{
			get { return _isFly; }
			set { _isFly = value; isFlyHasVal=true;}
		}
		public bool isFlySpecified {
			get { bool a = this.isFly; return isFlyHasVal;}
		}

		private bool posXHasVal = false;
		public float _posX = default(float);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public float posX
		{
			get { return _posX; }
			set { _posX = value; posXHasVal=true;}
		}
		public bool posXSpecified {
			get { float a = this.posX; return posXHasVal;}
		}

		private bool posZHasVal = false;
		public float _posZ = default(float);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public float posZ
		{
			get { return _posZ; }
			set { _posZ = value; posZHasVal=true;}
		}
		public bool posZSpecified {
			get { float a = this.posZ; return posZHasVal;}
		}

		private bool posYHasVal = false;
		public float _posY = default(float);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public float posY
		{
			get { return _posY; }
			set { _posY = value; posYHasVal=true;}
		}
		public bool posYSpecified {
			get { float a = this.posY; return posYHasVal;}
		}

		/// <summary>
		/// The facing triple occupies tags 6, 7 and 8 in X, Z, Y order, two tags higher than in
		/// CG_FLYSTOPMOVE.
		/// </summary>
		private bool faceXHasVal = false;
		public float _faceX = default(float);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public float faceX
		{
			get { return _faceX; }
			set { _faceX = value; faceXHasVal=true;}
		}
		public bool faceXSpecified {
			get { float a = this.faceX; return faceXHasVal;}
		}

		private bool faceZHasVal = false;
		public float _faceZ = default(float);
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public float faceZ
		{
			get { return _faceZ; }
			set { _faceZ = value; faceZHasVal=true;}
		}
		public bool faceZSpecified {
			get { float a = this.faceZ; return faceZHasVal;}
		}

		private bool faceYHasVal = false;
		public float _faceY = default(float);
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public float faceY
		{
			get { return _faceY; }
			set { _faceY = value; faceYHasVal=true;}
		}
		public bool faceYSpecified {
			get { float a = this.faceY; return faceYHasVal;}
		}
	}
/// <summary>
/// Repeats the first thirteen members of CG_FLYMOVE, each one tag higher, with serverid added at
/// tag 1. It has no target members, and its optional horDir triple ends at tag 14.
/// </summary>
[MessageAttribute ((ushort)31)]
[ProtoContract()]
public class GC_FLYMOVE
	{
		
		private bool serveridHasVal = false;
		public int _serverid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int serverid
		{
			get { return _serverid; }
			set { _serverid = value; serveridHasVal=true;}
		}
		public bool serveridSpecified {
			get { int a = this.serverid; return serveridHasVal;}
		}

		/// <summary>
		/// The position names here are lower case (posx, posz, posy), unlike posX in CG_FLYMOVE, so
		/// code copying between the two must map the names by hand. Tags 2, 3 and 4 keep the X, Z,
		/// Y order.
		/// </summary>
		private bool posxHasVal = false;
		public float _posx = default(float);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public float posx
		{
			get { return _posx; }
			set { _posx = value; posxHasVal=true;}
		}
		public bool posxSpecified {
			get { float a = this.posx; return posxHasVal;}
		}

		private bool poszHasVal = false;
		public float _posz = default(float);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public float posz
		{
			get { return _posz; }
			set { _posz = value; poszHasVal=true;}
		}
		public bool poszSpecified {
			get { float a = this.posz; return poszHasVal;}
		}

		private bool posyHasVal = false;
		public float _posy = default(float);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public float posy
		{
			get { return _posy; }
			set { _posy = value; posyHasVal=true;}
		}
		public bool posySpecified {
			get { float a = this.posy; return posyHasVal;}
		}

		/// <summary>
		/// The vertDir triple runs X, Y, Z at tags 5 to 7. In CG_FLYMOVE the same triple sits at
		/// tags 4 to 6.
		/// </summary>
		private bool vertDirXHasVal = false;
		public float _vertDirX = default(float);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public float vertDirX
		{
			get { return _vertDirX; }
			set { _vertDirX = value; vertDirXHasVal=true;}
		}
		public bool vertDirXSpecified {
			get { float a = this.vertDirX; return vertDirXHasVal;}
		}

		private bool vertDirYHasVal = false;
		public float _vertDirY = default(float);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public float vertDirY
		{
			get { return _vertDirY; }
			set { _vertDirY = value; vertDirYHasVal=true;}
		}
		public bool vertDirYSpecified {
			get { float a = this.vertDirY; return vertDirYHasVal;}
		}

		private bool vertDirZHasVal = false;
		public float _vertDirZ = default(float);
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public float vertDirZ
		{
			get { return _vertDirZ; }
			set { _vertDirZ = value; vertDirZHasVal=true;}
		}
		public bool vertDirZSpecified {
			get { float a = this.vertDirZ; return vertDirZHasVal;}
		}

		/// <summary>
		/// Speed is tag 8 here against tag 7 in CG_FLYMOVE. The value is passed through without any
		/// range check.
		/// </summary>
		private bool speedHasVal = false;
		public float _speed = default(float);
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public float speed
		{
			get { return _speed; }
			set { _speed = value; speedHasVal=true;}
		}
		public bool speedSpecified {
			get { float a = this.speed; return speedHasVal;}
		}

		private bool animIdHasVal = false;
		public int _animId = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public int animId
		{
			get { return _animId; }
			set { _animId = value; animIdHasVal=true;}
		}
		public bool animIdSpecified {
			get { int a = this.animId; return animIdHasVal;}
		}

		/// <summary>
		/// Assigning false still sets isFaceToHasVal, so false is written explicitly rather than
		/// omitted.
		/// </summary>
		private bool isFaceToHasVal = false;
		public bool _isFaceTo = default(bool);
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public bool isFaceTo
		{
			get { return _isFaceTo; }
			set { _isFaceTo = value; isFaceToHasVal=true;}
		}
		public bool isFaceToSpecified {
			get { bool a = this.isFaceTo; return isFaceToHasVal;}
		}

		/// <summary>
		/// A 64-bit long at tag 11. No conversion happens in this class, so whatever value a caller
		/// copies in is written unchanged.
		/// </summary>
		private bool serverTimeHasVal = false;
		public long _serverTime = default(long);
		[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
		public long serverTime
		{
			get { return _serverTime; }
			set { _serverTime = value; serverTimeHasVal=true;}
		}
		public bool serverTimeSpecified {
			get { long a = this.serverTime; return serverTimeHasVal;}
		}

		/// <summary>
		/// Tags 12 to 14 are optional. An unassigned horDir member stays unspecified and is left
		/// out, and a decoded instance then holds 0 with horDirXSpecified false.
		/// </summary>
		private bool horDirXHasVal = false;
		public float _horDirX = default(float);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
		public float horDirX
		{
			get { return _horDirX; }
			set { _horDirX = value; horDirXHasVal=true;}
		}
		public bool horDirXSpecified {
			get { float a = this.horDirX; return horDirXHasVal;}
		}

		private bool horDirYHasVal = false;
		public float _horDirY = default(float);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false)]
		public float horDirY
		{
			get { return _horDirY; }
			set { _horDirY = value; horDirYHasVal=true;}
		}
		public bool horDirYSpecified {
			get { float a = this.horDirY; return horDirYHasVal;}
		}

		private bool horDirZHasVal = false;
		public float _horDirZ = default(float);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false)]
		public float horDirZ
		{
			get { return _horDirZ; }
			set { _horDirZ = value; horDirZHasVal=true;}
		}
		public bool horDirZSpecified {
			get { float a = this.horDirZ; return horDirZHasVal;}
		}
	}
/// <summary>
/// Holds CG_FLYSTOPMOVE's six floats at tags 2 to 7, after serverid at tag 1.
/// </summary>
[MessageAttribute ((ushort)32)]
[ProtoContract()]
public class GC_FLYSTOPMOVE
	{
		
		private bool serveridHasVal = false;
		public int _serverid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int serverid
		{
			get { return _serverid; }
			set { _serverid = value; serveridHasVal=true;}
		}
		public bool serveridSpecified {
			get { int a = this.serverid; return serveridHasVal;}
		}

		private bool posXHasVal = false;
		public float _posX = default(float);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public float posX
		{
			get { return _posX; }
			set { _posX = value; posXHasVal=true;}
		}
		public bool posXSpecified {
			get { float a = this.posX; return posXHasVal;}
		}

		private bool posZHasVal = false;
		public float _posZ = default(float);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public float posZ
		{
			get { return _posZ; }
			set { _posZ = value; posZHasVal=true;}
		}
		public bool posZSpecified {
			get { float a = this.posZ; return posZHasVal;}
		}

		private bool posYHasVal = false;
		public float _posY = default(float);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public float posY
		{
			get { return _posY; }
			set { _posY = value; posYHasVal=true;}
		}
		public bool posYSpecified {
			get { float a = this.posY; return posYHasVal;}
		}

		/// <summary>
		/// Facing keeps the X, Z, Y tag order at tags 5, 6 and 7, matching the position triple at
		/// 2, 3 and 4.
		/// </summary>
		private bool faceXHasVal = false;
		public float _faceX = default(float);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public float faceX
		{
			get { return _faceX; }
			set { _faceX = value; faceXHasVal=true;}
		}
		public bool faceXSpecified {
			get { float a = this.faceX; return faceXHasVal;}
		}

		private bool faceZHasVal = false;
		public float _faceZ = default(float);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public float faceZ
		{
			get { return _faceZ; }
			set { _faceZ = value; faceZHasVal=true;}
		}
		public bool faceZSpecified {
			get { float a = this.faceZ; return faceZHasVal;}
		}

		private bool faceYHasVal = false;
		public float _faceY = default(float);
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public float faceY
		{
			get { return _faceY; }
			set { _faceY = value; faceYHasVal=true;}
		}
		public bool faceYSpecified {
			get { float a = this.faceY; return faceYHasVal;}
		}
	}
/// <summary>
/// serverid at tag 1 plus animId at tag 2. CG_FLYANIMSTATE carries the same animId at tag 1.
/// </summary>
[MessageAttribute ((ushort)33)]
[ProtoContract()]
public class GC_FLYANIMSTATE
	{
		
		private bool serveridHasVal = false;
		public int _serverid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int serverid
		{
			get { return _serverid; }
			set { _serverid = value; serveridHasVal=true;}
		}
		public bool serveridSpecified {
			get { int a = this.serverid; return serveridHasVal;}
		}

		private bool animIdHasVal = false;
		public int _animId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int animId
		{
			get { return _animId; }
			set { _animId = value; animIdHasVal=true;}
		}
		public bool animIdSpecified {
			get { int a = this.animId; return animIdHasVal;}
		}
	}
/// <summary>
/// Unlike GC_FLYSTOPMOVE, this has only posx and posz for position, with no Y member, and its
/// facing is the single float faceDir at tag 4 rather than a triple.
/// </summary>
[MessageAttribute((ushort)34)]
[ProtoContract()]
public class GC_STOP
	{
		
		private bool serveridHasVal = false;
		public int _serverid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int serverid
		{
			get { return _serverid; }
			set { _serverid = value; serveridHasVal=true;}
		}
		public bool serveridSpecified {
			get { int a = this.serverid; return serveridHasVal;}
		}

		private bool posxHasVal = false;
		public float _posx = default(float);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public float posx
		{
			get { return _posx; }
			set { _posx = value; posxHasVal=true;}
		}
		public bool posxSpecified
		{
			get { float a = this.posx; return posxHasVal; }
		}

		private bool poszHasVal = false;
		public float _posz = default(float);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public float posz
		{
			get { return _posz; }
			set { _posz = value; poszHasVal=true;}
		}
		public bool poszSpecified
		{
			get { float a = this.posz; return poszHasVal; }
		}
		/// <summary>
		/// One float at tag 4 stands in for the three facing floats that the other messages use. No
		/// range is imposed on it here.
		/// </summary>
		private bool faceDirHasVal = false;
		public float _faceDir = default(float);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public float faceDir
		{
			get { return _faceDir; }
			set { _faceDir = value; faceDirHasVal=true;}
		}
		public bool faceDirSpecified
		{
			get { float a = this.faceDir; return faceDirHasVal; }
		}
	}
}
