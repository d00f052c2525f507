// Stand-in for the Windows Script Host COM object (WshShell, IWshRuntimeLibrary), which this machine does not have.
namespace IWshRuntimeLibrary
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Takes the calls the program makes on the Windows Script Host shell: SpecialFolders.Item(name)
    /// gives the folder of this machine, CreateShortcut(path) gives a shortcut that Save() writes as a
    /// plain text file (.desktop-like) holding the target and working directory the program set.
    /// Windows paths ('\') are turned into paths of this machine.
    /// </summary>
    public class WshShell
    {
        public WshCollection SpecialFolders { get; } = new WshCollection();

        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(WshPfad.p_f_pfad(PathLink));
        }
    }

    /// <summary>
    /// SpecialFolders: "Desktop", "Programs", "Startup" ... as the folders of this machine;
    /// an unknown name gives an empty string as the Windows Script Host does.
    /// </summary>
    public class WshCollection
    {
        public object Item(ref object Index)
        {
            Environment.SpecialFolder l_folder;
            string l_name = null;
            string l_pfad = null;

            l_name = Convert.ToString(Index);
            if (string.Equals(l_name, "Desktop", StringComparison.OrdinalIgnoreCase)
                || string.Equals(l_name, "AllUsersDesktop", StringComparison.OrdinalIgnoreCase))
            {
                l_folder = Environment.SpecialFolder.DesktopDirectory;
            }
            else if (!Enum.TryParse(l_name, true, out l_folder))
            {
                return string.Empty;
            }

            l_pfad = Environment.GetFolderPath(l_folder);
            if (string.IsNullOrEmpty(l_pfad)) { return string.Empty; }

            // on Windows these folders always exist
            Directory.CreateDirectory(l_pfad);
            return l_pfad;
        }
    }

    /// <summary>
    /// the shortcut: Save() writes name, target and working directory into the file FullName
    /// </summary>
    public class WshShortcut : IWshShortcut
    {
        private readonly string pr_full_name;

        public WshShortcut(string l_full_name)
        {
            pr_full_name = l_full_name;
        }

        public string FullName { get { return pr_full_name; } }

        public string TargetPath { get; set; } = string.Empty;

        public string WorkingDirectory { get; set; } = string.Empty;

        public void Save()
        {
            StringBuilder l_inhalt = new StringBuilder();
            l_inhalt.AppendLine("[Desktop Entry]");
            l_inhalt.AppendLine("Type=Application");
            l_inhalt.AppendLine("Name=" + Path.GetFileNameWithoutExtension(pr_full_name));
            l_inhalt.AppendLine("Exec=" + WshPfad.p_f_pfad(TargetPath));
            l_inhalt.AppendLine("Path=" + WshPfad.p_f_pfad(WorkingDirectory));
            File.WriteAllText(pr_full_name, l_inhalt.ToString(), Encoding.UTF8);
        }
    }

    internal static class WshPfad
    {
        /// <summary>
        /// Windows path separators into the separators of this machine
        /// </summary>
        internal static string p_f_pfad(string l_pfad)
        {
            if (string.IsNullOrEmpty(l_pfad)) { return string.Empty; }
            if (Path.DirectorySeparatorChar == '\\') { return l_pfad; }
            return l_pfad.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
