/*
 * Resolves Guid ids to paths, one at a time or as a list, and stores a server file under its
 * TransferFileInfo.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate
{
    public interface ILocalFileTransferServer
    {
        string GetFilename(TransferFileInfo transferFileInfo);

        Guid DepotFile(string serverFileName, TransferFileInfo transferFileInfo);

        string GetPath(Guid binaryFileId);

        IList<string> GetPath(IList<Guid> binaryFileIds);
    }
}
