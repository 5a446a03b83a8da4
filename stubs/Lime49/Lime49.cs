// Stand-in for the maker's own Lime49 library, which can't be had: only the members
// LaunchMeNot calls, doing the real work through the framework.
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;

namespace Lime49
{
    public static class Utils
    {
        /// <summary>A fresh unique id on each call, without hyphens when asked.</summary>
        public static string GenID(bool withoutHyphens)
        {
            return Guid.NewGuid().ToString(withoutHyphens ? "N" : "D");
        }

        /// <summary>The folder of the running program.</summary>
        public static string GetApplicationPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>The version of the running program, or of the caller where a host started none.</summary>
        public static Version GetVersion()
        {
            return (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).GetName().Version;
        }
    }

    public static class HtmlUtils
    {
        public static string HtmlEncode(string text)
        {
            return WebUtility.HtmlEncode(text);
        }

        public static string HtmlDecode(string text)
        {
            return WebUtility.HtmlDecode(text);
        }
    }
}

namespace Lime49.Exceptions
{
    /// <summary>An exception that carries several others.</summary>
    public class MultipleException : Exception
    {
        public List<Exception> Exceptions { get; private set; }

        public MultipleException()
            : base("One or more errors occurred.")
        {
            Exceptions = new List<Exception>();
        }
    }
}
