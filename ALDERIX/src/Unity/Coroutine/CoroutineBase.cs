using System.Collections;

namespace ALDERIX.Unity.Coroutine
{
    /// <summary>
    /// A coroutine written as a class: it steps through Enumerator(), made on the first step.
    /// </summary>
    public abstract class CoroutineBase : ICoroutine
    {
        private IEnumerator m_enumerator;

        public object Current
        {
            get { return m_enumerator?.Current; }
        }

        public bool MoveNext()
        {
            m_enumerator ??= Enumerator();

            return m_enumerator.MoveNext();
        }

        /// <summary>
        /// The next step starts Enumerator() over.
        /// </summary>
        public void Reset()
        {
            m_enumerator = null;
        }

        protected abstract IEnumerator Enumerator();
    }
}
