/*
 * Typed base for serializers. Subclasses implement OnSerialize and OnDeserialize, and the public
 * Serialize and Deserialize simply pass through to them. The explicit ISerializer members cast
 * their object arguments to T and TData, so untyped callers reach the same code.
 */
using System;
using ALDERIX.Core.Factory;

namespace ALDERIX.Core.Serialize
{
    /// <summary>
    /// Turns a T into TData and reads a TData back into an existing T.
    /// </summary>
    public abstract class Serializer<T, TData> : ISerializer
    {
        protected Serializer(IFactoryManager factoryManager)
        {
            FactoryManager = factoryManager ?? throw new ArgumentNullException(nameof(factoryManager));
        }

        public IFactoryManager FactoryManager { get; }

        public TData Serialize(T target)
        {
            return OnSerialize(target);
        }

        public void Deserialize(T target, TData data)
        {
            OnDeserialize(target, data);
        }

        protected abstract TData OnSerialize(T target);

        protected abstract void OnDeserialize(T target, TData data);

        object ISerializer.Serialize(object target)
        {
            return Serialize((T)target);
        }

        void ISerializer.Deserialize(object target, object data)
        {
            // A target or data of the wrong runtime type throws InvalidCastException at these
            // casts.
            Deserialize((T)target, (TData)data);
        }
    }
}
