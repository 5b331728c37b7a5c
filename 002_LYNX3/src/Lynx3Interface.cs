using Saitek.Devices;

namespace LYNX3
{
    /// <summary>
    /// The program's access to the L.Y.N.X.3 device. The three mouse speeds travel in one feature
    /// report: its ID, then the cursor, joystick and scroll speeds.
    /// </summary>
    public class Lynx3Interface
    {
        private const byte MOUSE_SENSITIVITY_REPORT_ID = 1;

        private static readonly Lynx3Interface s_instance = new Lynx3Interface();
        private HidDevice m_hidDevice = null;

        public static Lynx3Interface Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// The device the start opened. With none, every call returns false.
        /// </summary>
        public HidDevice Device
        {
            set { m_hidDevice = value; }
        }

        /// <summary>
        /// False when there is no device or it gives no report.
        /// </summary>
        public bool GetMouseSensitivity(out byte cursor, out byte joystick, out byte scroll)
        {
            byte[] report = new byte[] { MOUSE_SENSITIVITY_REPORT_ID, 0, 0, 0 };
            bool read = (m_hidDevice != null) && m_hidDevice.GetFeature(report);

            cursor = report[1];
            joystick = report[2];
            scroll = report[3];
            return read;
        }

        public bool SetMouseSensitivity(byte cursor, byte joystick, byte scroll)
        {
            return (m_hidDevice != null) &&
                m_hidDevice.SetFeature(new byte[] { MOUSE_SENSITIVITY_REPORT_ID, cursor, joystick, scroll });
        }
    }
}
