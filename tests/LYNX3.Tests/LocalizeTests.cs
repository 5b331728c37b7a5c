using ProfileEditorForms;
using Xunit;

namespace LYNX3.Tests
{
    public class LocalizeTests
    {
        /// <summary>
        /// Both pages read these; the speed titles put the percentage into the format.
        /// </summary>
        [Fact]
        public void PagesFindTheirStrings()
        {
            Assert.Equal("Apply", Localize.Apply);
            Assert.Contains("15", string.Format(Localize.CursorSpeed, 15));
            Assert.Contains("30", string.Format(Localize.ScrollSpeed, 30));
        }
    }
}
