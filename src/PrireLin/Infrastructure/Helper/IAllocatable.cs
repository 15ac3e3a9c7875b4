namespace PrireLin.Infrastructure.Helper
{
    /// <summary>
    /// This interface was used in former version of core principal implementation to identify pooled memory buffers.
	/// It is kept because of backward compatibility.
    /// </summary>
    public interface IAllocatable
    {
        /// <summary>
        /// This methods returns a new instance of the underlying dataobject.
        /// </summary>
        /// <returns>A new instance of correct type.</returns>
        IAllocatable CreateNewInstance();
    }
}
