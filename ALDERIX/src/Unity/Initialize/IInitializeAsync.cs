using System.Collections;

namespace ALDERIX.Unity.Initialize
{
    /// <summary>
    /// A manager element with loading to do after the game is initialized (see InitializeManager).
    /// </summary>
    public interface IInitializeAsync
    {
        IEnumerator InitializeAsync();
    }
}
