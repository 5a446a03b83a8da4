using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace LaunchMeNot.Core
{
    /// <summary>
    /// Shell, worker, command line, zip and help helpers used across the core.
    /// </summary>
    public class Utils
    {
        #region ShowFileProperties Logic

        private const int SW_SHOW = 5;
        /// <summary>
        /// Tells ShellExecuteEx to use the shell's verb list so the "properties" verb opens the
        /// file's Properties dialog.
        /// </summary>
        private const uint SEE_MASK_INVOKEIDLIST = 12;

        /// <summary>
        /// Shows the file properties window
        /// </summary>
        /// <param name="Filename">The file to show properties for</param>
        public static void ShowFileProperties(string Filename)
        {
            var info = new SHELLEXECUTEINFO();
            // The shell checks cbSize against the struct it expects, so it must be set from the
            // marshalled size of this struct.
            info.cbSize = Marshal.SizeOf(info);
            info.lpVerb = "properties";
            info.lpFile = Filename;
            info.nShow = SW_SHOW;
            info.fMask = SEE_MASK_INVOKEIDLIST;
            ShellExecuteEx(ref info);
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        /// <summary>
        /// Field order and types must match the native SHELLEXECUTEINFO layout exactly; Sequential
        /// with Auto charset keeps it in step.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHELLEXECUTEINFO
        {
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpVerb;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpFile;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpParameters;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        #endregion ShowFileProperties Logic

        /// <summary>
        /// Waits for the given BackgroundWorker to complete without locking the main thread
        /// </summary>
        /// <param name="worker">The worker to wait on</param>
        public static void WaitForWorker(BackgroundWorker worker)
        {
            // Pumps the current dispatcher at Background priority while the worker is busy so the
            // UI keeps processing messages; it spins on the calling thread until the worker ends.
            if (worker != null && worker.IsBusy)
            {
                while (worker.IsBusy)
                {
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(
                        System.Windows.Threading.DispatcherPriority.Background,
                        new System.Threading.ThreadStart(delegate { }));
                }
            }
        }
      
        /// <summary>
        /// Attempts to split the given path into a file name and its arguments
        /// </summary>
        /// <param name="path">The path to split</param>
        /// <returns>A KeyValuePair containing the split path and arguments</returns>
        public static KeyValuePair<string, string> SplitArguments(string path)
        {
            string filename = null;
            string arguments = string.Empty;

            // Null or empty input returns a null file name and empty arguments.
            if (!string.IsNullOrEmpty(path))
            {
                string p = path.Trim();
                var quote = p[0];

                if (quote == '\"')
                {
                    // Quoted form: the text between the first two quotes is the file name, the
                    // rest trimmed is arguments. Example: "C:\a b\x.exe" -q gives C:\a b\x.exe and
                    // -q.
                    int i = p.IndexOf('\"', 1);

                    if (i > 0)
                    {
                        filename = p.Substring(1, i - 1);
                        arguments = p.Substring(i + 1).Trim();
                    }
                    else
                    {
                        // With no closing quote the whole trimmed text, opening quote included,
                        // becomes the file name.
                        filename = p;
                    }
                }
                else
                {
                    // Unquoted form splits at the first space, so a path with spaces must be
                    // quoted. Example: C:\x.exe -q gives C:\x.exe and " -q" with its leading space
                    // kept.
                    int i = p.IndexOf(' ');

                    if (i > 0)
                    {
                        filename = p.Substring(0, i);
                        
                        if (i < p.Length)
                        {
                            arguments = p.Substring(i);
                        }
                    }
                    else
                    {
                        filename = p;
                    }
                }
            }
            
            return new KeyValuePair<string, string>(filename, arguments);
        }

        /// <summary>
        /// Extracts a zipped file to the temp directory and returns the extracted files
        /// Returns an empty list if unable to process the archive
        /// </summary>
        /// <param name="fileName">The path to the zip archive</param>
        /// <param name="deleteAfter">If true, the compressed file will be deleted after completion</param>
        /// <returns></returns>
        public static IEnumerable<string> ExtractAndDelete(string fileName, bool deleteAfter)
        {
            List<string> extracted = new List<string>();

            // Reads the archive as a stream; only entries ending in .exe, any case, are written
            // out and all others are skipped.
            using (FileStream fileStreamIn = File.OpenRead(fileName))
            {
                using (ZipInputStream zipInStream = new ZipInputStream(fileStreamIn))
                {
                    ZipEntry entry;
                    string tempDir = Path.GetTempPath();

                    while ((entry = zipInStream.GetNextEntry()) != null)
                    {
                        // Directories inside the archive are dropped, so two executables with the
                        // same file name overwrite each other in the temp folder and both paths
                        // are listed.
                        string fName = Path.GetFileName(entry.Name);

                        if (Path.GetExtension(entry.Name).ToLowerInvariant() == ".exe")
                        {
                            string fQName = Path.Combine(tempDir, fName);
                            using (var filestreamOut = File.Create(fQName))
                            {
                                int bsize = 2048; // buffersize

                                byte[] data = new byte[bsize];

                                int size;
                                while ((size = zipInStream.Read(data, 0, data.Length)) > 0)
                                {
                                    filestreamOut.Write(data, 0, size);
                                }
                            }

                            extracted.Add(fQName);
                        }
                    }
                }
            }

            // The archive is deleted only after the streams are closed, and only if extraction did
            // not throw.
            if (deleteAfter)
            {
                File.Delete(fileName);
            }

            return extracted;
        }

        /// <summary>
        /// Gets a unique name based on the given name and a list of names
        /// </summary>
        /// <param name="name">The name</param>
        /// <param name="otherNames">A list of names to compare against</param>
        /// <returns>A unique name for the given list</returns>
        public static string GetNextAvailableName(string name, IEnumerable<string> otherNames)
        {
            // Suffixes start at 2 and count up until free. Example: with "App" and "App 2" taken,
            // returns "App 3". The name is returned unchanged if it is not in the list.
            if (!otherNames.Contains(name))
            {
                return name;
            }

            bool found = false;
            int x = 2;
            while (!found)
            {
                string newName = name + ' ' + x;

                if (otherNames.Contains(newName))
                {
                    x++;
                }
                else
                {
                    name = newName;
                    found = true;
                }
            }
            return name;
        }

        /// <summary>
        /// Opens the application help file, optionally to a specific section
        /// </summary>
        /// <param name="pageName">The page name to navigate to (refer to the chm file for links)</param>
        public static void OpenHelp(string pageName)
        {
            // A null page opens the help file at its start; otherwise it opens at the given topic.
            if (pageName == null)
            {
                System.Windows.Forms.Help.ShowHelp(null, "LaunchMeNot.chm");
                return;
            }

            System.Windows.Forms.Help.ShowHelp(null, "LaunchMeNot.chm", System.Windows.Forms.HelpNavigator.Topic, pageName);
        }
    }
}
