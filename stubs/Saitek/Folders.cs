// Stand-in for Saitek.Folders, the vendor library's install folders: one sub-folder of the
// machine's common application-data folder and one of its program-files folder.
using System;
using System.IO;

namespace Saitek
{
  public static class Folders
  {
    /// <summary>
    /// The root of the vendor's data, with no trailing separator.
    /// </summary>
    public static readonly string MadCatzRoot =
      Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MadCatz");

    /// <summary>
    /// The root of the vendor's installed programs, with no trailing separator.
    /// </summary>
    public static readonly string MadCatzProgramsRoot =
      Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "MadCatz");
  }
}
