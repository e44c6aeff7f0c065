using Newtonsoft.Json;
using Xunit;

public class UnlockTypeTests
{
    [Fact]
    public void IsWrittenAsItsNameAndReadBackFromIt()
    {
        Assert.Equal("\"min_rank\"", JsonConvert.SerializeObject(UnlockType.min_rank));
        Assert.Equal(UnlockType.tier_country, JsonConvert.DeserializeObject<UnlockType>("\"tier_country\""));
    }
}
