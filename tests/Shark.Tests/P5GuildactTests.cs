using Xunit;

// Guild dinner: the server's answer to a food donation (GC_DonateGuildFood_Ret) reaches its handler (it was registered
// under the dinner enroll's answer), which shows the refusal's tip.
[Collection("network")]
public class P5GuildactTests
{
	[Fact]
	public void TheFoodDonationsRefusalShowsItsTip()
	{
		World.Enter();
		World.Send("GC_DonateGuildFood_Ret {\"Result\":105}");
		Assert.True(World.TipShown(10228));
	}
}
