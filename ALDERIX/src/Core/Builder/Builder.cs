using System;

namespace ALDERIX.Core.Builder
{
    /// <summary>
    /// Makes new empty objects of T with the given function.
    /// </summary>
    public sealed class Builder<T> : IBuilder
    {
        private readonly Func<T> m_build;

        public Builder(Func<T> build)
        {
            m_build = build ?? throw new ArgumentNullException(nameof(build));
        }

        public Type Type
        {
            get { return typeof(T); }
        }

        public T Build()
        {
            return m_build();
        }

        object IBuilder.Build()
        {
            return Build();
        }
    }
}
