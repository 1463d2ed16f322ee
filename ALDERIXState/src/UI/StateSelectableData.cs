/*
 * Preset for a UI Selectable. On top of the enabled flag it stores interactability, transition
 * mode, color block, sprite state and navigation. Apply and Take run the base first, then copy
 * each value across.
 */
using System;
using JetBrains.Annotations;
using ALDERIX.State.Component;
using UnityEngine;
using UnityEngine.UI;

namespace ALDERIX.State.UI
{
    [Serializable]
    public sealed class StateSelectableData : StateBehaviourDataBase<Selectable>
    {
        [SerializeField] private bool m_interactable = true;
        [SerializeField] private Selectable.Transition m_transition = Selectable.Transition.ColorTint;
        /// <summary>
        /// Starts from Unity's default color block and navigation, with a color-tint transition.
        /// </summary>
        [SerializeField] private ColorBlock m_colorBlock = ColorBlock.defaultColorBlock;
        /// <summary>
        /// Left at its default, so a new preset holds no transition sprites.
        /// </summary>
        [SerializeField] private SpriteState m_spriteState;
        [SerializeField] private Navigation m_navigation = Navigation.defaultNavigation;

        public bool Interactable { get { return m_interactable; } set { m_interactable = value; } }
        public Selectable.Transition Transition { get { return m_transition; } set { m_transition = value; } }
        public ColorBlock ColorBlock { get { return m_colorBlock; } set { m_colorBlock = value; } }
        public SpriteState SpriteState { get { return m_spriteState; } set { m_spriteState = value; } }
        public Navigation Navigation { get { return m_navigation; } set { m_navigation = value; } }

        public override void Apply([NotNull] Selectable target)
        {
            base.Apply(target);
            
            // Interactable is stored apart from the inherited enabled flag, so a preset can keep
            // the component enabled while refusing input.
            target.interactable = m_interactable;
            target.transition = m_transition;
            // ColorBlock, SpriteState and Navigation are structs, so the target gets a copy, and
            // later edits to the preset need another Apply.
            target.colors = m_colorBlock;
            target.spriteState = m_spriteState;
            target.navigation = m_navigation;
        }

        public override void Take([NotNull] Selectable target)
        {
            base.Take(target);
            
            m_interactable = target.interactable;
            m_transition = target.transition;
            m_colorBlock = target.colors;
            m_spriteState = target.spriteState;
            m_navigation = target.navigation;
        }
    }
}
