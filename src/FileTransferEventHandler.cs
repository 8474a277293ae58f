/*
 * Delegate signature taking a sender and FileTransferEventArgs.
 */
using System;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate
{
    public delegate void FileTransferEventHandler(object sender, FileTransferEventArgs e);
}
