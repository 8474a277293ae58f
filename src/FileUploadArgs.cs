namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Arguments of an upload to the client-facing file server.
    /// </summary>
    public class FileUploadArgs
    {
    }
}
