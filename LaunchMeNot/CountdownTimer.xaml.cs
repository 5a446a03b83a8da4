using System;
using System.Windows;
using System.Windows.Controls;

namespace LaunchMeNot
{
    /// <summary>
    /// Shows the time remaining before the auto-launch, formatted with
    /// WPFConfigurationManager.CountdownFormat, and offers the Launch and Abort commands.
    /// </summary>
    public partial class CountdownTimer : UserControl
    {
        public static readonly DependencyProperty TimeRemainingProperty =
            DependencyProperty.Register("TimeRemaining", typeof(TimeSpan), typeof(CountdownTimer),
                new PropertyMetadata(TimeSpan.Zero, (d, e) => ((CountdownTimer)d).ShowTimeRemaining()));

        public CountdownTimer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the time left before launching
        /// </summary>
        public TimeSpan TimeRemaining
        {
            get { return (TimeSpan)GetValue(TimeRemainingProperty); }
            set { SetValue(TimeRemainingProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the countdown is running
        /// </summary>
        public bool IsArmed { get; set; }

        /// <summary>
        /// Gets whether no time remains
        /// </summary>
        public bool IsDone
        {
            get { return TimeRemaining <= TimeSpan.Zero; }
        }

        private void ShowTimeRemaining()
        {
            txtTimeRemaining.Text = TimeRemaining.TotalSeconds.ToString(WPFConfigurationManager.CountdownFormat);
        }
    }
}
