/*
 * Hosts the profiler control for the L.Y.N.X.3 device and keeps only one instance working at a
 * time. Once the window has a handle, it tries to take a named mutex. If another process holds
 * that mutex, the window closes. Otherwise it builds the control, registers one alias and two
 * plugins, and starts it. Closing the window also closes the control.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using ProfilerControl = Saitek.Profiler.ProfilerControl;
using DeviceProfiler = Saitek.Profiler.Plugins.DeviceProfiler;
using IPlugin = Saitek.Profiler.Plugins.IPlugin;
using ProfileLinker = Saitek.Profiler.Plugins.ProfileLinker;

using System.Threading;


namespace LYNX3_Profiler
{
  public partial class MainWindow : Window
  {
    private static readonly string ControllerProfileDirectory = Saitek.Folders.MadCatzRoot + @"\L.Y.N.X.3";
    private static readonly string ProfileLinksFilename = ControllerProfileDirectory + @"\ProgramLinks.xml";
    private static readonly string StFilename = Saitek.Folders.MadCatzProgramsRoot + @"\L.Y.N.X.3\APP.exe"; 

    private Mutex m_singleInstanceMutex = new Mutex(true, "{196130C2-187D-4e56-9272-89DD359AAD05}");
    private ProfilerControl m_profilerControl;

    public MainWindow() {
      InitializeComponent();
    }

    protected override void OnSourceInitialized(EventArgs e) {
      base.OnSourceInitialized(e);
      // A zero timeout makes this check return at once. Asking for initial ownership in the
      // constructor does not make this process the owner when the mutex already exists.
      if (!m_singleInstanceMutex.WaitOne(TimeSpan.Zero, true)) {
        Close();
      }
      else {
        m_profilerControl = new ProfilerControl();

        m_profilerControl.AddSupportedAlias(new Guid("B738927D-2A43-47E1-A44C-3715A59DE8A5"));

        m_profilerControl.AddPlugin(new ProfileLinker(ProfileLinksFilename));
        m_profilerControl.AddPlugin(new DeviceProfiler("L.Y.N.X.3", 
          Properties.Resources.Unprofiled, Properties.Resources.Profiled, StFilename, ControllerProfileDirectory));

        m_profilerControl.Start();
      }
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
      base.OnClosing(e);
      // The field stays null when the window closed early because the mutex was taken.
      if (null != m_profilerControl) {
        m_profilerControl.Close();
      }
    }
  }
}
