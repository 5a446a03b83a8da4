/*
 * Shows a countdown window that loads the enabled auto-launch entries, counts down, launches them,
 * then closes itself. Window_Loaded reads the entries on a BackgroundWorker, filters and orders
 * them, and starts a one-second DispatcherTimer whose ticks reduce the countdown until Launch
 * runs. Launch does the launching on a second worker, and CloseWindow waits for that worker before
 * starting a third that sleeps and then closes the window. The _worker field always holds the
 * current worker. Abort and closing are both gated by _canAbort, which CloseWindow forces to true
 * so its final Close is not cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using LaunchMeNot.Core;
using Galrador;
using LaunchMeNot.DAL;
using Galrador.UI;

namespace LaunchMeNot
{
    /// <summary>
    /// Interaction logic for WinLaunch.xaml
    /// </summary>
    public partial class WinLaunch : Window
    {
        /// <summary>
        /// Registered as a dependency property so the XAML can bind to it. Its default is false,
        /// and it is set only by Abort.
        /// </summary>
        public static readonly DependencyProperty IsAbortedProperty = DependencyProperty.Register("IsAborted", typeof(bool), typeof(WinLaunch));
        /// <summary>
        /// The current background job: first the entry load, then the launch, then the delayed
        /// close. Each stage replaces the previous worker.
        /// </summary>
        private BackgroundWorker _worker;
        private ObservableCollection<PendingLaunchMeNotEntry> _entries;
        /// <summary>
        /// Set to the number of enabled entries once loading finishes. It decides between the
        /// "Nothing to launch" path and the countdown, and Abort is only offered while it is above
        /// zero.
        /// </summary>
        private int _entriesRemaining = 0;
        private readonly DispatcherTimer _timer;
        /// <summary>
        /// Starts as true and is turned off only when the configuration disallows cancelling. While
        /// it is false, both Abort and closing the window are refused.
        /// </summary>
        private bool _canAbort = true;

        /// <summary>
        /// Whether to process has been Aborted
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Needs to be used in binding")]
        public bool IsAborted
        {
            get { return (bool)GetValue(IsAbortedProperty); }
            set { SetValue(IsAbortedProperty, value); }
        }

        /// <summary>
        /// Initializes new instance of WinLaunch
        /// </summary>
        public WinLaunch()
        {
            // The timer is created here but only started after the entries load, so the countdown
            // cannot begin before there is anything to launch.
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(1);
            _timer.Tick += timer_Tick;

            InitializeComponent();

            countdownTimer.IsArmed = true;
            SetStatus("Preparing to launch applications, press any key to abort...");

            // Both the always-on-top setting and the cancel permission come from configuration
            // when the window is built.
            Topmost = WPFConfigurationManager.AutoLaunchAlwaysOnTop;

            if (!WPFConfigurationManager.AllowCancelAutoLaunch)
            {
                _canAbort = false;
            }
        }

        #region Events
        /// <summary>
        /// Loads entries in the auto-launch file
        /// </summary>
        /// <param name="sender">Object triggering event</param>
        /// <param name="e">Event arguments</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            _worker = new BackgroundWorker();
            _worker.WorkerSupportsCancellation = true;
            // Runs on a worker thread, so loading the store does not freeze the window. Only the
            // enumerable is returned here; filtering happens in the completion handler on the UI
            // thread.
            _worker.DoWork += (s, dwe) => dwe.Result = DALConfigurationManager.LaunchMeNotStore.GetStartupEntries().Cast<LaunchMeNotEntry>();
            _worker.RunWorkerCompleted += (s, rwe) =>
                                              {
                                                  prgStatus.IsIndeterminate = false;
                                                  prgStatus.Value = 0;
                                                  // A load error is shown to the user and nothing else
                                                  // happens: no countdown starts and the window stays
                                                  // open.
                                                  if (rwe.Error != null)
                                                      DialogBox.ShowAlert(this, rwe.Error.Message, "Error Loading Entries");
                                                  else if (rwe.Result is IEnumerable<LaunchMeNotEntry>)
                                                  {
                                                      // Disabled entries are dropped before wrapping, and
                                                      // the order follows LaunchOrder. For example,
                                                      // entries with orders 3 and 1 appear as 1, 3 in the
                                                      // list.
                                                      _entries = new ObservableCollection<PendingLaunchMeNotEntry>(
                                                          (rwe.Result as IEnumerable<LaunchMeNotEntry>)
                                                              .Where(
                                                                  entry => entry.IsEnabled)
                                                              .Select(
                                                                  entry => new PendingLaunchMeNotEntry(entry))
                                                              .OrderBy(
                                                                  entry => entry.LaunchOrder)
                                                          );

                                                      _entriesRemaining = _entries.Count;

                                                      lstEntries.ItemsSource = _entries;

                                                      if (_entriesRemaining == 0)
                                                      {
                                                          SetStatus("Nothing to launch");
                                                          txtCountdown.Visibility = Visibility.Hidden;

                                                          // With nothing to launch, the window closes itself
                                                          // after five seconds instead of starting the
                                                          // countdown.
                                                          CloseWindow(5);
                                                      }
                                                      else
                                                      {
                                                          // The countdown starts from the configured delay in
                                                          // seconds. Each timer tick then takes one second off
                                                          // it.
                                                          countdownTimer.TimeRemaining = TimeSpan.FromSeconds(WPFConfigurationManager.AutoLaunchDelay);
                                                          _timer.Start();
                                                      }
                                                  }
                                              };

            _worker.RunWorkerAsync();

            LaunchMeNot.Core.Utils.WaitForWorker(_worker);

            // Asks WPF to re-evaluate CanLaunch and CanAbort now that loading has changed the
            // state they depend on.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Checks whether closing is allowed
        /// </summary>
        /// <param name="e">Arguments for Closing event</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // When aborting is disallowed, every close request is cancelled. CloseWindow sets
            // _canAbort to true first, so its own Close goes through.
            if (!_canAbort)
            {
                base.OnClosing(e);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Updates UI with current countdown timer
        /// </summary>
        /// <param name="sender">Object triggering event</param>
        /// <param name="e">Event arguments</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // An abort stops the countdown at the next tick, so the launch never happens.
            if (IsAborted)
            {
                _timer.Stop();
                SetStatus("Aborted");
            }
            else if (countdownTimer.IsArmed)
            {
                if (countdownTimer.IsDone)
                {
                    Launch();
                    _timer.Stop();
                    Title = "Launching Applications";
                }
                else
                {
                    // Takes one second off per tick and shows the rest in the title. For example,
                    // 10 seconds remaining becomes 9 seconds and the title reads "... until launch
                    // - LaunchMeNot".
                    countdownTimer.TimeRemaining = countdownTimer.TimeRemaining.Subtract(TimeSpan.FromSeconds(1));
                    Title = string.Format("{0} until launch - LaunchMeNot", Galrador.Utils.PrettyTimeSpan(countdownTimer.TimeRemaining));
                }
            }
        }

        /// <summary>
        /// Sets whether Launch can be executed
        /// </summary>
        /// <param name="sender">Object triggering event</param>
        /// <param name="e">Event arguments</param>
        private void CanLaunch(object sender, CanExecuteRoutedEventArgs e)
        {
            // Launching by command is only offered while countdown time remains. Once the
            // countdown ends, or Launch has zeroed it, the launch has already started.
            e.CanExecute = IsLoaded && countdownTimer.TimeRemaining.TotalSeconds > 0;
        }

        /// <summary>
        /// Starts process of launching enabled entries
        /// </summary>
        /// <param name="sender">Object triggering event</param>
        /// <param name="e">Event arguments</param>
        private void Launch(object sender, ExecutedRoutedEventArgs e)
        {
            Launch();
        }

        /// <summary>
        /// Starts process of launching enabled entries
        /// </summary>
        private void Launch()
        {
            // Stops the countdown and sets it to zero. This makes CanLaunch false and prevents a
            // second launch from a later tick or a repeated command.
            _timer.Stop();
            countdownTimer.TimeRemaining = TimeSpan.Zero;
            SetStatus("Launching applications...");
            txtCountdown.Visibility = Visibility.Hidden;

            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;

            // The closure captures this collection so the launch works on the entries loaded in
            // Window_Loaded.
            var entriesToLaunch = _entries;
            // how many milliseconds to wait between checking the status of a process during a delay
            int recheckDelay = 100;

            _worker.ProgressChanged += (s, pce) => { prgStatus.Value = pce.ProgressPercentage; };
            _worker.DoWork += (s, dwe) =>
            {
                // Waits each entry's delay, starts it, reports progress, stops when cancelled and
                // writes the auto-launch log.
                LaunchMeNotBLL.AutoLaunch(entriesToLaunch, recheckDelay, _worker);

                // After a cancel, failed entries are not reported. Completion still shows "Done"
                // and closes the window.
                if (_worker.CancellationPending)
                    return;

                // Gathers one line per failed entry. Two failures give "Error launching A:
                // x\nError launching B: y" joined into one exception message. The Any check keeps
                // Aggregate from running on an empty list, where it would throw.
                List<string> errors = entriesToLaunch.Where(entry => entry.ErrorMessage != null)
                    .Select(entry => String.Format("Error launching {0}: {1}", entry.Name, entry.ErrorMessage))
                    .ToList();

                if (errors.Any())
                    throw new Exception(errors.Aggregate((items, item) => items + "\n" + item));
            };
            // Runs whether the launch succeeded, failed or was cancelled. Any error reaches the
            // user as a single alert before the window closes after five seconds.
            _worker.RunWorkerCompleted += (s, rwe) =>
                                          {
                                              SetStatus("Done");

                                              if (rwe.Error != null)
                                                  DialogBox.ShowAlert(this, rwe.Error.Message, "Error");
                                              
                                              CloseWindow(5);
                                          };
            
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sets whether Abort can be executed
        /// </summary>
        /// <param name="sender">Object triggering event</param>
        /// <param name="e">Event arguments</param>
        private void CanAbort(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsLoaded && _canAbort && !IsAborted && _entriesRemaining > 0;
        }

        /// <summary>
        /// Abort process of launching entries
        /// </summary>
        /// <param name="sender">Object triggering event</param>
        /// <param name="e">Event arguments</param>
        private void Abort(object sender, ExecutedRoutedEventArgs e)
        {
            if (!_canAbort)
                return;

            // Setting this makes the next timer tick stop the countdown and show "Aborted".
            IsAborted = true;
            txtCountdown.Visibility = Visibility.Hidden;
            Title = "LaunchMeNot";

            // Only a running worker that accepts cancellation is cancelled. The entry-loading and
            // delayed-close workers report no progress, so the ReportProgress call is skipped for
            // them; calling it there would throw.
            if (_worker != null && _worker.IsBusy && _worker.WorkerSupportsCancellation)
            {
                _worker.CancelAsync();

                if (_worker.WorkerReportsProgress)
                    _worker.ReportProgress(100, null);
            }
        }

        /// <summary>
        /// Destroys this window
        /// </summary>
        /// <param name="delay">Number of seconds to wait before closing window</param>
        private void CloseWindow(int delay)
        {
            // Allows the abort command and the final Close. Otherwise OnClosing would cancel the
            // close when cancelling is disallowed in configuration.
            _canAbort = true;
            LaunchMeNotCommands.Abort.Execute(null, this);

            Title = "LaunchMeNot";

            // Waits for the current worker, such as the launch job, before _worker is replaced by
            // the close timer.
            LaunchMeNot.Core.Utils.WaitForWorker(_worker);

            _worker = new BackgroundWorker();
            _worker.WorkerSupportsCancellation = true;
            // The delay is in seconds, so 5 sleeps 5000 ms on a worker thread and the window stays
            // responsive. Close runs in the completion handler, back on the UI thread.
            _worker.DoWork += (s, dwe) => Thread.Sleep(delay * 1000);
            _worker.RunWorkerCompleted += (s, rwe) => Close();

            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sets text in status block
        /// </summary>
        /// <param name="message">Message to be displayed</param>
        private void SetStatus(string message)
        {
            lblStatus.Text = message;
        }
        #endregion

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key press tries to abort. The Abort command runs only while CanAbort allows it,
            // and Abort returns early when _canAbort is false.
            LaunchMeNotCommands.Abort.Execute(null, this);
        }
    }
}
