namespace LaunchMeNot.Core
{
    /// <summary>
    /// Entry in a pending launch run, tracking whether it has launched, seconds left before launch
    /// and any error.
    /// </summary>
    public class PendingLaunchMeNotEntry : LaunchMeNotEntry
    {
        #region Member Variables

        protected bool _isLaunched;
        protected double _launchDelayRemaining;

        protected string _errorMessage;

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// Gets or sets any launch error information
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets whether or not the startup item has been launched
        /// </summary>
        public bool IsLaunched
        {
            get { return _isLaunched; }
            set
            {
                _isLaunched = value;
                OnPropertyChanged("IsLaunched");
            }
        }

        /// <summary>
        /// Gets or sets the amount of time remaining before the startup item will be launched
        /// </summary>
        public double LaunchDelayRemaining
        {
            get { return _launchDelayRemaining; }
            set
            {
                _launchDelayRemaining = value;
                OnPropertyChanged("LaunchDelayRemaining");
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Creates a new pending launch me not entry
        /// </summary>
        public PendingLaunchMeNotEntry()
        {
            _isLaunched = false;
            _launchDelayRemaining = 0;
        }

        /// <summary>
        /// Creates a new pending launch me not entry
        /// </summary>
        public PendingLaunchMeNotEntry(LaunchMeNotEntry entry)
        {
            // Fields are set directly, so no PropertyChanged is raised while copying. Description
            // and EntryType are not copied here and keep the defaults from the base constructor.
            _id = entry.ID;
            _isEnabled = entry.IsEnabled;
            _launchDelay = entry.LaunchDelay;
            _launchOrder = entry.LaunchOrder;
            _name = entry.Name;
            _path = entry.Path;
            _arguments = entry.Arguments;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Clones the current entry and returns a copy
        /// </summary>
        /// <returns>A copy of the current entry</returns>
        public override IStartupEntry Clone()
        {
            return new PendingLaunchMeNotEntry
            {
                ID = ID,
                IsEnabled = IsEnabled,
                IsLaunched = IsLaunched,
                LaunchOrder = LaunchOrder,
                LaunchDelay = LaunchDelay,
                LaunchDelayRemaining = LaunchDelayRemaining,
                ErrorMessage = ErrorMessage,
                Name = Name,
                Path = Path,
                Arguments = Arguments
            };
        }

        #endregion Methods
    }
}
