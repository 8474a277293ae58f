/*
 * Command-line sample that describes FILE as a TransferFileInfo, optionally authored by an Entity
 * of type OWNER with a fresh id. It prints the id, destination name and size, then a new path
 * under DEPOT, that path without the depot, and the update path beside it.
 */
using System;
using PELDEBEX.ServerCluster.BinaryFile.Delegate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate.Example
{
    /// <summary>
    /// Describes a file and prints where it would be placed in a depot; writes nothing to disk.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- FILE DEPOT [OWNER]");
                return 1;
            }
            // With no OWNER the author is null, and the tests show such a file goes under
            // DefaultOwner.
            var author = args.Length > 2 ? new Entity(args[2], Guid.NewGuid()) : null;
            var info = new TransferFileInfo(args[0], null, author);
            Console.WriteLine("Id: {0}", info.Id);
            Console.WriteLine("DestFilename: {0}", info.DestFilename);
            Console.WriteLine("FileSize: {0}", info.FileSize);
            var newPath = info.GetNewDestFilePath(args[1]);
            Console.WriteLine("New path: {0}", newPath);
            Console.WriteLine("Without depot: {0}", info.DestFilePathWithoutDepot);
            Console.WriteLine("Update path: {0}", info.GetUpdateDestFilePath(newPath));
            return 0;
        }
    }
}
