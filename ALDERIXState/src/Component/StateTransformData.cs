/*
 * Preset of a Transform's local position, rotation and scale. Apply writes all three onto the
 * target and Take reads them back, so a StateElement can store poses and switch between them.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

namespace ALDERIX.State.Component
{
    [Serializable]
    public sealed class StateTransformData : StateTransformDataBase<Transform>
    {
    }

    /// <summary>
    /// Generic so StateRectTransformData can reuse these three fields and add RectTransform values
    /// on top.
    /// </summary>
    public abstract class StateTransformDataBase<TTarget> : StateData<TTarget> where TTarget : Transform
    {
        [SerializeField] private Vector3 m_localPosition;
        [SerializeField] private Quaternion m_localRotation;
        [SerializeField] private Vector3 m_localScale;

        public Vector3 LocalPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Quaternion LocalRotation { get { return m_localRotation; } set { m_localRotation = value; } }
        public Vector3 LocalScale { get { return m_localScale; } set { m_localScale = value; } }

        public override void Apply([NotNull] TTarget target)
        {
            // The values are local, so they are relative to the target's parent rather than to
            // world space.
            target.localPosition = m_localPosition;
            target.localRotation = m_localRotation;
            target.localScale = m_localScale;
        }

        public override void Take([NotNull] TTarget target)
        {
            m_localPosition = target.localPosition;
            m_localRotation = target.localRotation;
            m_localScale = target.localScale;
        }
    }
}
