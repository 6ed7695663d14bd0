/*
 * Maps a ColorId to an int Color value as proto fields 1 and 2. SMDAvatarPartUnit holds a Colors
 * list of these.
 */
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1908)]
	[ProtoContract]
		public class SMDAvatarPartColor 
	{
			
		
		private bool ColorIdHasVal = false;
		public int _ColorId = default(int);
		[ProtoMember(1, IsRequired = true)]
		public int ColorId
		{
			get {  return _ColorId; }
			set { _ColorId = value; ColorIdHasVal=true;}
		}
							
		public bool ColorIdSpecified
		{
			get { var __val = ColorId; return ColorIdHasVal; }
		}
		
		
		private bool ColorHasVal = false;
		/// <summary>
		/// Stored as a plain int. No packing or format of the colour is defined here.
		/// </summary>
		public int _Color = default(int);
		[ProtoMember(2, IsRequired = true)]
		public int Color
		{
			get {  return _Color; }
			set { _Color = value; ColorHasVal=true;}
		}
							
		public bool ColorSpecified
		{
			get { var __val = Color; return ColorHasVal; }
		}
		
	}

}
