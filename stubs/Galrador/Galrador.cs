// Stand-in for the maker's own WPF library Galrador, which can't be had: only the members
// LaunchMeNot calls. DialogBox shows WPF's MessageBox.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Galrador
{
    public static class Utils
    {
        /// <summary>A time span in words, such as "1 minute 5 seconds".</summary>
        public static string PrettyTimeSpan(TimeSpan span)
        {
            var parts = new[] { Tuple.Create(span.Days, "day"), Tuple.Create(span.Hours, "hour"), Tuple.Create(span.Minutes, "minute"), Tuple.Create(span.Seconds, "second") }
                .Where(part => part.Item1 != 0)
                .Select(part => string.Format("{0} {1}{2}", part.Item1, part.Item2, part.Item1 == 1 ? string.Empty : "s"))
                .ToList();
            return parts.Any() ? string.Join(" ", parts) : "0 seconds";
        }

        /// <summary>When the running program was linked, from the time stamp in its PE header.</summary>
        public static DateTime RetrieveLinkerTimestamp()
        {
            var header = new byte[2048];
            using (var file = File.OpenRead(Assembly.GetEntryAssembly().Location))
            {
                file.Read(header, 0, header.Length);
            }
            int peHeaderOffset = BitConverter.ToInt32(header, 0x3C);
            int secondsSince1970 = BitConverter.ToInt32(header, peHeaderOffset + 8);
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(secondsSince1970);
        }
    }
}

namespace Galrador.UI
{
    public enum DialogBoxType { Ok, YesNo }

    public enum DialogBoxIcon { Error, Warning }

    public enum DialogBoxButton { Ok, Yes, No }

    public static class DialogBox
    {
        public static DialogBoxButton Show(string message, string caption, DialogBoxType type, DialogBoxIcon icon, DialogBoxButton defaultButton)
        {
            return Show(null, message, caption, type, icon, defaultButton);
        }

        /// <summary>Shows the message and returns the button that was pressed.</summary>
        public static DialogBoxButton Show(Window owner, string message, string caption, DialogBoxType type, DialogBoxIcon icon, DialogBoxButton defaultButton)
        {
            var buttons = type == DialogBoxType.YesNo ? MessageBoxButton.YesNo : MessageBoxButton.OK;
            var image = icon == DialogBoxIcon.Error ? MessageBoxImage.Error : MessageBoxImage.Warning;
            var initial = (MessageBoxResult)Enum.Parse(typeof(MessageBoxResult), defaultButton.ToString(), true);
            var result = owner == null
                ? MessageBox.Show(message, caption, buttons, image, initial)
                : MessageBox.Show(owner, message, caption, buttons, image, initial);
            return (DialogBoxButton)Enum.Parse(typeof(DialogBoxButton), result.ToString(), true);
        }

        public static void ShowAlert(Window owner, string message, string caption)
        {
            Show(owner, message, caption, DialogBoxType.Ok, DialogBoxIcon.Error, DialogBoxButton.Ok);
        }
    }

    /// <summary>A text box that takes digits only.</summary>
    public class MaskedTextBox : TextBox
    {
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            e.Handled = !e.Text.All(char.IsDigit);
            base.OnPreviewTextInput(e);
        }
    }
}

namespace Galrador.WPF
{
    /// <summary>The list that CollectionOfTExtension creates for XAML content.</summary>
    public class CollectionBinder<T> : ObservableCollection<T>
    {
    }
}
