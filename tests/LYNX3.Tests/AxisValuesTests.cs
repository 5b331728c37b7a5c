/*
 * Checks AxisValues equality through the overloaded operators. Clones compare equal until one
 * field changes, and null compares equal only to null.
 */
using LYNX3;
using Xunit;

namespace LYNX3.Tests
{
    /// <summary>
    /// AxisSetting's Apply state rests on these comparisons of a preset against its saved copy.
    /// </summary>
    public class AxisValuesTests
    {
        private static AxisValues Twitchy()
        {
            return new AxisValues() { Sensitivity1 = 0.8, Sensitivity2 = 0.7, Deadband1 = 0.05, Deadband2 = 0.1, ResponseMode = AxisValues.Response.Twitch };
        }

        [Fact]
        public void SavedCloneComparesEqualUntilEdited()
        {
            AxisValues current = Twitchy();
            AxisValues saved = current.Clone();

            Assert.NotSame(current, saved);
            // The != operator calls Equals, which compares all five values rather than references.
            Assert.False(current != saved);

            current.Deadband2 = 0.2;
            Assert.True(current != saved);

            AxisValues modeChanged = saved.Clone();
            modeChanged.ResponseMode = AxisValues.Response.Normal;
            Assert.True(modeChanged != saved);
        }

        [Fact]
        public void ValueAgainstNullCountsAsChanged()
        {
            AxisValues none = null;

            Assert.True(Twitchy() != none);
            Assert.True(none != Twitchy());
            // Here the static object.Equals(null, null) is true, so != gives false. With one side
            // null, Equals gives false and != gives true.
            Assert.False(none != null);
        }
    }
}
