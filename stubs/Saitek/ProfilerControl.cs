// Stand-in for Saitek.Profiler.ProfilerControl, the vendor's profiling engine. It keeps the
// aliases and plug-ins it is given; Start starts each plug-in and Close stops them. There is no
// engine, tray icon or process watching.
using System;
using System.Collections.Generic;

using IPlugin = Saitek.Profiler.Plugins.IPlugin;

namespace Saitek.Profiler
{
  public class ProfilerControl
  {
    private List<Guid> m_supportedAliases = new List<Guid>();
    private List<IPlugin> m_plugins = new List<IPlugin>();

    public void AddSupportedAlias(Guid alias) {
      m_supportedAliases.Add(alias);
    }

    public void AddPlugin(IPlugin plugin) {
      m_plugins.Add(plugin);
    }

    public void Start() {
      foreach (IPlugin plugin in m_plugins) {
        plugin.Start();
      }
    }

    public void Close() {
      foreach (IPlugin plugin in m_plugins) {
        plugin.Stop();
      }
    }
  }
}
