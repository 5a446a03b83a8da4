/*
 * Pairs a message text with a type and a Multipart flag; the two-argument constructor leaves
 * Multipart false.
 */
namespace LaunchMeNot.Core
{
    public class StatusMessage
    {
        public enum StatusMessageType
        {
            Error,
            Success,
            Status,
            Other,
            Style1,
            Style2
        }

        public string Message { get; set; }
        public StatusMessageType MessageType { get; set; }
        public bool Multipart { get; set; }

        public StatusMessage(string message, StatusMessageType type)
        {
            Message = message;
            MessageType = type;
            Multipart = false;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, then replaces its false Multipart default.
        /// </summary>
        public StatusMessage(string message, StatusMessageType type, bool multipart)
            : this(message, type)
        {
            Multipart = multipart;
        }
    }
}
