/*
 * Contract that returns a VersionInfo from a current one, a package path and a test byte array.
 */
using PELDEBEX.Library.Version;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate
{
    public interface IAutoUpdateDB
    {
        VersionInfo CheckVersionInfo(VersionInfo current);

        string GetPackagePath(string package);

        byte[] DownloadTest(int size);
    }
}
