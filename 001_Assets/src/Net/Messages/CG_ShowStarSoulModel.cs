/*
 * Request to show a star soul model by m_Index; m_IndexSpecified is true only after the m_Index
 * setter has run.
 */
using ProtoBuf;

namespace Shark
{
	// 展示星魂模型
	[global::MessageAttribute((ushort)2302)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ShowStarSoulModel
	{
		private bool m_IndexHasVal;
		public int _m_Index;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int m_Index
		{
			get {return _m_Index;}
			set {_m_Index = value;
			m_IndexHasVal = true;}
		}
		public bool m_IndexSpecified { get {_ = m_Index; return m_IndexHasVal;} }
	}
}
