using Xunit;
namespace CIMap2.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Builds()
        {
            var form = new CIMapForm();
            Assert.NotNull(form);
        }
    }
}
