using System;
using UnityEngine;

namespace ALDERIX.Core.Description
{
    /// <summary>
    /// Base of every description. A new one gets a unique Id; deserialization sets it to the
    /// entry's key. The Id is a serialized field, so copies of scene objects keep it.
    /// </summary>
    [Serializable]
    public abstract class DescriptionBase
    {
        [SerializeField]
        private string m_id = Guid.NewGuid().ToString("N");

        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
    }
}
