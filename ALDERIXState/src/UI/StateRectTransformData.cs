/*
 * Preset for a UI RectTransform. It extends the local position, rotation and scale with anchors,
 * anchored position, size delta and pivot. Apply writes the base values first and the rect values
 * after them, and Take reads them in the same order.
 */
using System;
using JetBrains.Annotations;
using ALDERIX.State.Component;
using UnityEngine;

namespace ALDERIX.State.UI
{
    [Serializable]
    public sealed class StateRectTransformData : StateTransformDataBase<RectTransform>
    {
        [SerializeField] private Vector2 m_anchorMin;
        [SerializeField] private Vector2 m_anchorMax;
        [SerializeField] private Vector2 m_anchoredPosition;
        [SerializeField] private Vector2 m_sizeDelta;
        [SerializeField] private Vector2 m_pivot;

        public Vector2 AnchorMin { get { return m_anchorMin; } set { m_anchorMin = value; } }
        public Vector2 AnchorMax { get { return m_anchorMax; } set { m_anchorMax = value; } }
        public Vector2 AnchoredPosition { get { return m_anchoredPosition; } set { m_anchoredPosition = value; } }
        public Vector2 SizeDelta { get { return m_sizeDelta; } set { m_sizeDelta = value; } }
        public Vector2 Pivot { get { return m_pivot; } set { m_pivot = value; } }

        public override void Apply([NotNull] RectTransform target)
        {
            base.Apply(target);
            
            // The rect values are written last, so where they overlap the base values
            // (anchoredPosition moves localPosition), the rect values are the ones left in place.
            target.anchorMin = m_anchorMin;
            target.anchorMax = m_anchorMax;
            // The anchors are set before the anchored position, which is measured from them.
            target.anchoredPosition = m_anchoredPosition;
            target.sizeDelta = m_sizeDelta;
            target.pivot = m_pivot;
        }

        public override void Take([NotNull] RectTransform target)
        {
            base.Take(target);
            
            m_anchorMin = target.anchorMin;
            m_anchorMax = target.anchorMax;
            m_anchoredPosition = target.anchoredPosition;
            m_sizeDelta = target.sizeDelta;
            m_pivot = target.pivot;
        }
    }
}
