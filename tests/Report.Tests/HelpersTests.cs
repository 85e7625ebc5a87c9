/*
 * Pins how Helpers.GetChunks joins range addresses with commas into strings of at most 255
 * characters, keeping input order.
 */
using Xunit;

namespace Report.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void GetChunks_JoinsUpTo255Characters()
        {
            var a = new string('A', 127);
            var b = new string('B', 127);

            // 127 + 1 + 127 = 255 fits in one chunk; one more character gives 256, so the second
            // address starts a new chunk.
            Assert.Equal(new[] { a + "," + b }, Helpers.GetChunks(new[] { a, b }));
            Assert.Equal(new[] { a, b + "B" }, Helpers.GetChunks(new[] { a, b + "B" }));
        }

        [Fact]
        public void GetChunks_LongRangeStandsAlone()
        {
            var largo = new string('L', 300);

            Assert.Equal(new[] { "A1", largo, "B2,C3" }, Helpers.GetChunks(new[] { "A1", largo, "B2", "C3" }));
        }

        [Fact]
        public void GetChunks_EmptyInput_GivesNoChunks()
        {
            Assert.Empty(Helpers.GetChunks(new string[0]));
        }
    }
}
