/*
 * Checks Utils.ExtractAndDelete against a zip built on the spot. The zip holds two executables,
 * one in a subfolder with an upper-case extension, and one text file, all under a random prefix.
 * Only the executables may come out, matched regardless of case and written flat into the temp
 * folder in archive order. The zip must remain only when deleteAfter is false.
 */
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;
using LaunchMeNot.Core;

namespace LaunchMeNot.Tests.Core
{
    [TestFixture]
    public class UtilsTests
    {
        [TestCase(true)]
        [TestCase(false)]
        public void ExtractAndDeleteWritesOnlyExecutables(bool deleteAfter)
        {
            var prefix = Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
            var zipPath = Path.Combine(Path.GetTempPath(), prefix + ".zip");
            using (var zip = new ZipOutputStream(File.Create(zipPath)))
            {
                foreach (var name in new[] { prefix + "a.exe", "dir/" + prefix + "b.EXE", prefix + "c.txt" })
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    var data = System.Text.Encoding.UTF8.GetBytes(name);
                    zip.Write(data, 0, data.Length);
                }
            }

            var extracted = Utils.ExtractAndDelete(zipPath, deleteAfter).ToList();
            try
            {
                var expected = new[] { prefix + "a.exe", prefix + "b.EXE" }.Select(n => Path.Combine(Path.GetTempPath(), n));
                CollectionAssert.AreEqual(expected, extracted);
                // The content is the entry's archive path, which shows the flat file was written
                // from the entry inside the subfolder.
                Assert.AreEqual("dir/" + prefix + "b.EXE", File.ReadAllText(extracted[1]));
                Assert.IsFalse(File.Exists(Path.Combine(Path.GetTempPath(), prefix + "c.txt")));
                Assert.AreEqual(!deleteAfter, File.Exists(zipPath));
            }
            finally
            {
                extracted.ForEach(File.Delete);
                File.Delete(zipPath);
            }
        }
    }
}
