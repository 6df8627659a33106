/*
 * Checks how SWVersion parses strings, how its operators order versions and how null compares.
 */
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

            // Fields compare as numbers, so minor 9 ranks below minor 10 even though "9" sorts
            // after "10" as text.
            Assert.True(older < newer);
            Assert.True(newer > older);
            Assert.Equal(0, new SWVersion("2.10.3.0").CompareTo(newer));
        }

        [Fact]
        public void ChecksumAndBetaTokensFollowTheVersion()
        {
            // The bracketed hex token sets CheckSum (0xFF is 255), and "(Beta)" sets Beta.
            SWVersion version = new SWVersion("1.4.8.6595 [0xFF] (Beta)");

            Assert.Equal(6595u, version.Revision);
            Assert.Equal(255u, version.CheckSum);
            Assert.True(version.Beta);
        }

        [Fact]
        public void NullRanksBelowAnyVersion()
        {
            SWVersion none = null;

            Assert.True(none < new SWVersion(0));
            Assert.False(new SWVersion(0) <= none);
        }
    }
}
