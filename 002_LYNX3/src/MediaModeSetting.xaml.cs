/*
 * Lets the user set cursor and scroll speed for media mode, shown on two sliders as fractions
 * while the device uses whole-percent bytes. Assigning a non-null Device enables the control and
 * reads the current speeds through Lynx3Interface.Instance; assigning null disables it.
 * m_savedCursorSpeed and m_savedScrollSpeed hold the last values read or successfully written, and
 * the Apply button is enabled while either slider differs from them. Apply writes both speeds,
 * sending the cursor speed again as the joystick speed, and moves the saved values only when the
 * write succeeds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;
using Saitek.Branding.Mainstream;
using Saitek.Devices;

namespace LYNX3
{
    public partial class MediaModeSetting : UserControl, ISetting
    {
        /// <summary>
        /// Last speeds known to be on the device. They start at the defaults until a read or write
        /// succeeds.
        /// </summary>
        private double m_savedCursorSpeed = DEFAULT_CURSOR_SPEED;
        private double m_savedScrollSpeed = DEFAULT_SCROLL_SPEED;
        /// <summary>
        /// The Device setter checks this for null; device reads and writes go through
        /// Lynx3Interface.Instance.
        /// </summary>
        Saitek.Devices.HidDevice m_hidDevice = null;

        private RotateTransform w_clockHandRotateTransform = new RotateTransform();

        public MediaModeSetting()
        {
            InitializeComponent();

            // The control stays disabled until a non-null device is assigned.
            this.IsEnabled = false;
        }

        public bool IsApplyNeeded
        {
            get 
            {  
                // Uses exact double comparison against the saved values, so any slider change
                // enables Apply, however small.
                return (m_savedCursorSpeed != w_cursorSpeed.Value) || 
                    (m_savedScrollSpeed != w_scrollSpeed.Value);
            }
        }

        public HidDevice Device
        {
            set
            {
                m_hidDevice = value;

                // A null device disables the control and leaves the slider values unchanged.
                if (m_hidDevice == null)
                {
                    this.IsEnabled = false;
                    return;
                }
                else
                {
                    this.IsEnabled = true;
                    UpdateUiWithValuesFromDevice();
                }
            }
        }

        /// <summary>
        /// Both defaults are written to the device as 15 and shown as 15 in the labels.
        /// </summary>
        private const double DEFAULT_CURSOR_SPEED = 0.15;
        private const double DEFAULT_SCROLL_SPEED = 0.15;

        /// <summary>
        /// Initialize the media mode setting
        /// </summary>
        public void Initialize()
        {

        }

        /// <summary>
        /// Uninitialize the media mode setting
        /// </summary>
        public void Uninitialize()
        {

        }

        public void ApplyLocalizationStrings()
        {
            w_description.Text              = ProfileEditorForms.Localize.MediaModeSettingsDescription;
            w_apply.Content                 = ProfileEditorForms.Localize.Apply.ToUpper();
            w_reset.Content                 = ProfileEditorForms.Localize.Reset.ToUpper();

            // The titles are rebuilt because they format the current slider values into the
            // localized strings.
            UpdateCursorSpeedLabel();
            UpdateScrollSpeedLabel();
        }


        /// <summary>
        /// Apply
        /// </summary>
        public void Apply()
        {
            // Slider values become percentage bytes, e.g. 0.15 gives 15, rounded to the nearest
            // so a speed read from the device writes back unchanged.
            byte cursorSpeed = (byte)Math.Round(w_cursorSpeed.Value * 100);
            byte joystickSpeed = (byte)Math.Round(w_cursorSpeed.Value * 100);// reuse cursor speed, since UI for joystick cursor speed was removed.
            byte scrollSpeed = (byte)Math.Round(w_scrollSpeed.Value * 100);

            // The saved speeds move only when the device accepts the write. On failure they stay
            // put and Apply remains enabled.
            if (Lynx3Interface.Instance.SetMouseSensitivity(cursorSpeed, joystickSpeed, scrollSpeed))
            {
                m_savedCursorSpeed = w_cursorSpeed.Value;
                m_savedScrollSpeed = w_scrollSpeed.Value;
            }

            // update UI to reflect apply has been disabled
            UpdateApplyStatus();
        }

        /// <summary>
        /// Reset the sliders to the values from the hardware.
        /// </summary>
        public void Reset()
        {
            // Returns the sliders to the last values read from or written to the device.
            w_cursorSpeed.Value = m_savedCursorSpeed;
            w_scrollSpeed.Value = m_savedScrollSpeed;
        }

        public void ResetToDefaults()
        {
            w_cursorSpeed.Value = DEFAULT_CURSOR_SPEED;
            w_scrollSpeed.Value = DEFAULT_SCROLL_SPEED;
        }

        /// <summary>
        /// Read the speeds from the device and show them on the sliders
        /// </summary>
        private void UpdateUiWithValuesFromDevice()
        {
            byte cursor, joystick, scroll;
            // The device reports whole percentages, so 15 becomes 0.15 on the slider; the joystick
            // value is read but not shown. If the read fails, the sliders and saved values keep
            // what they had.
            if (Lynx3Interface.Instance.GetMouseSensitivity(out cursor, out joystick, out scroll))
            {
                w_cursorSpeed.Value = cursor / 100.0;
                w_scrollSpeed.Value = scroll / 100.0;

                // The saved values are read back from the sliders after assignment, so they match
                // whatever value each slider actually holds.
                m_savedCursorSpeed = w_cursorSpeed.Value;
                m_savedScrollSpeed = w_scrollSpeed.Value;
            }

            UpdateApplyStatus();
        }

        private void UpdateApplyStatus()
        {
            w_apply.IsEnabled = IsApplyNeeded;
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();
        }

        private void Event_CursorSpeed_ValueChanged(object sender, EventArgs e)
        {
            UpdateApplyStatus();
            UpdateCursorSpeedLabel();
        }

        private void Event_ScrollSpeed_ValueChanged(object sender, EventArgs e)
        {
            UpdateApplyStatus();
            UpdateScrollSpeedLabel();
        }

        /// <summary>
        /// Passes the integer percent into the localized format, truncated toward zero, so 0.5
        /// shows as 50.
        /// </summary>
        private void UpdateCursorSpeedLabel()
        {
            w_cursorSpeed.Title = string.Format(ProfileEditorForms.Localize.CursorSpeed, 
                (int)(w_cursorSpeed.Value * 100)).ToUpper();
        }

        private void UpdateScrollSpeedLabel()
        {
            w_scrollSpeed.Title = string.Format(ProfileEditorForms.Localize.ScrollSpeed, 
                (int)(w_scrollSpeed.Value * 100)).ToUpper();
        }
    }
}
