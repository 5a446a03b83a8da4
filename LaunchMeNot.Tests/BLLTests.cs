/*
 * NUnit tests cover two things: splitting a command line into a path and its arguments, and adding
 * and deleting startup entries through a directory-backed store. For the store tests, SetUp builds
 * five fresh entries and an empty temporary folder before each test, and TearDown removes that
 * folder afterwards.
 */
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
        /// Quotes are stripped from the path, text after the path becomes the arguments (an
        /// unquoted path's keep their leading space), and no arguments gives an empty string.
        /// </summary>
        [TestCase(@"""C:\My big apps\myapp.exe"" -blah -foo", ExpectedResult = new[] { @"C:\My big apps\myapp.exe", "-blah -foo" })]
        [TestCase(@"""C:\My big apps\myapp.exe"" -blah", ExpectedResult = new[] { @"C:\My big apps\myapp.exe", "-blah" })]
        [TestCase(@"""C:\My big apps\myapp.exe""", ExpectedResult = new[] { @"C:\My big apps\myapp.exe", "" })]
        [TestCase(@"C:\Myapp\myapp.exe -blah -foo", ExpectedResult = new[] { @"C:\Myapp\myapp.exe", " -blah -foo" })]
        [TestCase(@"C:\Myapp\myapp.exe", ExpectedResult = new[] { @"C:\Myapp\myapp.exe", "" })]
        [TestCase(@"C:\Myapp\myapp.exe blah", ExpectedResult = new[] { @"C:\Myapp\myapp.exe", " blah" })]
        [TestCase(@"\\server\Myapp\myapp.exe blah", ExpectedResult = new[] { @"\\server\Myapp\myapp.exe", " blah" })]
        [TestCase(@"\\10.0.0.1\Myapp\myapp.exe blah", ExpectedResult = new[] { @"\\10.0.0.1\Myapp\myapp.exe", " blah" })]
        [TestCase(@"%windir%\10.0.0.1\Myapp\myapp.exe blah", ExpectedResult = new[] { @"%windir%\10.0.0.1\Myapp\myapp.exe", " blah" })]
        public object TestArgumentExtraction(string path)
        {
            var app = Utils.SplitArguments(path);
            // The pair is returned as a two-element array so it can be compared against each
            // case's ExpectedResult array.
            return new[] {app.Key, app.Value};
        }
    }

    [TestFixture]
    public class ShortcutTests
    {
        /// <summary>
        /// These fields are rebuilt by SetUp before every test, so no test sees entries or files
        /// left by another.
        /// </summary>
        private List<IStartupEntry> shortcuts;
        private DirectoryStore cuStore;
        private string folder;

        [SetUp]
        protected void SetUp()
        {
            shortcuts = new List<IStartupEntry>();
            for (var i = 0; i < 5; i++)
            {
                // Random names keep these entries from clashing with each other.
                var name = Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
                // All five entries share the same target and empty arguments, so only their names
                // tell them apart, and the assertions compare names only.
                var s = new ShellShortcut(name, @"C:\dummy.txt", string.Empty);
                shortcuts.Add(s);
            }
            // A fresh folder of the test's own stands in for the startup folder.
            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            cuStore = new DirectoryStore(folder);
        }

        [Test]
        public void CanAddCurrentUserShortcuts()
        {
            cuStore.AddStartupEntries(shortcuts);

            // AreEquivalent ignores order, so the store may list its entries in any order.
            CollectionAssert.AreEquivalent(shortcuts.Select(s => s.Name), cuStore.GetStartupEntries().Select(e => e.Name));
        }

        [Test]
        public void CanDeleteCurrentUserShortcuts()
        {
            cuStore.AddStartupEntries(shortcuts);
            // Entries are deleted one at a time through the same instances that were added, and
            // reading back afterwards must find none left.
            foreach (var s in shortcuts)
                cuStore.DeleteStartupEntry(s);
            var entries = cuStore.GetStartupEntries();
            Assert.IsEmpty(entries);
        }

        [TearDown]
        public void TearDown()
        {
            // The recursive delete clears out whatever the test left in the folder along with the
            // folder itself.
            Directory.Delete(folder, true);
        }
    }
}
