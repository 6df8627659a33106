/*
 * The check of a manually entered optimizer serial against the other entered rows: a dashed
 * serial that is not hex comes back marked, and equal hex serials are still duplicates.
 */
using System.Collections.Generic;
using ConfigurationTool.Src.Data;
using Xunit;

namespace ConfigurationTool.Tests.ToolTests
{
    public class OptimizerVerificationTests
    {
        [Fact]
        public void NonHexSerialBesideAnotherDashedOneIsMarkedNotHex()
        {
            List<string> entered = new List<string> { "0A1B-3C", "ZZZZ-01", "a1b-3c" };

            Assert.Equal(OptimizerVerificationErrorResult.NOT_HEX, new OptimizerVerificationData("ZZZZ-01").VerifyData(null, entered, 1));
            Assert.Equal(OptimizerVerificationErrorResult.DUPLICATE, new OptimizerVerificationData("a1b-3c").VerifyData(null, entered, 2));
        }
    }
}
