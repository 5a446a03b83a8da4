using System;
using LaunchMeNot.Core;

namespace LaunchMeNot.Tests.Core
{
    /// <summary>
    /// LaunchMeNot finds its own auto-launch entries by the running program's path
    /// (Assembly.GetEntryAssembly), which the test host's AppDomain has none of. A test starts this
    /// assembly as a program in an AppDomain of its own, where it toggles the auto-launch for the
    /// type named in args[0] as LaunchMeNot.exe does, and hands back what IsLaunchMeNotInstalled
    /// reported after installing and after removing it again.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var reports = new StartupEntryType[2];
            try
            {
                LaunchMeNotBLL.ToggleAutoLaunch((StartupEntryType)Enum.Parse(typeof(StartupEntryType), args[0]));
                reports[0] = LaunchMeNotBLL.IsLaunchMeNotInstalled();
            }
            finally
            {
                LaunchMeNotBLL.ToggleAutoLaunch(StartupEntryType.None);
            }
            reports[1] = LaunchMeNotBLL.IsLaunchMeNotInstalled();
            AppDomain.CurrentDomain.SetData("reports", reports);
        }

        public static StartupEntryType[] ToggleAutoLaunch(StartupEntryType type)
        {
            var domain = AppDomain.CreateDomain("LaunchMeNot", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(typeof(Program).Assembly.Location, new[] { type.ToString() });
                return (StartupEntryType[])domain.GetData("reports");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
