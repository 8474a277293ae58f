/*
 * Contract for file-server operations keyed either by a path string or by a Guid file id. It
 * covers path lookup, duplication, upload, update and download, with a progress event and a cancel
 * call.
 */
using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate
{
    public interface IFileServerDelegate
    {
        event EventHandler<FileTransferEventArgs> FileTransferProgress;

        void CancelTransfer();

        string GetPath(Guid binaryFileId);

        Guid Duplicate(Guid binaryFileId);

        string Upload(string localFile);

        Guid Upload(FileUploadArgs fileUploadArgs);

        Guid Update(Guid binaryFileId, string filename);

        string Download(string filePath);

        string Download(Guid binaryFileId);

        string DownloadTempFile(string filePath);
    }
}
