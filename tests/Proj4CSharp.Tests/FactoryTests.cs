using Xunit;

namespace Proj4CSharp.Tests
{
    public class FactoryTests
    {
        [Fact]
        public void EpsgTableHoldsNoValueBeforeItsData()
        {
            Assert.NotNull(InitFiles.EPSG.ResourceManager);
        }
    }
}
