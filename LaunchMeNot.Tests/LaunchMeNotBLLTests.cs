/*
 * Tests LaunchMeNotBLL against the real stores. Each LaunchMeNotBLLTests test points LaunchMeNot's
 * own list at a fresh XML file and gives its entries a random name prefix. Teardown deletes that
 * file and any values under the prefix in both Run keys. Mine narrows the BLL's merged read to
 * this test's entries, so other entries in the same Run keys don't affect the assertions.
 * AutoLaunchTests runs AutoLaunch over pending entries that touch files in a temporary folder,
 * then checks the progress reports, launch states, errors and the log written beside the
 * application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NUnit.Framework;
using LaunchMeNot.Core;
using LaunchMeNot.DAL;

namespace LaunchMeNot.Tests.Core
{
    [TestFixture]
    public class LaunchMeNotBLLTests
    {
        /// <summary>
        /// The temporary XML file that SetUp makes the DAL use; TearDown deletes it.
        /// </summary>
        private string xmlPath;
        /// <summary>
        /// A random prefix that keeps this run's registry values apart from any others;
        /// ConvertEntry can also produce the name plus " 2".
        /// </summary>
        private string name;

        [SetUp]
        public void SetUp()
        {
            // This must happen before any BLL call, so that LaunchMeNot entries land in the
            // temporary file and not the configured one.
            xmlPath = TestConfiguration.ConfigureTemporaryStore();
            name = "Test " + Path.GetRandomFileName();
        }

        [TearDown]
        public void TearDown()
        {
            File.Delete(xmlPath);
            foreach (var type in new[] { StartupEntryType.CurrentUserRun, StartupEntryType.LocalMachineRun })
            {
                var key = new RegistryStore(type).BaseKey;
                // With false, DeleteValue doesn't throw on a missing value, so teardown works
                // whichever entries a test left behind.
                key.DeleteValue(name, false);
                key.DeleteValue(name + " 2", false);
            }
        }

        private IEnumerable<IStartupEntry> Mine(StartupEntryType types)
        {
            // StartsWith rather than equality, so the " 2" variant that ConvertEntry picks is also
            // found.
            return LaunchMeNotBLL.GetEntries(types).Where(e => e.Name.StartsWith(name));
        }

        [Test]
        public void EntriesGoToTheStoreTheirTypeNames()
        {
            // One entry for each store; the BLL must route each one by its EntryType.
            var entries = new IStartupEntry[]
            {
                new RegistryShortcut(name, "/bin/cu", "") { EntryType = StartupEntryType.CurrentUserRun },
                new RegistryShortcut(name, "/bin/lm", "") { EntryType = StartupEntryType.LocalMachineRun },
                new LaunchMeNotEntry(name, "/bin/lmn", "")
            };
            LaunchMeNotBLL.AddStartupEntries(entries);

            var types = StartupEntryType.CurrentUserRun | StartupEntryType.LocalMachineRun | StartupEntryType.LaunchMeNot;
            // The types are flags, so one call reads all three stores at once.
            var read = Mine(types).ToList();
            CollectionAssert.AreEquivalent(new[] { "/bin/cu", "/bin/lm", "/bin/lmn" }, read.Select(e => e.Path));
            foreach (var entry in read)
                Assert.AreEqual(entries.Single(e => e.Path == entry.Path).EntryType, entry.EntryType);
            // Asking for a single flag returns only that store's entries.
            CollectionAssert.AreEqual(new[] { "/bin/lm" }, Mine(StartupEntryType.LocalMachineRun).Select(e => e.Path));

            var edited = read.Single(e => e.EntryType == StartupEntryType.LaunchMeNot).Clone();
            edited.Path = "/bin/edited";
            LaunchMeNotBLL.EditStartupEntry(edited);
            // Only the edited path remains, so the edit replaced the entry rather than adding a
            // second one.
            CollectionAssert.AreEqual(new[] { "/bin/edited" }, Mine(StartupEntryType.LaunchMeNot).Select(e => e.Path));

            // One call deletes entries from two different stores; only the LocalMachineRun entry
            // should survive.
            LaunchMeNotBLL.DeleteStartupEntries(read.Where(e => e.EntryType != StartupEntryType.LocalMachineRun));
            CollectionAssert.AreEqual(new[] { "/bin/lm" }, Mine(types).Select(e => e.Path));
        }

        [Test]
        public void ConvertEntryMovesItAndFindsAFreeName()
        {
            // "First" doesn't match the prefix, so Mine never sees it, but its LaunchOrder of 4
            // decides where the converted entry is placed.
            LaunchMeNotBLL.AddStartupEntries(new IStartupEntry[]
            {
                new LaunchMeNotEntry("First", "/bin/first", "") { LaunchOrder = 4 },
                new RegistryShortcut(name, "/bin/run", "-q") { EntryType = StartupEntryType.CurrentUserRun }
            });

            var registryEntry = Mine(StartupEntryType.CurrentUserRun).Single();
            LaunchMeNotBLL.ConvertEntry(registryEntry, StartupEntryType.LaunchMeNot);

            Assert.IsEmpty(Mine(StartupEntryType.CurrentUserRun));
            var moved = (LaunchMeNotEntry)Mine(StartupEntryType.LaunchMeNot).Single();
            // The converted entry goes after First: 4 + 1 = 5.
            Assert.AreEqual(5, moved.LaunchOrder);
            Assert.AreEqual("-q", moved.Arguments);

            // This takes the original name again in CurrentUserRun, so converting back has to
            // choose another name.
            LaunchMeNotBLL.AddStartupEntries(new[] { new RegistryShortcut(name, "/bin/other", "") { EntryType = StartupEntryType.CurrentUserRun } });
            LaunchMeNotBLL.ConvertEntry(moved, StartupEntryType.CurrentUserRun);

            Assert.IsEmpty(Mine(StartupEntryType.LaunchMeNot));
            // The returning entry cannot reuse the taken name and gets the name plus " 2".
            CollectionAssert.AreEquivalent(new[] { name, name + " 2" }, Mine(StartupEntryType.CurrentUserRun).Select(e => e.Name));
        }

        [Test]
        public void ToggleAutoLaunchInstallsAndRemoves()
        {
            // The install and the removal run in a separate AppDomain. IsLaunchMeNotInstalled
            // should report CurrentUserRun after installing and None after removing.
            CollectionAssert.AreEqual(new[] { StartupEntryType.CurrentUserRun, StartupEntryType.None },
                Program.ToggleAutoLaunch(StartupEntryType.CurrentUserRun));
        }
    }

    [TestFixture]
    public class AutoLaunchTests
    {
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // Logging settings are static, so TearDown turns logging off again.
            CoreConfigurationManager.AutoLaunchLog = true;
            // LogPath assumes that %APPDIR% resolves to Lime49.Utils.GetApplicationPath().
            CoreConfigurationManager.AutoLaunchLogPath = "%APPDIR%/" + Path.GetFileName(folder) + ".log";
        }

        [TearDown]
        public void TearDown()
        {
            CoreConfigurationManager.AutoLaunchLog = false;
            File.Delete(LogPath);
            Directory.Delete(folder, true);
        }

        private string LogPath
        {
            get { return Path.Combine(Lime49.Utils.GetApplicationPath(), Path.GetFileName(folder) + ".log"); }
        }

        private PendingLaunchMeNotEntry Touch(string file, double delay)
        {
            // The entry is named after the file and runs /bin/touch on that file in the folder, so
            // launching it creates the file.
            return new PendingLaunchMeNotEntry(new LaunchMeNotEntry(file, "/bin/touch", Path.Combine(folder, file)) { LaunchDelay = delay });
        }

        private static void WaitForFile(string path)
        {
            // Polls every 20 ms for up to 10 s, because the started process may create its file
            // after AutoLaunch returns; on timeout it returns quietly and the next assertion
            // fails.
            var watch = Stopwatch.StartNew();
            while (!File.Exists(path) && watch.Elapsed < TimeSpan.FromSeconds(10))
                System.Threading.Thread.Sleep(20);
        }

        [Test]
        public void LaunchesInOrderWaitingTheLoggedDelay()
        {
            var entries = new[]
            {
                Touch("a", 0.4),
                Touch("b", 0),
                new PendingLaunchMeNotEntry(new LaunchMeNotEntry("missing", "/nonexistent/program", "") { LaunchDelay = 0 })
            };
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            var reports = new List<Tuple<int, object>>();
            worker.ProgressChanged += (s, e) => reports.Add(Tuple.Create(e.ProgressPercentage, e.UserState));

            var watch = Stopwatch.StartNew();
            // Runs synchronously on the test thread; the worker serves only as a channel for
            // progress and cancellation.
            LaunchMeNotBLL.AutoLaunch(entries, 50, worker);

            // The elapsed time must include at least entry a's 0.4 s delay.
            Assert.GreaterOrEqual(watch.Elapsed.TotalSeconds, 0.4);
            // One report per entry, whether it succeeded or not, with the percentage done rounded:
            // 1/3 gives 33, 2/3 gives 67, 3/3 gives 100.
            CollectionAssert.AreEqual(new[] { 33, 67, 100 }, reports.Select(r => r.Item1));
            // Each report's user state is the entry itself, in launch order.
            CollectionAssert.AreEqual(entries, reports.Select(r => r.Item2));
            Assert.IsTrue(entries[0].IsLaunched && entries[1].IsLaunched);
            // IsLaunched is expected to survive Clone.
            Assert.IsTrue(((PendingLaunchMeNotEntry)entries[0].Clone()).IsLaunched);
            Assert.IsFalse(entries[2].IsLaunched);
            // A failed start is recorded on the entry instead of being thrown.
            Assert.IsNotNull(entries[2].ErrorMessage);
            WaitForFile(Path.Combine(folder, "b"));
            Assert.IsTrue(File.Exists(Path.Combine(folder, "a")) && File.Exists(Path.Combine(folder, "b")));

            var log = File.ReadAllText(LogPath);
            StringAssert.Contains("Waiting 0.4 seconds before starting a", log);
            StringAssert.Contains("Waiting 0 seconds before starting b", log);
            StringAssert.Contains("Error starting missing", log);
            StringAssert.Contains("Launch Completed", log);
        }

        [Test]
        public void StopsWhenCancelled()
        {
            // b waits 0.2 s, so the cancellation requested after a's report is seen before b
            // starts.
            var entries = new[] { Touch("a", 0), Touch("b", 0.2) };
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.ProgressChanged += (s, e) => worker.CancelAsync();

            LaunchMeNotBLL.AutoLaunch(entries, 50, worker);

            Assert.IsTrue(entries[0].IsLaunched);
            Assert.IsFalse(entries[1].IsLaunched);
            // A cancelled run is logged as aborted.
            StringAssert.Contains("Launch Aborted", File.ReadAllText(LogPath));
        }
    }
}
