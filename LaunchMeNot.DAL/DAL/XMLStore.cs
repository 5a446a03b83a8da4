/*
 * Keeps LaunchMeNotEntry records in one XML file under a launchmenot root that holds meta and
 * entries elements. Every add, edit and delete rereads the whole file through GetStartupEntries,
 * changes the list in memory and rewrites the file through SaveDatabase. No state is kept between
 * calls except the path. Reading a missing file first writes an empty database. Other
 * IStartupEntry kinds are rejected with ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using Lime49;
using Lime49.Exceptions;

using LaunchMeNot.Core;
using LaunchMeNot.Core.Loggers;

namespace LaunchMeNot.DAL
{
    public class XMLStore : IEntryStore
    {
        /// <summary>
        /// Used only to report entries that fail to parse when the file is read.
        /// </summary>
        private ILogProvider _logger;

        /// <summary>
        /// Read on every call, so changing it points the next operation at another file.
        /// </summary>
        public string FilePath { get; set; }

        public XMLStore(string xmlPath)
        {
            FilePath = xmlPath;
            _logger = new ConsoleLogger();
        }

        public void AddStartupEntry(IStartupEntry entry)
        {
            LaunchMeNotEntry realEntry = entry as LaunchMeNotEntry;

            if (realEntry == null)
                throw new ArgumentException("Only LaunchMeNotEntries can be managed by LaunchMeNot");

            List<LaunchMeNotEntry> entries = GetStartupEntries().Cast<LaunchMeNotEntry>().ToList();
            // A repeated ID is refused here, while EditStartupEntry would replace it; a new entry
            // goes to the end of the file.
            if (entries.FirstOrDefault(e => e.ID == realEntry.ID) != null)
                throw new LaunchMeNotException(650, "An entry with that ID already exists");

            entries.Add(realEntry);
            SaveDatabase(entries);
        }

        public void AddStartupEntries(IEnumerable<IStartupEntry> entries)
        {
            IEnumerable<LaunchMeNotEntry> newEntries;
            try
            {
                // ToList runs the cast here, so a non-LaunchMeNotEntry is turned into the
                // argument error below.
                newEntries = entries.Cast<LaunchMeNotEntry>().ToList();
            }
            catch
            {
                throw new ArgumentException("Only LaunchMeNotEntries can be managed by LaunchMeNot");
            }

            List<LaunchMeNotEntry> originalEntries = GetStartupEntries().Cast<LaunchMeNotEntry>().ToList();
            IEnumerable<string> existingIds = originalEntries.Select(ent => ent.ID);

            // Entries whose ID is already stored are skipped rather than replaced, and no error is
            // raised for them.
            originalEntries.AddRange(newEntries.Where(e => !existingIds.Contains(e.ID)));

            SaveDatabase(originalEntries);
        }

        public void EditStartupEntry(IStartupEntry entry)
        {
            LaunchMeNotEntry realEntry = entry as LaunchMeNotEntry;

            if (realEntry == null)
                throw new ArgumentException("Only LaunchMeNotEntries can be managed by LaunchMeNot");

            List<LaunchMeNotEntry> entries = GetStartupEntries().Cast<LaunchMeNotEntry>().ToList();

            // Removing and then adding makes this an upsert: an unknown ID is simply added, and an
            // edited entry moves to the end of the file.
            entries.RemoveAll(e => e.ID == realEntry.ID);
            entries.Add(realEntry);
            SaveDatabase(entries);
        }

        public void EditStartupEntries(IEnumerable<IStartupEntry> entries)
        {
            if (entries.Any(e => !(e is LaunchMeNotEntry)))
                throw new ArgumentException("Only LaunchMeNotEntries can be managed by LaunchMeNot");

            // Cast yields IEnumerable<LaunchMeNotEntry>, so this calls the typed overload below
            // rather than recursing.
            EditStartupEntries(entries.Cast<LaunchMeNotEntry>());
        }

        public void EditStartupEntries(IEnumerable<LaunchMeNotEntry> entries)
        {
            // Lazy, so the ID list is rebuilt from the given entries each time RemoveAll tests a
            // stored entry.
            IEnumerable<string> idsToDelete = entries.Select(e => e.ID);

            List<LaunchMeNotEntry> originalEntries = GetStartupEntries().Cast<LaunchMeNotEntry>().ToList();

            // remove entries that will be updated
            originalEntries.RemoveAll(e => idsToDelete.Contains(e.ID));

            // add the new entries
            originalEntries.AddRange(entries);

            SaveDatabase(originalEntries);
        }

        public void DeleteStartupEntry(IStartupEntry entry)
        {
            DeleteStartupEntries(new[] { entry });
        }

        public void DeleteStartupEntries(IEnumerable<IStartupEntry> entries)
        {
            if (entries.Any(e => !(e is LaunchMeNotEntry)))
                throw new ArgumentException("Only LaunchMeNotEntries can be managed by LaunchMeNot");

            // As in EditStartupEntries, Cast selects the typed overload, not this method.
            DeleteStartupEntries(entries.Cast<LaunchMeNotEntry>());
        }

        public void DeleteStartupEntries(IEnumerable<LaunchMeNotEntry> entries)
        {
            // Sorting by LaunchOrder before renumbering keeps the relative order of the survivors.
            // Example: with orders 0, 1, 2 and 3, deleting the entry at 1 leaves 0, 2 and 3, which
            // become 0, 1 and 2.
            List<LaunchMeNotEntry> originalEntries = GetStartupEntries().Cast<LaunchMeNotEntry>().OrderBy(e => e.LaunchOrder).ToList();
            IEnumerable<string> idsToDelete = entries.Select(e => e.ID);

            // remove the entries being deleted
            originalEntries.RemoveAll(e => idsToDelete.Contains(e.ID));

            // erase gaps
            for (int i = 0; i < originalEntries.Count; i++)
            {
                originalEntries[i].LaunchOrder = i;
            }

            SaveDatabase(originalEntries);
        }

        public IList<IStartupEntry> GetStartupEntries()
        {
            XDocument xml = ReadDatabaseDocument();
            List<IStartupEntry> entries = new List<IStartupEntry>();

            // The root must contain an entries element; each of its child elements is parsed as
            // one entry.
            IEnumerable<XElement> xmlEntries = xml.Root.Element("entries").Elements();

            foreach (XElement el in xmlEntries)
            {
                try
                {
                    entries.Add(new LaunchMeNotEntry(el));
                }
                catch (Exception ex)
                {
                    // A bad entry is logged and skipped so it does not hide the others, but the
                    // next save rewrites the file from this list and drops it.
                    _logger.Log(String.Format("Invalid entry: {0}", ex.Message), true);
                }
            }

            return entries;
        }

        private XDocument ReadDatabaseDocument()
        {
            try
            {
                // A missing file is created with no entries, and the returned document is the one
                // just written.
                return File.Exists(FilePath)
                    ? XDocument.Load(FilePath)
                    : SaveDatabase(new LaunchMeNotEntry[] { });
            }
            catch (Exception ex)
            {
                // Any failure to load or create the file is rethrown with a localized message, and
                // the cause is kept as the inner exception.
                throw new Exception(I18nUtils.GetString("Errors", "ErrorLoadingDatabase") + ": " + ex.Message, ex);
            }
        }

        private XDocument SaveDatabase(IEnumerable<LaunchMeNotEntry> entries)
        {
             XDocument xml = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));
             XElement root = new XElement("launchmenot");
             xml.Add(root);

             // Records the generator's three-part version and the save time in UTC, written in the
             // sortable "s" pattern.
             XElement meta = new XElement("meta",
                 new XElement("generator", "LaunchMeNot " + Lime49.Utils.GetVersion().ToString(3)),
                 new XElement("date", DateTime.Now.ToUniversalTime().ToString("s")));
             root.Add(meta);

             MultipleException exceptions = new MultipleException();

             XElement xmlEntries = new XElement("entries");
             root.Add(xmlEntries);
             foreach (LaunchMeNotEntry entry in entries)
             {
                 try
                 {
                     xmlEntries.Add(entry.ToXElement());
                 }
                 catch (Exception ex)
                 {
                     // Failed entries are collected and thrown together before the file is
                     // written, so the file keeps its last good content.
                     exceptions.Exceptions.Add(ex);
                 }
             }

             if (exceptions.Exceptions.Any())
                 throw exceptions;

             // Overwrites the whole file, so the entries passed in become its complete content.
             xml.Save(FilePath);

             return xml;
        }

        public int GetMaxLaunchOrder()
        {
            // Stays -1 on an empty store, so one more than the result is 0.
            int max = -1;

            IEnumerable<LaunchMeNotEntry> startupEntries = GetStartupEntries().Cast<LaunchMeNotEntry>();

            if (startupEntries.Any())
                max = startupEntries.Max(e => e.LaunchOrder);

            return max;
        }
    }
}
