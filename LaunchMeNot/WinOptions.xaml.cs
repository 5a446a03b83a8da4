/*
 * Options dialog over Settings.Default. The constructor sets the localized captions and fills the
 * fields from the saved settings. SaveOptions checks the input, writes it back, saves it and
 * reconfigures the program so the new values take effect. It then sets DialogResult to true, which
 * tells WinMain to reload its grid. Invalid input shows an alert and leaves the window open with
 * nothing saved.
 */
using System;
using System.Windows;
using System.Windows.Input;
using LaunchMeNot.Core;
using LaunchMeNot.Properties;
using Galrador.UI;

namespace LaunchMeNot
{
    /// <summary>
    /// Edits the settings the program reads; Save stores them and configures the program anew.
    /// </summary>
    public partial class WinOptions : Window
    {
        public WinOptions()
        {
            InitializeComponent();

            Title                               = I18nUtils.GetString("Strings", "Options");
            lblFilePath.Content                 = I18nUtils.GetString("Strings", "ConfigurationPath");
            lblAutoLaunchDelay.Content          = I18nUtils.GetString("Strings", "AutoLaunchDelay");
            lblDefaultLaunchDelay.Content       = I18nUtils.GetString("Strings", "DefaultDelay");
            lblCountdownFormat.Content          = I18nUtils.GetString("Strings", "CountdownFormat");
            chkAutoLaunchAOT.Content            = I18nUtils.GetString("Strings", "KeepLaunchWindowOnTop");
            chkAllowCancelAutoLaunch.Content    = I18nUtils.GetString("Strings", "AllowAbortAutoLaunch");
            chkAutoLaunchLog.Content            = I18nUtils.GetString("Strings", "WriteAutoLaunchLog");
            lblAutoLaunchLogPath.Content        = I18nUtils.GetString("Strings", "LogPath");
            btnSave.Content                     = I18nUtils.GetString("Strings", "Save");
            btnCancel.Content                   = I18nUtils.GetString("Strings", "Cancel");

            txtFilePath.Text                    = Settings.Default.FilePath;
            // Convert.ToString uses the current culture, as double.TryParse does on save, so the
            // value round-trips.
            txtAutoLaunchDelay.Text             = Convert.ToString(Settings.Default.AutoLaunchDelay);
            txtDefaultLaunchDelay.Text          = Convert.ToString(Settings.Default.DefaultLaunchDelay);
            txtCountdownFormat.Text             = Settings.Default.CountdownFormat;
            chkAutoLaunchAOT.IsChecked          = Settings.Default.AutoLaunchAOT;
            chkAllowCancelAutoLaunch.IsChecked  = Settings.Default.AllowCancelAutoLaunch;
            chkAutoLaunchLog.IsChecked          = Settings.Default.AutoLaunchLog;
            txtAutoLaunchLogPath.Text           = Settings.Default.AutoLaunchLogPath;
        }

        private static bool TryParseDelay(string text, out double delay)
        {
            // Accepts 0 to 9999 inclusive: "2.5" passes where the culture uses a dot, while "-1",
            // "10000" and "abc" fail.
            return double.TryParse(text, out delay) && delay >= 0 && delay <= 9999;
        }

        private void SaveOptions(object sender, ExecutedRoutedEventArgs e)
        {
            double autoLaunchDelay, defaultLaunchDelay;

            // The path is checked first; an empty path stops the save before the delays are
            // parsed.
            if (String.IsNullOrEmpty(txtFilePath.Text))
            {
                DialogBox.ShowAlert(this, I18nUtils.GetString("Errors", "ConfigurationPathIsRequired"), I18nUtils.GetString("Errors", "Error"));
                txtFilePath.Focus();
            }
            else if (!TryParseDelay(txtAutoLaunchDelay.Text, out autoLaunchDelay) ||
                     !TryParseDelay(txtDefaultLaunchDelay.Text, out defaultLaunchDelay))
            {
                DialogBox.ShowAlert(this, I18nUtils.GetString("Errors", "InvalidCountdownFormat"), I18nUtils.GetString("Errors", "Error"));
            }
            else
            {
                // Reached only when both delays parsed, so both out values are assigned here.
                Settings.Default.FilePath               = txtFilePath.Text;
                Settings.Default.AutoLaunchDelay        = autoLaunchDelay;
                Settings.Default.DefaultLaunchDelay     = defaultLaunchDelay;
                Settings.Default.CountdownFormat        = txtCountdownFormat.Text;
                // IsChecked is a bool?, so comparing with true turns null into false.
                Settings.Default.AutoLaunchAOT          = chkAutoLaunchAOT.IsChecked == true;
                Settings.Default.AllowCancelAutoLaunch  = chkAllowCancelAutoLaunch.IsChecked == true;
                Settings.Default.AutoLaunchLog          = chkAutoLaunchLog.IsChecked == true;
                Settings.Default.AutoLaunchLogPath      = txtAutoLaunchLogPath.Text;
                // Without Save the values would last only until the program exits.
                Settings.Default.Save();

                // The program uses the new values at once.
                WPFConfigurationManager.ConfigureDefault();
                // Setting DialogResult closes the dialog and makes ShowDialog return true.
                DialogResult = true;
            }
        }

        private void CloseWindow(object sender, ExecutedRoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so WinMain
            // doesn't refresh.
            Close();
        }
    }
}
