/*
 * Carries nine required fields: a requested item id, the requesting player's id, name and time, an
 * IsMe flag, the incantationer's name, a UI type, and two more bools, IncantationerIsMe and
 * RequestNameIsMe. The string fields use a Specified check that also needs a non-null value. The
 * int, long and bool fields need only the setter to have run. No relation among the three is-me
 * flags, or between the ids and the names, is enforced here.
 */
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1909)]
	[ProtoContract]
		public class SMDOpenTemporaryIncantationUI 
	{
			
		
		/// <summary>
		/// Flags like this start false and flip once their setter runs. They are never cleared, so
		/// setting the value back to 0 later still reports it as specified.
		/// </summary>
		private bool RequestItemIdHasVal = false;
		public int _RequestItemId = default(int);
		[ProtoMember(1, IsRequired = true)]
		public int RequestItemId
		{
			get {  return _RequestItemId; }
			set { _RequestItemId = value; RequestItemIdHasVal=true;}
		}
							
		public bool RequestItemIdSpecified
		{
			get { var __val = RequestItemId; return RequestItemIdHasVal; }
		}
		
		
		private bool RequestPlayerIdHasVal = false;
		public long _RequestPlayerId = default(long);
		[ProtoMember(2, IsRequired = true)]
		public long RequestPlayerId
		{
			get {  return _RequestPlayerId; }
			set { _RequestPlayerId = value; RequestPlayerIdHasVal=true;}
		}
							
		public bool RequestPlayerIdSpecified
		{
			get { var __val = RequestPlayerId; return RequestPlayerIdHasVal; }
		}
		
		
		private bool RequestNameHasVal = false;
		public string _RequestName = default(string);
		[ProtoMember(3, IsRequired = true)]
		public string RequestName
		{
			get {  return _RequestName; }
			set { _RequestName = value; RequestNameHasVal=true;}
		}
							
		public bool RequestNameSpecified
		{
			// Setting RequestName = null raises the flag yet still returns false, while an empty
			// string returns true.
			get { return RequestName != null && RequestNameHasVal; }
		}
		
		
		private bool RequestTimeHasVal = false;
		/// <summary>
		/// RequestTime is stored as given. Its unit and epoch are not set by this type.
		/// </summary>
		public long _RequestTime = default(long);
		[ProtoMember(4, IsRequired = true)]
		public long RequestTime
		{
			get {  return _RequestTime; }
			set { _RequestTime = value; RequestTimeHasVal=true;}
		}
							
		public bool RequestTimeSpecified
		{
			get { var __val = RequestTime; return RequestTimeHasVal; }
		}
		
		
		private bool IsMeHasVal = false;
		public bool _IsMe = default(bool);
		[ProtoMember(5, IsRequired = true)]
		public bool IsMe
		{
			get {  return _IsMe; }
			set { _IsMe = value; IsMeHasVal=true;}
		}
							
		public bool IsMeSpecified
		{
			// A decoded IsMe = false still reports true, since the flag tracks assignment and not
			// the value.
			get { var __val = IsMe; return IsMeHasVal; }
		}
		
		
		private bool IncantationerNameHasVal = false;
		public string _IncantationerName = default(string);
		[ProtoMember(6, IsRequired = true)]
		public string IncantationerName
		{
			get {  return _IncantationerName; }
			set { _IncantationerName = value; IncantationerNameHasVal=true;}
		}
							
		public bool IncantationerNameSpecified
		{
			get { return IncantationerName != null && IncantationerNameHasVal; }
		}
		
		
		private bool UITypeHasVal = false;
		/// <summary>
		/// UIType is a raw int. Which values select which screen is not defined here.
		/// </summary>
		public int _UIType = default(int);
		[ProtoMember(7, IsRequired = true)]
		public int UIType
		{
			get {  return _UIType; }
			set { _UIType = value; UITypeHasVal=true;}
		}
							
		public bool UITypeSpecified
		{
			get { var __val = UIType; return UITypeHasVal; }
		}
		
		
		private bool IncantationerIsMeHasVal = false;
		public bool _IncantationerIsMe = default(bool);
		[ProtoMember(8, IsRequired = true)]
		public bool IncantationerIsMe
		{
			get {  return _IncantationerIsMe; }
			set { _IncantationerIsMe = value; IncantationerIsMeHasVal=true;}
		}
							
		public bool IncantationerIsMeSpecified
		{
			get { var __val = IncantationerIsMe; return IncantationerIsMeHasVal; }
		}
		
		
		private bool RequestNameIsMeHasVal = false;
		public bool _RequestNameIsMe = default(bool);
		[ProtoMember(9, IsRequired = true)]
		public bool RequestNameIsMe
		{
			get {  return _RequestNameIsMe; }
			set { _RequestNameIsMe = value; RequestNameIsMeHasVal=true;}
		}
							
		public bool RequestNameIsMeSpecified
		{
			get { var __val = RequestNameIsMe; return RequestNameIsMeHasVal; }
		}
		
	}

}
