/*
 * xUnit tests of TransferFileInfo against real files in a temporary folder that each test instance
 * creates and Dispose deletes recursively. WriteFile puts named content there. AssertPlaced checks
 * that a depot path has eight parts: depot, owner, the BinaryFile type folder, year, month and
 * day, a 32-digit lowercase hex folder, then the file name. The tests cover equality, a missing
 * file, new and update placement, cleaned and cut names, and descriptions without a local file.
 */
using System;
using System.IO;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate.Tests
{
    public class TransferFileInfoTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own folder.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        string WriteFile(string name, string content)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        static void AssertPlaced(string path, string owner, DateTime before, DateTime after, string fileName)
        {
            var parts = path.Split(Path.DirectorySeparatorChar);
            // The count of eight only holds for a one-part relative depot such as "depot".
            Assert.Equal(8, parts.Length);
            Assert.Equal(new[] { "depot", owner, "BinaryFile" }, parts[..3]);
            var day = string.Join("/", parts[3..6]);
            // Either day is accepted because the call may cross UTC midnight between before and
            // after; parts are not zero-padded, so month 3 is "3", not "03".
            Assert.Contains(day, new[] { $"{before.Year}/{before.Month}/{before.Day}", $"{after.Year}/{after.Month}/{after.Day}" });
            Assert.Matches("^[0-9a-f]{32}$", parts[6]);
            Assert.Equal(fileName, parts[7]);
        }

        [Fact]
        public void DescribesALocalFileAsOnePackageUntilItChanges()
        {
            var path = WriteFile("a.png", "abc");
            var info = new TransferFileInfo(path);
            Assert.Equal("a.png", info.DestFilename);
            Assert.Equal(3, info.FileSize);

            var same = new TransferFileInfo(path);
            // Two descriptions of the same unchanged file without an author count as one package
            // by ==, Equals and hash code.
            Assert.True(info == same);
            Assert.True(info.Equals(same));
            Assert.Equal(info.GetHashCode(), same.GetHashCode());

            var authored = new TransferFileInfo(path, null, new Entity("Project", Guid.NewGuid()));
            Assert.True(info != authored);
            // Authors of the same type but with different new ids are expected to make the
            // descriptions unequal.
            Assert.True(authored != new TransferFileInfo(path, null, new Entity("Project", Guid.NewGuid())));
            Assert.True(info != new TransferFileInfo(WriteFile("b.png", "abc")));
            // Changing only the write time, then only the size with the time put back, must each
            // break equality, so both count.
            File.SetLastWriteTime(path, info.LastWriteTime.AddMinutes(1));
            Assert.True(info != new TransferFileInfo(path));
            File.AppendAllText(path, "d");
            File.SetLastWriteTime(path, info.LastWriteTime);
            Assert.True(info != new TransferFileInfo(path));
        }

        [Fact]
        public void MissingLocalFileThrows()
        {
            Assert.Throws<FileNotFoundException>(() => new TransferFileInfo(Path.Combine(dir, "missing.png")));
        }

        [Fact]
        public void PlacesANewFileInTheDepot()
        {
            var info = new TransferFileInfo(WriteFile("a.png", "abc"), null, new Entity("Project", Guid.NewGuid()));
            var before = DateTime.UtcNow;
            var path = info.GetNewDestFilePath("depot");
            var after = DateTime.UtcNow;

            AssertPlaced(path, "Project", before, after, "a.png");
            Assert.Equal("depot", info.DestFileDepotPath);
            Assert.Equal(path, info.DestFilePathWithDepot);
            // Joining the depot to DestFilePathWithoutDepot must give back the full path.
            Assert.Equal(Path.Combine("depot", info.DestFilePathWithoutDepot), path);
        }

        [Fact]
        public void WithoutAuthorPlacesUnderDefaultOwnerAndIgnoresSubpath()
        {
            // The folder part of the subpath is dropped and only b.png is kept; with no author the
            // owner is DefaultOwner.
            var info = new TransferFileInfo(WriteFile("a.png", "abc"), Path.Combine("sub", "b.png"));
            var before = DateTime.UtcNow;
            var path = info.GetNewDestFilePath("depot");
            AssertPlaced(path, "DefaultOwner", before, DateTime.UtcNow, "b.png");
        }

        [Fact]
        public void CleanedOrCutFileNameKeepsBothPathsConsistent()
        {
            // The NUL character is removed from the name, leaving b.png.
            var invalid = new TransferFileInfo(WriteFile("a.png", "abc"), "b\0.png");
            var path = invalid.GetNewDestFilePath("depot");
            Assert.Equal("b.png", Path.GetFileName(path));
            Assert.Equal(Path.Combine("depot", invalid.DestFilePathWithoutDepot), path);

            var tooLong = new TransferFileInfo(WriteFile("c.png", "abc"), new string('x', 300) + ".png");
            path = tooLong.GetNewDestFilePath("depot");
            // A path of 260 or more characters has its stem cut so the whole path is 259, one
            // under the 260-character limit, while the .png extension stays.
            Assert.Equal(259, path.Length);
            Assert.StartsWith("xxx", Path.GetFileName(path));
            Assert.EndsWith(".png", path);
            Assert.Equal(Path.Combine("depot", tooLong.DestFilePathWithoutDepot), path);
        }

        [Fact]
        public void PlacesAnUpdateBesideTheDepotFile()
        {
            var info = new TransferFileInfo(WriteFile("a.png", "abc"));
            var path = info.GetUpdateDestFilePath(Path.Combine("depot", "x", "a\0.png"));
            // The update path keeps the given folder, cleans the file name and appends .temp, and
            // it also becomes DestFilePathWithDepot.
            Assert.Equal(Path.Combine("depot", "x", "a.png.temp"), path);
            Assert.Equal(path, info.DestFilePathWithDepot);
        }

        [Fact]
        public void DescribesATransferWithoutALocalFile()
        {
            // This constructor takes a name, owner and upload type with no local file, so there is
            // no local path and the size is 0.
            var remote = new TransferFileInfo("a.png", new Entity("Project", Guid.NewGuid()), BinaryFileUploadType.BinaryFile);
            Assert.Equal("a.png", remote.DestFilename);
            Assert.Null(remote.LocalFilePath);
            Assert.Equal(0, remote.FileSize);

            var path = WriteFile("a.png", "abc");
            var binaryFileId = Guid.NewGuid();
            var withId = new TransferFileInfo(path, binaryFileId);
            Assert.Equal(binaryFileId, withId.BinaryFileId);
            // A given binary file id does not stop equality with a plain description of the same
            // file.
            Assert.True(withId == new TransferFileInfo(path));

            // A description built from an Id alone equals the one it came from, and two such
            // descriptions are equal.
            Assert.True(new TransferFileInfo(withId.Id) == withId);
            Assert.True(new TransferFileInfo(withId.Id) == new TransferFileInfo(withId.Id));
        }
    }
}
