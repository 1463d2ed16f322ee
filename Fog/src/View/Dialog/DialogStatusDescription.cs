/*
 * Inspector settings for DialogStatus: the two labels that show the player's first and second
 * status states. Build creates a DialogStatus tied to this description.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Dialog
{
    [Serializable]
    public sealed class DialogStatusDescription : ComponentDescription
    {
        [SerializeField] private Text m_firstText;
        [SerializeField] private Text m_secondText;

        public DialogStatusDescription()
        {
        }

        public Text FirstText
        {
            get { return m_firstText; }
            set { m_firstText = value; }
        }

        public Text SecondText
        {
            get { return m_secondText; }
            set { m_secondText = value; }
        }

        public override IComponent Build(IEntity entity)
        {
            return new DialogStatus(entity, this);
        }
    }
}
