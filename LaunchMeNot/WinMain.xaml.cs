/*
 * Main window commands: adding an entry, options, about, and installing or removing LaunchMeNot's
 * own auto-launch entry. After a change, each command executes Refresh on grdEntries so the grid
 * reads the stores again. BLL errors are shown in an alert, and the grid is refreshed anyway.
 */
using System;
using System.Windows;
using System.Windows.Input;
using LaunchMeNot.Core;
using Galrador.UI;

namespace LaunchMeNot
{
    /// <summary>
    /// Main window: hosts the list of startup entries and reaches the other windows.
    /// </summary>
    public partial class WinMain : Window
    {
        public WinMain()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The first load of the grid goes through the same Refresh command.
            NavigationCommands.Refresh.Execute(null, grdEntries);
        }

        private void NewEntry(object sender, ExecutedRoutedEventArgs e)
        {
            var winAddEntry = new WinAddEntry { Owner = this };
            // ShowDialog returns a bool?, so both cancelling and closing the dialog count as no.
            if (winAddEntry.ShowDialog() == true)
            {
                try
                {
                    LaunchMeNotBLL.AddStartupEntries(new[] { winAddEntry.SelectedEntry });
                }
                catch (Exception ex)
                {
                    DialogBox.ShowAlert(this, ex.Message, I18nUtils.GetString("Errors", "ErrorAddingItem"));
                }
                // The grid is refreshed even after a failure, since part of the add may have been
                // stored.
                NavigationCommands.Refresh.Execute(null, grdEntries);
            }
        }

        /// <summary>
        /// The saved options may name another entry list, so the grid is read again.
        /// </summary>
        private void ShowOptions(object sender, ExecutedRoutedEventArgs e)
        {
            if (new WinOptions { Owner = this }.ShowDialog() == true)
            {
                NavigationCommands.Refresh.Execute(null, grdEntries);
            }
        }

        private void ShowAbout(object sender, ExecutedRoutedEventArgs e)
        {
            new WinAbout { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Asks where LaunchMeNot should start from at log-on, then registers it there.
        /// </summary>
        private void Install(object sender, ExecutedRoutedEventArgs e)
        {
            var winChooseEntryType = new WinChooseEntryType(I18nUtils.GetString("Strings", "HowShouldEntryBeLaunched"),
                                                            I18nUtils.GetString("Strings", "SelectStartupType")) { Owner = this };
            // Cancelling the choice leaves the installation as it is.
            if (winChooseEntryType.ShowDialog() == true)
            {
                ToggleAutoLaunch(winChooseEntryType.SelectedType);
            }
        }

        private void Uninstall(object sender, ExecutedRoutedEventArgs e)
        {
            // None tells ToggleAutoLaunch to remove the entry.
            ToggleAutoLaunch(StartupEntryType.None);
        }

        private void ToggleInstall(object sender, ExecutedRoutedEventArgs e)
        {
            // The current installed state decides which way the toggle goes.
            if (LaunchMeNotBLL.IsLaunchMeNotInstalled() == StartupEntryType.None)
            {
                Install(sender, e);
            }
            else
            {
                Uninstall(sender, e);
            }
        }

        private void ToggleAutoLaunch(StartupEntryType entryType)
        {
            try
            {
                LaunchMeNotBLL.ToggleAutoLaunch(entryType);
            }
            catch (Exception ex)
            {
                DialogBox.ShowAlert(this, ex.Message, I18nUtils.GetString("Strings", "ErrorInstalling"));
            }
            // The grid then shows the entry that was just added or removed.
            NavigationCommands.Refresh.Execute(null, grdEntries);
        }
    }
}
