/*
 * Preset for a UI Graphic that adds a material, a color and a raycast-target flag to the inherited
 * enabled flag. Apply and Take call the base first, so the enabled flag travels with the other
 * values.
 */
using System;
using JetBrains.Annotations;
using ALDERIX.State.Component;
using UnityEngine;
using UnityEngine.UI;

namespace ALDERIX.State.UI
{
    [Serializable]
    public sealed class StateGraphicData : StateGraphicDataBase<Graphic>
    {
    }
    
    /// <summary>
    /// Generic so StateImageData inherits these fields for Image targets.
    /// </summary>
    public abstract class StateGraphicDataBase<TTarget> : StateBehaviourDataBase<TTarget> where TTarget : Graphic
    {
        [SerializeField] private Material m_material;
        /// <summary>
        /// Defaults to white, so a fresh preset leaves the graphic's colors untinted.
        /// </summary>
        [SerializeField] private Color m_color = Color.white;
        [SerializeField] private bool m_raycastTarget;
        
        public Material Material { get { return m_material; } set { m_material = value; } }
        public Color Color { get { return m_color; } set { m_color = value; } }
        public bool RaycastTarget { get { return m_raycastTarget; } set { m_raycastTarget = value; } }

        public override void Apply([NotNull] TTarget target)
        {
            base.Apply(target);
            
            target.material = m_material;
            target.color = m_color;
            target.raycastTarget = m_raycastTarget;
        }

        public override void Take([NotNull] TTarget target)
        {
            base.Take(target);
            
            m_material = target.material;
            m_color = target.color;
            m_raycastTarget = target.raycastTarget;
        }
    }
}
