/*
 * Provides a dialog for creating or editing a startup entry. The SelectedEntry dependency property
 * holds the entry being edited, and each change to it runs SelectedEntry_Changed, which shows or
 * hides the delay, enabled and description controls for that entry's type. Choosing a type in
 * cboEntryType replaces SelectedEntry with an object of the matching class built from the current
 * one. SaveEntry runs ValidateEntry before setting DialogResult, while CloseWindow closes without
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using LaunchMeNot.Core;
using Galrador.UI;
using LaunchMeNot.Properties;

namespace LaunchMeNot
{
    /// <summary>
    /// Interaction logic for WinAddEntry
    /// </summary>
    public partial class WinAddEntry : Window
    {
        /// <summary>
        /// The default value is a LaunchMeNotEntry, and each change runs SelectedEntry_Changed;
        /// every constructor assigns its own entry over this default.
        /// </summary>
        public static readonly DependencyProperty SelectedEntryProperty =
            DependencyProperty.Register("SelectedEntry", typeof(IStartupEntry), typeof(WinAddEntry),
                new PropertyMetadata(new LaunchMeNotEntry(), new PropertyChangedCallback(SelectedEntry_Changed)));

        private static void SelectedEntry_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WinAddEntry addEntryWindow = d as WinAddEntry;
            // Skips windows that are not yet loaded, so entries assigned inside the constructors
            // do not change control visibility here; a null entry is skipped too.
            if (addEntryWindow == null || !addEntryWindow.IsLoaded ||
                addEntryWindow.SelectedEntry == null)
                return;

            // Everything starts hidden and the switch only turns controls on, so registry run
            // entries keep all three hidden.
            Visibility delayVisibility        = Visibility.Collapsed;
            Visibility isEnabledVisibility    = Visibility.Collapsed;
            Visibility descriptionVisibility  = Visibility.Collapsed;

            // LaunchMeNot entries show the delay, enabled flag and description; either start menu
            // type shows only the description.
            switch(addEntryWindow.SelectedEntry.EntryType)
            {
                case StartupEntryType.LaunchMeNot:
                    delayVisibility         = Visibility.Visible;
                    isEnabledVisibility     = Visibility.Visible;
                    descriptionVisibility   = Visibility.Visible;
                    break;
                case StartupEntryType.AllUsersStartmenu:
                case StartupEntryType.CurrentUserStartmenu:
                    descriptionVisibility   = Visibility.Visible;
                    break;
            }

            addEntryWindow.lblDelay.Visibility          = delayVisibility;
            addEntryWindow.txtDelay.Visibility          = delayVisibility;
            addEntryWindow.chkIsEnabled.Visibility      = isEnabledVisibility;
            addEntryWindow.lblDescription.Visibility    = descriptionVisibility;
            addEntryWindow.txtDescription.Visibility    = descriptionVisibility;
        }

        public IStartupEntry SelectedEntry
        {
            get { return GetValue(SelectedEntryProperty) as IStartupEntry; }
            set { SetValue(SelectedEntryProperty, value); }
        }

        public WinAddEntry(Type entryType)
        {
            InitializeComponent();

            // Maps each selectable type to its label; the LaunchMeNot label is a fixed string,
            // while the others come from the Strings resources.
            Dictionary<StartupEntryType, string> entryTypes = new Dictionary<StartupEntryType, string>()
            {
                {StartupEntryType.LaunchMeNot,                          "LaunchMeNot"},
                {StartupEntryType.LocalMachineRun,                      I18nUtils.GetString("Strings", "RegistryLocalMachineRun")},
                {StartupEntryType.CurrentUserRun,                       I18nUtils.GetString("Strings", "RegistryCurrentUserRun")},
                {StartupEntryType.AllUsersStartmenu,                I18nUtils.GetString("Strings", "AllUsersStartupFolder")},
                {StartupEntryType.CurrentUserStartmenu,             I18nUtils.GetString("Strings", "CurrentUserStartupFolder")}
            };

            cboEntryType.ItemsSource = entryTypes;

            // Only the exact LaunchMeNotEntry type gets a LaunchMeNotEntry; any other type,
            // including subclasses, starts as a StartupEntryBase.
            if (entryType == typeof(LaunchMeNotEntry))
            {
                SelectedEntry = new LaunchMeNotEntry();
            }
            else
            {
                SelectedEntry = new StartupEntryBase();
            }
        }

        public WinAddEntry() : this(typeof(LaunchMeNotEntry))
        {}

        /// <summary>
        /// In edit mode the chained constructor first creates a fresh entry of a class chosen by
        /// the entry's type, and that entry is then replaced by the passed entry itself.
        /// </summary>
        public WinAddEntry(IStartupEntry entry)
            : this(entry.GetType())
        {
            SelectedEntry = entry;
            this.Title                  = "Edit Entry";
            this.btnOk.Content          = "Save";
            // The type selector is hidden because switching type would replace the entry being
            // edited with a new object.
            this.lblEntryType.Visibility = Visibility.Collapsed;
            this.cboEntryType.Visibility = Visibility.Collapsed;
        }

        #region Command Handlers

        private void Browse(object sender, ExecutedRoutedEventArgs e)
        {
            // Path checks are off so a name that does not exist yet can be typed; FilterIndex is
            // 1-based, so 2 selects Programs rather than All Files.
            OpenFileDialog ofd = new OpenFileDialog
            {
                CheckPathExists     = false,
                ValidateNames       = false,
                Filter              = String.Format("{0}|*.*|{1}|*.exe;*.cmd;*.com;*.pif;*.bat", 
                                                        "All Files",
                                                        "Programs"),
                FilterIndex         = 2,
                Title               = "Browse",
                Multiselect         = false
            };
            ofd.FileName        = Settings.Default.LastNewEntryPath;

            if (ofd.ShowDialog() == true)
            {
                SelectedEntry.Path = ofd.FileName;
                Settings.Default.LastNewEntryPath = ofd.FileName;
                Settings.Default.Save();

                // A missing name is taken from the file name with its extension, e.g.
                // C:\Tools\app.exe gives app.exe; any exception there leaves the name empty.
                if (String.IsNullOrEmpty(SelectedEntry.Name))
                {
                    try
                    {
                        SelectedEntry.Name = Path.GetFileName(SelectedEntry.Path);
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Checks run in order and only the first failure is reported, with focus moved to the
        /// offending box. A path that is not an existing file only warns, and the entry still
        /// passes if the user answers Yes, with No as the default button.
        /// </summary>
        private bool ValidateEntry()
        {
            bool isValid = true;

            if (String.IsNullOrEmpty(SelectedEntry.Name))
            { 
                DialogBox.ShowAlert(this,
                                    "Name is required",
                                    "Error");
                this.txtName.Focus();
                isValid = false;
            }
            else if (String.IsNullOrEmpty(SelectedEntry.Path))
            {
                DialogBox.ShowAlert(this,
                                    "Path to launch is required",
                                    "Error");
                this.txtPath.Focus();
                isValid = false;
            }
            else if (!File.Exists(SelectedEntry.Path))
            {
                if (DialogBox.Show(this,
                                    "The selected path does not appear valid, continue anyway",
                                    "File Does Not Exist",
                                   DialogBoxType.YesNo, DialogBoxIcon.Warning, DialogBoxButton.No) != DialogBoxButton.Yes)
                {
                    this.txtPath.Focus();
                    isValid = false;
                }
            }

            return isValid;
        }

        private void SaveEntry(object sender, ExecutedRoutedEventArgs e)
        {
            // Setting DialogResult to true closes a dialog shown with ShowDialog and makes that
            // call return true; an invalid entry leaves the window open.
            if (ValidateEntry())
                DialogResult = true;
        }

        private void CloseWindow(object sender, ExecutedRoutedEventArgs e)
        {
            // Closes without setting DialogResult, so ShowDialog returns false.
            Close();
        }

        #endregion

        /// <summary>
        /// Resets the SelectedEntry based on the entry type specified.
        /// </summary>
        private void cboEntryType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // No removed items means nothing was selected before, as on the first selection, so
            // the current entry is kept.
            if (e.RemovedItems.Count == 0 || cboEntryType.SelectedValue == null)
                return;

            // SelectedValue is converted to text and parsed by name ignoring case, so an enum
            // value and its name string both map to the same type.
            StartupEntryType entryType = (StartupEntryType)Enum.Parse(typeof(StartupEntryType), Convert.ToString(cboEntryType.SelectedValue), true);

            // Each case builds a new entry of the matching class from the current SelectedEntry
            // and sets its type; assigning it runs SelectedEntry_Changed to update the visible
            // fields.
            switch (entryType)
            {
                case StartupEntryType.AllUsersStartmenu:
                    SelectedEntry = new ShellShortcut(SelectedEntry) { EntryType = StartupEntryType.AllUsersStartmenu };
                    break;
                case StartupEntryType.CurrentUserStartmenu:
                    SelectedEntry = new ShellShortcut(SelectedEntry) { EntryType = StartupEntryType.CurrentUserStartmenu };
                    break;
                case StartupEntryType.CurrentUserRun:
                    SelectedEntry = new RegistryShortcut(SelectedEntry) { EntryType = StartupEntryType.CurrentUserRun };
                    break;
                case StartupEntryType.LocalMachineRun:
                    SelectedEntry = new RegistryShortcut(SelectedEntry) { EntryType = StartupEntryType.LocalMachineRun };
                    break;
                // Any type not listed above, including LaunchMeNot, becomes a LaunchMeNotEntry.
                default:
                    SelectedEntry = new LaunchMeNotEntry(SelectedEntry) { EntryType = StartupEntryType.LaunchMeNot };
                    break;
            }
        }
    }
}
