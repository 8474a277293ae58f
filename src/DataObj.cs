namespace PELDEBEX.Utils.ObjectPool
{
    /// <summary>
    /// Pooled buffer that carries one chunk of a transfer.
    /// </summary>
    public class DataObj
    {
    }
}
