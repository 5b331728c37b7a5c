/*
 * Checks Lynx3Interface against the in-memory HidDevice. A speed write should read back in the
 * same order, and calls should return false when no device is set or no report was written.
 */
using LYNX3;
using Saitek.Devices;
using Xunit;

namespace LYNX3.Tests
{
    /// <summary>
    /// The singleton is shared, so these run one after another within this class.
    /// </summary>
    public class Lynx3InterfaceTests
    {
        [Fact]
        public void SpeedsWrittenAreReadBack()
        {
            Lynx3Interface.Instance.Device = new HidDevice();

            Assert.True(Lynx3Interface.Instance.SetMouseSensitivity(15, 20, 30));

            byte cursor, joystick, scroll;
            Assert.True(Lynx3Interface.Instance.GetMouseSensitivity(out cursor, out joystick, out scroll));
            // The speeds come back in report order: byte 1 is cursor, byte 2 is joystick and byte
            // 3 is scroll.
            Assert.Equal(new byte[] { 15, 20, 30 }, new byte[] { cursor, joystick, scroll });
        }

        [Fact]
        public void CallsFailWithNoDeviceOrNothingWritten()
        {
            byte cursor, joystick, scroll;

            Lynx3Interface.Instance.Device = null;
            Assert.False(Lynx3Interface.Instance.SetMouseSensitivity(15, 15, 15));
            Assert.False(Lynx3Interface.Instance.GetMouseSensitivity(out cursor, out joystick, out scroll));

            Lynx3Interface.Instance.Device = new HidDevice();
            // A new device holds no report with ID 1, so GetFeature returns false. The out values
            // are then the zero bytes of the request buffer.
            Assert.False(Lynx3Interface.Instance.GetMouseSensitivity(out cursor, out joystick, out scroll));
        }
    }
}
