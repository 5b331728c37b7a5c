/*
 * Entry point that creates the WPF application, sets MainWindow.xaml as its startup window and
 * runs it on a single-threaded apartment thread.
 */
using System;

using System.Windows;
using System.Windows.Controls;

namespace LYNX3_Profiler
{
  public class App : Application
  {
    /// <summary>
    /// InitializeComponent
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void InitializeComponent() {
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
    }
    
    /// <summary>
    /// Application Entry Point.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.STAThreadAttribute()]
    public static void Main() {
      LYNX3_Profiler.App app = new LYNX3_Profiler.App();
      // Sets StartupUri before Run, so the first window is opened as soon as Run starts.
      app.InitializeComponent();
      app.Run();
    }
  }
}
