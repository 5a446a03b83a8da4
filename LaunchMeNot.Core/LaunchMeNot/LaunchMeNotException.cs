/*
 * Exception carrying an integer Code next to the usual message and inner exception; constructors
 * given no code set it to -1.
 */
using System;

namespace LaunchMeNot
{
    public class LaunchMeNotException: Exception
    {
        public int Code { get; set; }

        public LaunchMeNotException()
        {
            Code = -1;
        }

        public LaunchMeNotException(string message)
            : base(message)
        {
            Code = -1;
        }

        /// <summary>
        /// Code is not assigned here, so it keeps the int default of 0 rather than -1.
        /// </summary>
        public LaunchMeNotException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public LaunchMeNotException(int code)
        {
            Code = code;
        }

        public LaunchMeNotException(int code, string message)
            : base(message)
        {
            Code = code;
        }

        public LaunchMeNotException(int code, string message, Exception innerException)
            : base(message, innerException)
        {
            Code = code;
        }
    }
}
