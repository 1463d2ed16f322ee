using System.Collections;

namespace ALDERIX.Unity.Coroutine
{
    /// <summary>
    /// A routine another coroutine can yield: the engine runs it inside the caller, which goes on
    /// once it has ended.
    /// </summary>
    public interface ICoroutine : IEnumerator
    {
    }
}
