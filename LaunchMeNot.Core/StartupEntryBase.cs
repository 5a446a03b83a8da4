using System;
using System.ComponentModel;
using System.IO;

namespace LaunchMeNot.Core
{
    /// <summary>
    /// Base for every startup entry kind; each settable property raises PropertyChanged with its
    /// own name so bound views refresh.
    /// </summary>
    public class StartupEntryBase : IStartupEntry, INotifyPropertyChanged
    {
        #region Member Variables

        protected string _arguments = string.Empty;
        protected string _name;
        protected string _path;

        protected StartupEntryType _entryType;

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// Gets or sets the type of the startup entry
        /// </summary>
        public virtual StartupEntryType EntryType
        {
            get { return _entryType; }
            set
            {
                _entryType = value;
                OnPropertyChanged("EntryType");
            }
        }

        /// <summary>
        /// Gets or sets the name of the startup entry (this would be the name of the shortcut)
        /// </summary>
        public virtual string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the path of the startup entry
        /// </summary>
        public virtual string Path
        {
            get { return _path; }
            set
            {
                _path = value;
                OnPropertyChanged("Path");
            }
        }

        /// <summary>
        /// Returns the Path with quotes if it has a space
        /// </summary>
        public string SafeFullPath
        {
            get
            {
                if (Path == null)
                {
                    return string.Empty;
                }

                // Adds a quote only on a side that lacks one, so an already quoted path is not
                // quoted twice. Example: Path C:\a b\x.exe, Arguments " -q " gives "C:\a b\x.exe"
                // -q.
                return (Path.StartsWith("\"") ? string.Empty : "\"") + Path +
                       (Path.EndsWith("\"") ? string.Empty : "\"") +
                       (string.IsNullOrEmpty(Arguments) ? string.Empty : " " + Arguments.Trim());
            }
        }

        #endregion Properties

        /// <summary>
        /// Gets or sets the arguments of the startup entry
        /// </summary>
        public virtual string Arguments
        {
            get { return _arguments; }
            set
            {
                _arguments = value;
                OnPropertyChanged("Arguments");
            }
        }

        public virtual string FullPath
        {
            // Throws if Path is null, unlike SafeFullPath; the default constructor sets it to
            // empty so a fresh entry is fine.
            get { return Path.Trim() + (string.IsNullOrEmpty(Arguments) ? string.Empty : " " + Arguments.Trim()); }
        }

        #region Constructors

        /// <summary>
        /// Starts every text property as empty rather than null so the path helpers and ToString
        /// work before anything is assigned.
        /// </summary>
        public StartupEntryBase()
        {
            Name = string.Empty;
            Path = string.Empty;
            Arguments = string.Empty;
        }

        /// <summary>
        /// Creates a new startup entry
        /// </summary>
        /// <param name="fileName">The filename to launch</param>
        public StartupEntryBase(string fileName)
            : this()
        {
            // An existing file gets a name, and is split quoted so that a space in its path is
            // not taken for the start of arguments; any other string is kept whole as the path
            // and Name stays empty.
            if (File.Exists(fileName))
            {
                Name = System.IO.Path.GetFileNameWithoutExtension(fileName);
                var paths = Utils.SplitArguments("\"" + fileName + "\"");
                Path = paths.Key;
                Arguments = paths.Value;
            }
            else
            {
                Path = fileName;
            }
        }

        /// <summary>
        /// Creates a new startup entry with the given name, path, and arguments
        /// </summary>
        /// <param name="name">The name to use</param>
        /// <param name="path">The base path</param>
        /// <param name="arguments">Any arguments required</param>
        public StartupEntryBase(string name, string path, string arguments)
            : this()
        {
            Name = name;
            Path = path;
            Arguments = arguments;
        }

        /// <summary>
        /// Makes a copy of the given startup entry
        /// </summary>
        /// <param name="entry">The other entry to copy</param>
        public StartupEntryBase(IStartupEntry entry)
            : this()
        {
            Arguments = entry.Arguments;
            Name = entry.Name;
            Path = entry.Path;
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Clones the current entry and returns a copy
        /// </summary>
        /// <returns>A copy of the current entry</returns>
        public virtual IStartupEntry Clone()
        {
            // Returns a LaunchMeNotEntry, not a StartupEntryBase, so the copy gets a new ID and
            // the default delay and order.
            return new LaunchMeNotEntry
                       {
                           Name = Name,
                           Path = Path,
                           Arguments = Arguments
                       };
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}{2}", Name ?? string.Empty, Path ?? string.Empty,
                string.IsNullOrWhiteSpace(Arguments) ? string.Empty : " " + Arguments.Trim());
        }

        #endregion Overrides

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string strPropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(strPropertyName));
            }
        }

        #endregion
    }
}
