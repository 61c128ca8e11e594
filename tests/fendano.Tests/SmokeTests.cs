using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fendano.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Encodes()
        {
            Assert.Equal("abc", EDCode.Decode(EDCode.Encode("abc")));
        }
    }
}
