namespace ALDERIX.Core.Initialize
{
    /// <summary>
    /// Something that is initialized before use and uninitialized when done.
    /// </summary>
    public interface IInitialize
    {
        bool IsInitialized { get; }

        void Initialize();

        void Uninitialize();
    }
}
