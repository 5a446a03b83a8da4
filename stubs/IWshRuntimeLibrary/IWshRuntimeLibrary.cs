// Stand-in for Windows Script Host's COM library (IWshRuntimeLibrary), which needs COM on
// Windows: a shortcut here is a plain text file holding its target path, arguments and
// description, one to a line, written on Save and read back when an existing file is opened.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>Opens the shortcut at the given path, or a new empty one if there is none.</summary>
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string _path;

        public string TargetPath { get; set; }
        public string Arguments { get; set; }
        public string Description { get; set; }

        public WshShortcut(string path)
        {
            _path = path;
            var lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
            TargetPath = lines.Length > 0 ? lines[0] : string.Empty;
            Arguments = lines.Length > 1 ? lines[1] : string.Empty;
            Description = lines.Length > 2 ? lines[2] : string.Empty;
        }

        public void Save()
        {
            File.WriteAllLines(_path, new[] { TargetPath ?? string.Empty, Arguments ?? string.Empty, Description ?? string.Empty });
        }
    }
}
