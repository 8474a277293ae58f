using System;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Data of a transfer progress event; the file server and its clients fill it.
    /// </summary>
    public class FileTransferEventArgs : EventArgs
    {
    }
}
