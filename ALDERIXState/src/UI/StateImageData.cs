/*
 * Full preset for a UI Image. Besides the enabled flag, material, color and raycast flag from the
 * base classes, it stores the sprite, the image type and the fill settings. Apply and Take run the
 * base first, then copy each Image field in the same order.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace ALDERIX.State.UI
{
    [Serializable]
    public sealed class StateImageData : StateGraphicDataBase<Image>
    {
        [SerializeField] private Sprite m_sprite;
        /// <summary>
        /// The defaults describe a plain image: Simple type, horizontal fill, full fill amount and
        /// clockwise fill.
        /// </summary>
        [SerializeField] private Image.Type m_type = Image.Type.Simple;
        /// <summary>
        /// Fill center only affects the Sliced and Tiled types, and the fill fields only affect
        /// Filled, yet all of them are stored and applied for every type.
        /// </summary>
        [SerializeField] private bool m_fillCenter;
        [SerializeField] private Image.FillMethod m_fillMethod = Image.FillMethod.Horizontal;
        /// <summary>
        /// Image keeps this value in 0..1, so 1 draws the image full and 0.5 draws half of it.
        /// </summary>
        [SerializeField] private float m_fillAmount = 1f;
        [SerializeField] private bool m_fillClockwise = true;
        /// <summary>
        /// Its meaning depends on the fill method, because each fill method has its own origin
        /// enumeration.
        /// </summary>
        [SerializeField] private int m_fillOrigin;
        [SerializeField] private bool m_preserveAspect;

        public Sprite Sprite { get { return m_sprite; } set { m_sprite = value; } }
        public Image.Type Type { get { return m_type; } set { m_type = value; } }
        public bool FillCenter { get { return m_fillCenter; } set { m_fillCenter = value; } }
        public Image.FillMethod FillMethod { get { return m_fillMethod; } set { m_fillMethod = value; } }
        public float FillAmount { get { return m_fillAmount; } set { m_fillAmount = value; } }
        public bool FillClockwise { get { return m_fillClockwise; } set { m_fillClockwise = value; } }
        public int FillOrigin { get { return m_fillOrigin; } set { m_fillOrigin = value; } }
        public bool PreserveAspect { get { return m_preserveAspect; } set { m_preserveAspect = value; } }

        public override void Apply([NotNull] Image target)
        {
            base.Apply(target);
            
            target.sprite = m_sprite;
            target.type = m_type;
            target.fillCenter = m_fillCenter;
            target.fillMethod = m_fillMethod;
            target.fillAmount = m_fillAmount;
            target.fillClockwise = m_fillClockwise;
            target.fillOrigin = m_fillOrigin;
            target.preserveAspect = m_preserveAspect;
        }

        public override void Take([NotNull] Image target)
        {
            base.Take(target);
            
            m_sprite = target.sprite;
            m_type = target.type;
            m_fillCenter = target.fillCenter;
            m_fillMethod = target.fillMethod;
            m_fillAmount = target.fillAmount;
            m_fillClockwise = target.fillClockwise;
            m_fillOrigin = target.fillOrigin;
            m_preserveAspect = target.preserveAspect;
        }
    }
}
