using BellaZa.Common;
using Xunit;

namespace ConfigurationTool.Tests.BellaZaTests
{
    public class SWVersionTests
    {
        [Fact]
        public void ParsedVersionsCompareFieldByField()
        {
            SWVersion older = new SWVersion("2.9.100.0");
            SWVersion newer = new SWVersion("2.10.3.0");

            Assert.True(older < newer);
            Assert.True(newer > older);
            Assert.Equal(0, new SWVersion("2.10.3.0").CompareTo(newer));
        }
    }
}
