/*
 * Round-trips generated protocol messages through ProtoNetSerialize. Serialize returns the body
 * bytes and hands out the message id through an out parameter. Deserialize takes that id and a
 * byte range to rebuild the object. Every test builds its own serializer and calls Init first.
 */
using System.Collections.Generic;
using Shark;
using Xunit;

public class ProtoNetSerializeTests
{
	/// <summary>
	/// Init must run before Serialize or Deserialize. Because each test gets a fresh instance,
	/// nothing carries over between tests.
	/// </summary>
	static ProtoNetSerialize NewSerialize()
	{
		ProtoNetSerialize serialize = new ProtoNetSerialize();
		serialize.Init();
		return serialize;
	}

	[Fact]
	public void ServerMessageWithNestedListComesBackWithValuesAndFlags()
	{
		ProtoNetSerialize serialize = NewSerialize();
		GC_RetTitle msg = new GC_RetTitle();
		msg.CurTitle = 7;
		SMDTitleUnitData unit = new SMDTitleUnitData();
		unit.Id = 3;
		unit.ExpireTime = 1234567890123L;
		msg.Data.Add(unit);
		// A second element left at its defaults checks that unset fields come back with their
		// Specified flags false.
		msg.Data.Add(new SMDTitleUnitData());

		ushort id;
		byte[] body = serialize.Serialize(msg, out id);
		Assert.Equal((ushort)470, id);
		GC_RetTitle back = (GC_RetTitle)serialize.Deserialize(id, body, 0, body.Length);

		Assert.Equal(7, back.CurTitle);
		Assert.True(back.CurTitleSpecified);
		Assert.Equal(2, back.Data.Count);
		Assert.Equal(3, back.Data[0].Id);
		Assert.Equal(1234567890123L, back.Data[0].ExpireTime);
		Assert.True(back.Data[0].IdSpecified);
		// GetTime was never set on the first element, so its flag stays false even though Id and
		// ExpireTime were set.
		Assert.False(back.Data[0].GetTimeSpecified);
		Assert.False(back.Data[1].IdSpecified);
	}

	[Fact]
	public void ClientMessageWithRepeatedLongsComesBack()
	{
		ProtoNetSerialize serialize = NewSerialize();
		CG_DecomposeJieYuan_Ask msg = new CG_DecomposeJieYuan_Ask();
		// A negative value and one beyond the int range check that both sign and 64-bit width
		// survive the round trip.
		msg.List.AddRange(new long[] { 1, -2, 40000000000L });

		ushort id;
		byte[] body = serialize.Serialize(msg, out id);
		CG_DecomposeJieYuan_Ask back = (CG_DecomposeJieYuan_Ask)serialize.Deserialize(id, body, 0, body.Length);

		Assert.Equal((ushort)1080, id);
		Assert.Equal(new List<long> { 1, -2, 40000000000L }, back.List);
	}

	[Fact]
	public void IdThatNoClassCarriesIsRefused()
	{
		ProtoNetSerialize serialize = NewSerialize();
		// An id with no message type gives null rather than throwing. Serializing an object that
		// is no message throws ArgumentException.
		Assert.Null(serialize.Deserialize(65000, new byte[] { 8, 1 }, 0, 2));
		Assert.Throws<System.ArgumentException>(() => { ushort id; serialize.Serialize(new object(), out id); });
	}
}
