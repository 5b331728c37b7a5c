// Stand-ins for the vendor's profiler plug-ins (Saitek.Profiler.Plugins). Each keeps what it was
// given; with no engine, starting and stopping one does nothing, and none watches programs or
// shows a tray icon.
using System.Drawing;

namespace Saitek.Profiler.Plugins
{
  public interface IPlugin
  {
    void Start();

    void Stop();
  }

  public class ProfileLinker : IPlugin
  {
    private string m_linksFilename;

    public ProfileLinker(string linksFilename) {
      m_linksFilename = linksFilename;
    }

    public void Start() {
    }

    public void Stop() {
    }
  }

  public class DeviceProfiler : IPlugin
  {
    private string m_deviceName;
    private Icon m_unprofiled;
    private Icon m_profiled;
    private string m_settingsProgramFilename;
    private string m_profileDirectory;

    public DeviceProfiler(string deviceName, Icon unprofiled, Icon profiled, string settingsProgramFilename, string profileDirectory) {
      m_deviceName = deviceName;
      m_unprofiled = unprofiled;
      m_profiled = profiled;
      m_settingsProgramFilename = settingsProgramFilename;
      m_profileDirectory = profileDirectory;
    }

    public void Start() {
    }

    public void Stop() {
    }
  }
}
