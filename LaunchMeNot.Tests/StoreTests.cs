/*
 * Tests each DAL store on its own: the XML store through a temporary file, RegistryStore once for
 * each Run key, and DirectoryStore over a temporary folder. TestConfiguration is the
 * IDALConfiguration handed to DALConfigurationManager.Configure, which makes
 * DALConfigurationManager.LaunchMeNotStore read and write that file. Each fixture adds, edits,
 * deletes and reads back entries. It then checks that a taken id or name fails with code 650 and
 * leaves the store's contents as they were.
 */
using System;
using System.IO;
using System.Linq;
using NUnit.Framework;
using LaunchMeNot.Core;
using LaunchMeNot.DAL;

namespace LaunchMeNot.Tests.Core
{
    /// <summary>
    /// Points LaunchMeNot's own list at a fresh file, as the program's configuration does.
    /// </summary>
    public class TestConfiguration : IDALConfiguration
    {
        /// <summary>
        /// Path of the XML file that the store reads and writes.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Configures the DAL globally, so every later store access, the BLL's included, uses this
        /// file until the next call. The file itself is not created here.
        /// </summary>
        public static string ConfigureTemporaryStore()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            DALConfigurationManager.Configure(new TestConfiguration { FilePath = path });
            return path;
        }
    }

    [TestFixture]
    public class XMLStoreTests
    {
        private string path;

        [SetUp]
        public void SetUp()
        {
            path = TestConfiguration.ConfigureTemporaryStore();
        }

        [TearDown]
        public void TearDown()
        {
            File.Delete(path);
        }

        [Test]
        public void AddEditDeleteAndReadBack()
        {
            var store = DALConfigurationManager.LaunchMeNotStore;
            // Reading an empty store returns nothing and creates the file.
            Assert.IsEmpty(store.GetStartupEntries());
            Assert.IsTrue(File.Exists(path));

            // Launch orders run 0, 1 and 2; the arguments contain XML special characters to test
            // escaping on the way out and back in.
            var entries = Enumerable.Range(0, 3)
                .Select(i => new LaunchMeNotEntry("App" + i, "/bin/app" + i, "-x <&>") { LaunchOrder = i, Description = "d" + i })
                .ToList();
            store.AddStartupEntries(entries);

            // The edit renames the entry but keeps its ID, which the later assertion on read[1]
            // checks.
            var edited = (LaunchMeNotEntry)entries[2].Clone();
            edited.Name = "Renamed";
            edited.LaunchDelay = 7;
            store.EditStartupEntry(edited);

            // The test expects all[1] to be App1, which means entries come back in the order they
            // were added.
            var all = store.GetStartupEntries();
            ((LaunchMeNotEntry)all[1]).LaunchDelay = 2;
            store.EditStartupEntries(all);

            store.DeleteStartupEntry(entries[0]);

            var read = store.GetStartupEntries().Cast<LaunchMeNotEntry>().OrderBy(e => e.LaunchOrder).ToList();
            CollectionAssert.AreEqual(new[] { "App1", "Renamed" }, read.Select(e => e.Name));
            // Deleting App0 renumbers the launch orders: App1 goes from 1 to 0 and Renamed from 2
            // to 1.
            CollectionAssert.AreEqual(new[] { 0, 1 }, read.Select(e => e.LaunchOrder));
            Assert.AreEqual(entries[2].ID, read[1].ID);
            Assert.AreEqual(7, read[1].LaunchDelay);
            Assert.AreEqual(2, read[0].LaunchDelay);
            // "-x <&>" must come back unchanged from the XML.
            Assert.AreEqual("-x <&>", read[0].Arguments);
            Assert.AreEqual("/bin/app1", read[0].Path);
            Assert.AreEqual("d1", read[0].Description);

            // The file name contains a space, so a constructor that takes only a path must keep
            // the whole path as Path and not split off arguments.
            var spaced = Path.Combine(Path.GetTempPath(), "My " + Path.GetRandomFileName());
            File.WriteAllText(spaced, "");
            var fromFile = new LaunchMeNotEntry(spaced);
            var shortcut = new ShellShortcut(spaced);
            // The file is deleted before the assertions, so the values must already have been read
            // at construction.
            File.Delete(spaced);
            Assert.AreEqual(spaced, fromFile.Path);
            Assert.AreEqual("", fromFile.Arguments);
            Assert.AreEqual(spaced, shortcut.Path);
        }

        [Test]
        public void AnEntryThatDoesNotParseIsSkipped()
        {
            var store = DALConfigurationManager.LaunchMeNotStore;
            store.AddStartupEntry(new LaunchMeNotEntry("Good", "/bin/good", ""));
            // Inserts, as the first entry, one whose launchorder is not a number.
            var xml = File.ReadAllText(path).Replace("<entries>", "<entries><entry id=\"broken\" launchorder=\"x\" />");
            File.WriteAllText(path, xml);

            // The broken entry is skipped and the rest are still read.
            CollectionAssert.AreEqual(new[] { "Good" }, store.GetStartupEntries().Select(e => e.Name));
        }

        [Test]
        public void AnIdThatExistsOrAnEntryThatDoesNotSaveIsRefused()
        {
            var store = DALConfigurationManager.LaunchMeNotStore;
            var entry = new LaunchMeNotEntry("A", "/bin/a", "");
            store.AddStartupEntry(entry);

            // A clone carries the same ID, so adding it again is refused.
            var ex = Assert.Throws<LaunchMeNotException>(() => store.AddStartupEntry(entry.Clone()));
            Assert.AreEqual(650, ex.Code);

            // Null arguments make saving fail with a MultipleException, and nothing is written.
            Assert.Throws<Lime49.Exceptions.MultipleException>(() => store.AddStartupEntry(new LaunchMeNotEntry("B", "/bin/b", null)));
            CollectionAssert.AreEqual(new[] { "A" }, store.GetStartupEntries().Select(e => e.Name));
        }
    }

    /// <summary>
    /// The fixture runs twice, once for each Run key.
    /// </summary>
    [TestFixture(StartupEntryType.CurrentUserRun)]
    [TestFixture(StartupEntryType.LocalMachineRun)]
    public class RegistryStoreTests
    {
        private readonly StartupEntryType type;
        private RegistryStore store;
        private string name;

        public RegistryStoreTests(StartupEntryType type)
        {
            this.type = type;
        }

        [SetUp]
        public void SetUp()
        {
            store = new RegistryStore(type);
            name = "Test " + Path.GetRandomFileName();
        }

        [TearDown]
        public void TearDown()
        {
            store.BaseKey.DeleteValue(name, false);
            store.BaseKey.DeleteValue(name + " renamed", false);
        }

        [Test]
        public void AddRenameDeleteAndReadBack()
        {
            store.AddStartupEntry(new RegistryShortcut(name, "/opt/my app/run.exe", "-a -b"));
            // The stored value is the path in quotes, then a space, then the arguments.
            Assert.AreEqual("\"/opt/my app/run.exe\" -a -b", store.BaseKey.GetValue(name));

            var read = store.GetStartupEntries().Cast<RegistryShortcut>().Single(e => e.Name == name);
            Assert.AreEqual("/opt/my app/run.exe", read.Path);
            Assert.AreEqual("-a -b", read.Arguments);
            Assert.AreEqual(type, read.EntryType);
            // Built from a raw value, the name is the file name without its extension: "run".
            Assert.AreEqual("run", new RegistryShortcut("\"/opt/my app/run.exe\" -c /etc/x.conf").Name);

            // Renaming moves the value to the new name and removes the old one.
            read.Name = name + " renamed";
            store.EditStartupEntry(read);
            Assert.IsNull(store.BaseKey.GetValue(name));
            Assert.AreEqual("\"/opt/my app/run.exe\" -a -b", store.BaseKey.GetValue(name + " renamed"));

            store.DeleteStartupEntry(read);
            Assert.IsFalse(store.GetStartupEntries().Any(e => e.Name.StartsWith(name)));
        }

        [Test]
        public void ANameThatExistsIsRefused()
        {
            store.AddStartupEntry(new RegistryShortcut(name, "/bin/a", ""));
            store.AddStartupEntry(new RegistryShortcut(name + " renamed", "/bin/b", ""));

            // The error message contains the taken name.
            var ex = Assert.Throws<LaunchMeNotException>(() => store.AddStartupEntry(new RegistryShortcut(name, "/bin/c", "")));
            Assert.AreEqual(650, ex.Code);
            StringAssert.Contains(name, ex.Message);

            // The entry keeps the original name and only its Name property is changed, so the edit
            // is a rename onto a taken name.
            var rename = new RegistryShortcut(name, "/bin/a", "") { Name = name + " renamed" };
            Assert.AreEqual(650, Assert.Throws<LaunchMeNotException>(() => store.EditStartupEntry(rename)).Code);
            // The original value is unchanged; with empty arguments it holds only the quoted path,
            // with no trailing space.
            Assert.AreEqual("\"/bin/a\"", store.BaseKey.GetValue(name));
        }
    }

    [TestFixture]
    public class DirectoryStoreTests
    {
        private string folder;
        private DirectoryStore store;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            store = new DirectoryStore(folder);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(folder, true);
        }

        [Test]
        public void AddRenameDeleteAndReadBack()
        {
            store.AddStartupEntry(new ShellShortcut("Tool", "/usr/bin/tool", "--fast") { Description = "A tool" });

            var read = (ShellShortcut)store.GetStartupEntries().Single();
            Assert.AreEqual("Tool", read.Name);
            Assert.AreEqual("/usr/bin/tool", read.Path);
            Assert.AreEqual("--fast", read.Arguments);
            Assert.AreEqual("A tool", read.Description);

            read.Name = "Tool renamed";
            store.EditStartupEntry(read);
            CollectionAssert.AreEqual(new[] { "Tool renamed" }, store.GetStartupEntries().Select(e => e.Name));

            store.DeleteStartupEntry(read);
            Assert.IsEmpty(store.GetStartupEntries());
        }

        [Test]
        public void ANameThatExistsIsRefused()
        {
            store.AddStartupEntry(new ShellShortcut("Tool", "/usr/bin/tool", ""));
            store.AddStartupEntry(new ShellShortcut("Other", "/usr/bin/other", ""));

            var ex = Assert.Throws<LaunchMeNotException>(() => store.AddStartupEntry(new ShellShortcut("Tool", "/bin/x", "")));
            Assert.AreEqual(650, ex.Code);

            var rename = new ShellShortcut("Tool", "/usr/bin/tool", "") { Name = "Other" };
            Assert.AreEqual(650, Assert.Throws<LaunchMeNotException>(() => store.EditStartupEntry(rename)).Code);
            // After the refused rename both entries are still there.
            Assert.AreEqual(2, store.GetStartupEntries().Count);
        }
    }
}
