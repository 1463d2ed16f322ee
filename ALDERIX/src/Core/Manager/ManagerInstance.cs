namespace ALDERIX.Core.Manager
{
    public static class ManagerInstance
    {
        /// <summary>
        /// The running game's manager; null when no game is initialized.
        /// </summary>
        public static IManager Instance { get; set; }
    }
}
