namespace ALDERIX.Core.Initialize
{
    /// <summary>
    /// Calls OnInitialize and OnUninitialize once each per cycle: a second Initialize, or an
    /// Uninitialize when not initialized, does nothing. It may be initialized again afterwards.
    /// </summary>
    public abstract class InitializeBase : IInitialize
    {
        public bool IsInitialized { get; private set; }

        public void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }

            IsInitialized = true;

            OnInitialize();
        }

        public void Uninitialize()
        {
            if (!IsInitialized)
            {
                return;
            }

            IsInitialized = false;

            OnUninitialize();
        }

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnUninitialize()
        {
        }
    }
}
