/*
 * Builds the settings window around one HidDevice that the Lynx3Interface singleton and the
 * media-mode page share. The constructor hands that device to the interface first, then sets up
 * the media-mode page. It then gives the axis page its four default presets and two resource
 * names, saves those values and subscribes to Apply. Closing uninitializes the media-mode page,
 * and the reset handler resets both pages.
 */
using System;
using System.Windows;
using Saitek.Devices;

namespace LYNX3
{
    /// <summary>
    /// Hosts the two settings pages on one device.
    /// </summary>
    public partial class MainWindow : Window
    {
        private HidDevice m_hidDevice = new HidDevice();
        private ISetting m_mediaMode;

        public MainWindow()
        {
            InitializeComponent();

            // The interface must hold the device before the page reads from it.
            Lynx3Interface.Instance.Device = m_hidDevice;

            m_mediaMode = w_mediaModeSetting;
            m_mediaMode.Initialize();
            m_mediaMode.ApplyLocalizationStrings();
            m_mediaMode.Device = m_hidDevice;

            // Each preset is a separate AxisValues instance, so changing one object leaves the
            // others untouched.
            w_axisSetting.SetDefaultValues(
                new AxisValues() { Sensitivity1 = 0.8, Sensitivity2 = 0.8, Deadband1 = 0.05, Deadband2 = 0.05, ResponseMode = AxisValues.Response.Twitch },
                new AxisValues() { Sensitivity1 = 0.6, Sensitivity2 = 0.4, Deadband1 = 0.1, Deadband2 = 0.1, ResponseMode = AxisValues.Response.Precision },
                new AxisValues() { Sensitivity1 = 0.5, Sensitivity2 = 0.5, Deadband1 = 0.15, Deadband2 = 0.15, ResponseMode = AxisValues.Response.Normal },
                new AxisValues() { Sensitivity1 = 0.5, Sensitivity2 = 0.5, Deadband1 = 0.1, Deadband2 = 0.1, ResponseMode = AxisValues.Response.Normal },
                "w_axisPresets", "w_axisResponseModes");
            // Saves the values just set before Apply is subscribed, so the handler can't run
            // during setup.
            w_axisSetting.SaveCurrentValues();
            w_axisSetting.ApplyLocalizationStrings();
            w_axisSetting.ApplyClicked += Event_Axis_ApplyClicked;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // This runs after base.OnClosed has raised the Closed event, so handlers of that event
            // still see an initialized media-mode page.
            m_mediaMode.Uninitialize();
        }

        /// <summary>
        /// The selection becomes the loaded preset before the save, so the save turns Apply off.
        /// </summary>
        private void Event_Axis_ApplyClicked(object sender, EventArgs e)
        {
            w_axisSetting.LoadedPreset = w_axisSetting.SelectedPreset;
            w_axisSetting.SaveCurrentValues();
        }

        private void Event_ResetToDefaults_Click(object sender, RoutedEventArgs e)
        {
            w_axisSetting.ResetToDefaults();
            m_mediaMode.ResetToDefaults();
        }
    }
}
