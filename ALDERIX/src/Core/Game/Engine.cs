using ALDERIX.Core.Update;

namespace ALDERIX.Core.Game
{
    /// <summary>
    /// The frame calls the engine host (Unity's MonoBehaviour) makes into the game.
    /// </summary>
    public sealed class Engine
    {
        private readonly GameDefault m_game;

        public Engine(GameDefault game)
        {
            m_game = game;
        }

        /// <summary>
        /// Runs UpdateManager.Update's actions while the game is initialized.
        /// </summary>
        public void Update()
        {
            if (m_game.IsInitialized)
            {
                m_game.Manager.Get<UpdateManager>().Run();
            }
        }

        /// <summary>
        /// Nothing in the game runs after the frame's updates.
        /// </summary>
        public void LateUpdate()
        {
        }
    }
}
