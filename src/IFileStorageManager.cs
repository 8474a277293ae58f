/*
 * Contract for stored files under Guid ids. Saving a file with its TransferFileInfo yields a Guid,
 * a temp save yields a string, and the copy, duplicate and filename lookups work on ids.
 */
using System;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate
{
    public interface IFileStorageManager
    {
        Guid Save(string filename, TransferFileInfo transferFileInfo);

        string SaveTempFile(string filename);

        Guid Copy(Guid binaryFileId, TransferFileInfo transferFileInfo);

        /// <summary>
        /// No return value here, as the caller supplies both source and destination ids.
        /// </summary>
        void Copy(Guid srcBinaryFileId, Guid destBinaryFileId);

        string GetFilename(Guid binaryFileId);

        string GetFilename(TransferFileInfo transferFileInfo);

        Guid Duplicate(Guid binaryFileId);

        string GetDepotPath();
    }
}
