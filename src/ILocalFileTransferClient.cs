/*
 * Contract for moving files by Guid id or by file name, either as paths or as in-memory byte
 * arrays.
 */
using System;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate
{
    public interface ILocalFileTransferClient
    {
        Guid UploadFile(TransferFileInfo transferFileInfo);

        void UploadSyncFile(string archiveFile);

        string DownloadFile(Guid binaryFileId);

        string DownloadSyncFile(string[] filenames);

        string GetFile(Guid binaryFileId);

        Guid UploadFileBytes(TransferFileInfo transferFileInfo, byte[] fileBytes);

        byte[] GetFileBytes(Guid binaryFileId);
    }
}
