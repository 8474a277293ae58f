namespace PELDEBEX.Library.Version
{
    /// <summary>
    /// Version of an update package, compared by the update service.
    /// </summary>
    public class VersionInfo
    {
    }
}
