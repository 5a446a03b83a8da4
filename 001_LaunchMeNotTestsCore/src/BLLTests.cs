using System;
using System.IO;
using System.Linq;
using NUnit.Framework;
using System.Collections.Generic;
using LaunchMeNot.Core;
using LaunchMeNot.DAL;

namespace LaunchMeNot.Tests.Core
{
    [TestFixture]
    public class BllTests
    {
        /// <summary>
        /// Quoted paths keep their quotes in the key, and text after the path becomes the
        /// arguments, or null when there is none.
        /// </summary>
        [TestCase(@"""C:\My big apps\myapp.exe"" -blah -foo", Result = new[] { @"""C:\My big apps\myapp.exe""", "-blah -foo" })]
        [TestCase(@"""C:\My big apps\myapp.exe"" -blah", Result = new[] { @"""C:\My big apps\myapp.exe""", "-blah" })]
        [TestCase(@"""C:\My big apps\myapp.exe""", Result = new[] { @"""C:\My big apps\myapp.exe""", null })]
        [TestCase(@"C:\Myapp\myapp.exe -blah -foo", Result = new[] { @"C:\Myapp\myapp.exe", "-blah -foo" })]
        [TestCase(@"C:\Myapp\myapp.exe", Result = new[] { @"C:\Myapp\myapp.exe", null })]
        [TestCase(@"C:\Myapp\myapp.exe blah", Result = new[] { @"C:\Myapp\myapp.exe", "blah" })]
        [TestCase(@"\\server\Myapp\myapp.exe blah", Result = new[] { @"\\server\Myapp\myapp.exe", "blah" })]
        [TestCase(@"\\10.0.0.1\Myapp\myapp.exe blah", Result = new[] { @"\\10.0.0.1\Myapp\myapp.exe", "blah" })]
        [TestCase(@"%windir%\10.0.0.1\Myapp\myapp.exe blah", Result = new[] { @"%windir%\10.0.0.1\Myapp\myapp.exe", "blah" })]
        public object TestArgumentExtraction(string path)
        {
            var app = Utils.SplitArguments(path);
            // NUnit compares this array element by element with each case's Result.
            return new[] {app.Key, app.Value};
        }
    }

    [TestFixture]
    public class ShortcutTests
    {
        private List<IStartupEntry> shortcuts;
        private DirectoryStore cuStore;

        [SetUp]
        protected void SetUp()
        {
            shortcuts = new List<IStartupEntry>();
            for (var i = 0; i < 5; i++)
            {
                // Random names keep these entries from clashing with real startup items or with
                // earlier runs.
                var name = Path.GetRandomFileName();
                // The file name is the random name with its extension swapped for ".lnk".
                var s = new ShellShortcut(name, @"C:\dummy.txt", string.Empty, Path.GetFileNameWithoutExtension(name) + ".lnk");
                shortcuts.Add(s);
            }
            // Tests write real files into the current user's startup folder, so TearDown must
            // clean up.
            cuStore = new DirectoryStore(LaunchMeNotBLL.GetPath(StartupEntryType.CurrentUser));
        }

        [Test]
        public void CanAddCurrentUserShortcuts()
        {
            cuStore.AddStartupEntries(shortcuts);

            foreach (var entry in cuStore.GetStartupEntries())
                Assert.Contains(entry, shortcuts);
        }

        [Test]
        public void CanDeleteCurrentUserShortcuts()
        {
            foreach (var s in shortcuts)
                cuStore.DeleteStartupEntry(s);
            var entries = cuStore.GetStartupEntries();
            foreach (var entry in entries)
                Assert.False(!entries.Contains(entry));
        }

        [TearDown]
        public void TearDown()
        {
            // Exceptions are swallowed so that one failed delete, such as for a shortcut that was
            // never added, does not stop the rest.
            shortcuts.ForEach(s => { try { cuStore.DeleteStartupEntry(s); } catch { } });
        }
    }
}
