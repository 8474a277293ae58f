/*
 * Contract for chunked reads and writes, extending ILocalFileTransferServer. An open call returns
 * a string file id, the seek and chunk calls take that id, and a close call ends it. Reads hand
 * back DataObj chunks, while writes close into a Guid, a temp result or a sync result.
 */
using System;
using System.Net;
using PELDEBEX.Utils.ObjectPool;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate
{

    public interface IFileTransferServer : ILocalFileTransferServer
    {
        // these functions are used by client for get/put file
        string OpenReadFile(string filename, out long fileSize);

        string OpenReadFile(string filename, IPAddress clientIP, out long fileSize);

        /// <summary>
        /// The Guid overloads also give back the file name through an out parameter.
        /// </summary>
        string OpenReadFile(Guid binaryFileId, out long fileSize, out string filename);

        string OpenReadFile(Guid binaryFileId, IPAddress clientIP, out long fileSize, out string filename);

        void SeekReadFile(string fileId, long offset);

        /// <summary>
        /// isComplete and readBytes report the chunk's outcome next to the returned DataObj.
        /// </summary>
        DataObj ReadChunk(string fileId, long offset, int size, out bool isComplete, out int readBytes);

        void CloseReadFile(string fileId, bool deleteFileAfterClose);

        /// <summary>
        /// Besides the file id, an offset comes back through an out parameter.
        /// </summary>
        string OpenWriteFile(TransferFileInfo transferFileInfo, out long offset);

        void WriteChunk(string fileId, DataObj buffer, long offset, int count);

        Guid CloseWriteFile(string fileId);

        string CloseWriteTempFile(string fileId);

        string CloseWriteSyncFile(string fileId);

        Guid Duplicate(Guid binaryFileId);

        string CompressFiles(string[] filenames);

        void DecompressFiles(string archiveFile);
    }
}
