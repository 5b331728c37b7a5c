// Stand-in for Saitek.Devices.HidDevice, the vendor's HID device access; the device itself can't
// be had here. It keeps in memory the feature reports written to it, by report ID (the first
// byte), and gives them back when read.
using System;
using System.Collections.Generic;

namespace Saitek.Devices
{
    public class HidDevice
    {
        private Dictionary<byte, byte[]> m_featureReports = new Dictionary<byte, byte[]>();

        /// <summary>
        /// Writes a feature report whose first byte is its report ID.
        /// </summary>
        public bool SetFeature(byte[] report)
        {
            m_featureReports[report[0]] = (byte[])report.Clone();
            return true;
        }

        /// <summary>
        /// Fills the report with the one of the same ID; false if that report was never written.
        /// </summary>
        public bool GetFeature(byte[] report)
        {
            byte[] stored;
            if (!m_featureReports.TryGetValue(report[0], out stored))
            {
                return false;
            }

            Array.Copy(stored, report, Math.Min(stored.Length, report.Length));
            return true;
        }
    }
}
