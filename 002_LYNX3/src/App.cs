/*
 * Starts the WPF application: Main runs on a single-threaded apartment thread, creates the App,
 * points its startup window at MainWindow.xaml, then runs the message loop.
 */
using System;

using System.Windows;

namespace LYNX3
{
    public class App : Application
    {
        /// <summary>
        /// InitializeComponent
        /// </summary>
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }

        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.STAThreadAttribute()]
        public static void Main()
        {
            LYNX3.App app = new LYNX3.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
