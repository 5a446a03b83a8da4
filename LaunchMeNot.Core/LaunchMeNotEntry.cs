using System;
using System.Xml.Linq;
using Lime49;

namespace LaunchMeNot.Core
{
    /// <summary>
    /// Entry from the tool's own list, adding an ID, description, launch order, delay in seconds
    /// and an on/off flag that round-trip through XML.
    /// </summary>
    public class LaunchMeNotEntry : StartupEntryBase
    {
        #region Member Variables

        protected string _id;
        protected string _description;
        protected int _launchOrder;
        /// <summary>
        /// The default is read when the instance is created, so CoreConfigurationManager must be
        /// configured first or the delay is 0.
        /// </summary>
        protected double _launchDelay = CoreConfigurationManager.DefaultLaunchDelay;
        protected bool _isEnabled = true;

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// Gets or sets the id of the entry
        /// </summary>
        public string ID
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("ID");
            }
        }

        /// <summary>
        /// Gets or sets the description of the entry
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets or sets the order in which the entry should be launched
        /// </summary>
        public int LaunchOrder
        {
            get { return _launchOrder; }
            set
            {
                _launchOrder = value;
                OnPropertyChanged("LaunchOrder");
            }
        }

        /// <summary>
        /// Gets or sets the amount to delay the launch
        /// </summary>
        public double LaunchDelay
        {
            get { return _launchDelay; }
            set
            {
                _launchDelay = value;
                OnPropertyChanged("LaunchDelay");
            }
        }

        /// <summary>
        /// Gets or sets whether or not the entry should be launched
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Creates a new launch me not entry
        /// </summary>
        public LaunchMeNotEntry()
        {
            // Each constructor makes a fresh ID; the copy and XML constructors then overwrite it
            // with the stored one.
            ID = Lime49.Utils.GenID(true);
            Description = String.Empty;
            IsEnabled = true;
            LaunchOrder = 0;
            EntryType = StartupEntryType.LaunchMeNot;
        }

        /// <summary>
        /// Creates a new launch me not entry with a specified file
        /// </summary>
        /// <param name="fileName">The file name to execute</param>
        public LaunchMeNotEntry(string fileName)
            : base(fileName)
        {
            ID = Lime49.Utils.GenID(true);
            Description = String.Empty;
            EntryType = StartupEntryType.LaunchMeNot;
        }

        /// <summary>
        /// Creates a new launch me not entry with the given name, path, and arguments
        /// </summary>
        /// <param name="name">The name to use</param>
        /// <param name="path">The base path</param>
        /// <param name="arguments">Any arguments required</param>
        public LaunchMeNotEntry(string name, string path, string arguments)
            : base(name, path, arguments)
        {
            ID = Lime49.Utils.GenID(true);
            Description = String.Empty;
            EntryType = StartupEntryType.LaunchMeNot;
        }

        /// <summary>
        /// Creates a new launch me not entry with the given id, name, path, and arguments
        /// </summary>
        /// <param name="id">The id to use</param>
        /// <param name="name">The name to use</param>
        /// <param name="path">The base path</param>
        /// <param name="arguments">Any arguments required</param>
        public LaunchMeNotEntry(string id, string name, string path, string arguments)
            : this(name, path, arguments)
        {
            ID = id;
            Description = String.Empty;
        }

        /// <summary>
        /// Makes a copy of the given launch me not entry
        /// </summary>
        /// <param name="element">A LaunchMeNotEntry in XElement for</param>
        public LaunchMeNotEntry(XElement element)
            : this()
        {
            // Stands in when the description attribute is absent, so older XML without it still
            // loads with an empty description.
            var dummy = new XAttribute("dummy", string.Empty);

            // Every other attribute and element is required; a missing one, or a number or boolean
            // that will not parse, becomes the generic "Invalid entry" error and the original
            // cause is lost.
            try
            {
                ID = HtmlUtils.HtmlDecode(element.Attribute("id").Value);
                Description = HtmlUtils.HtmlDecode((element.Attribute("description") ?? dummy).Value);
                Arguments = HtmlUtils.HtmlDecode(element.Attribute("arguments").Value);
                // Parsed with the current culture, matching how ToXElement writes it, so a file
                // saved under one decimal separator may not load under another.
                LaunchDelay = Convert.ToDouble(element.Attribute("launchdelay").Value);
                LaunchOrder = Convert.ToInt32(element.Attribute("launchorder").Value);
                IsEnabled = Convert.ToBoolean(element.Attribute("enabled").Value);
                Name = HtmlUtils.HtmlDecode(element.Element("name").Value);
                Path = HtmlUtils.HtmlDecode(element.Element("filepath").Value);
                EntryType = StartupEntryType.LaunchMeNot;
            }
            catch
            {
                throw new Exception("Invalid entry");
            }
        }

        /// <summary>
        /// Makes a copy of the given launch me not entry
        /// </summary>
        /// <param name="entry">The other entry to copy</param>
        public LaunchMeNotEntry(IStartupEntry entry)
            : this()
        {
            Arguments = entry.Arguments;
            Name = entry.Name;
            Path = entry.Path;

            // Only another LaunchMeNotEntry carries ID, delay, order and enabled state; from other
            // kinds those keep the fresh defaults from this().
            if (entry is LaunchMeNotEntry)
            {
                var lme = (LaunchMeNotEntry)entry;

                Description = lme.Description;
                ID = lme.ID;
                IsEnabled = lme.IsEnabled;
                LaunchDelay = lme.LaunchDelay;
                LaunchOrder = lme.LaunchOrder;
            }
            else if (entry is ShellShortcut)
            {
                Description = ((ShellShortcut)entry).Description;
            }

            EntryType = StartupEntryType.LaunchMeNot;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Converts this entry to an XML Element
        /// </summary>
        /// <returns></returns>
        public XElement ToXElement()
        {
            // Text values are HTML-encoded here and decoded by the XElement constructor; both
            // sides must change together.
            return new XElement("entry",
                             new XAttribute("id", HtmlUtils.HtmlEncode(ID)),
                             new XAttribute("description", HtmlUtils.HtmlEncode(Description)),
                             new XAttribute("arguments", HtmlUtils.HtmlEncode(Arguments)),
                             new XAttribute("launchdelay", Convert.ToString(LaunchDelay)),
                             new XAttribute("launchorder", Convert.ToString(LaunchOrder)),
                             new XAttribute("enabled", Convert.ToString(IsEnabled)),
                             new XElement("name", HtmlUtils.HtmlEncode(Name)),
                             new XElement("filepath", HtmlUtils.HtmlEncode(Path)));
        }

        /// <summary>
        /// Clones the current entry and returns a copy
        /// </summary>
        /// <returns>A copy of the current entry</returns>
        public override IStartupEntry Clone()
        {
            // EntryType is set again because the object initializer runs after the default
            // constructor.
            return new LaunchMeNotEntry
                       {
                           ID = ID,
                           Description = Description,
                           Arguments = Arguments,
                           IsEnabled = IsEnabled,
                           LaunchOrder = LaunchOrder,
                           LaunchDelay = LaunchDelay,
                           Name = Name,
                           Path = Path,
                           EntryType = StartupEntryType.LaunchMeNot
                       };
        }

        #endregion Methods
    }
}
