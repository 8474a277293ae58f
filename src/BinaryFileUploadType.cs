namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Kind of an uploaded binary file; names the file-type folder in the depot.
    /// </summary>
    public enum BinaryFileUploadType
    {
        BinaryFile
    }
}
