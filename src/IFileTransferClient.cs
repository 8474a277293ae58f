using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate
{
    /// <summary>
    /// Transfer client; the Guid overloads address depot files, the string overloads temp or sync
    /// files.
    /// </summary>
    public interface IFileTransferClient
    {
        event FileTransferEventHandler FileTransferProgress;

        void CancelTransfer();

        string GetPath(Guid binaryFileId);

        /// <summary>
        /// Batch form of GetPath for several ids in one call.
        /// </summary>
        IList<string> GetPath(IList<Guid> binaryFileIds);


        //upload file to file server
        Guid UploadFile(TransferFileInfo transferFileInfo);

        Guid UploadFile(string filename);

        //upload file to file server temp file
        string UploadTempFile(string filename);

        //upload file to file server sync file
        void UploadSyncFile(string archiveFile);

        //download file from file server
        string DownloadFile(Guid binaryFileId);

        //download file from file server
        string DownloadFile(string filename, bool bDelete);

        /// <summary>
        /// Several names map to one returned path, so the server archives them first.
        /// </summary>
        string DownloadSyncFile(string[] filenames);

        Guid Duplicate(Guid binaryFileId);
    }
}
