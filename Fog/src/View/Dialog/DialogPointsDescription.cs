/*
 * Inspector settings for DialogPoints: the two labels to write into and the names of the two point
 * properties they show. Build turns these settings into a DialogPoints component for an entity.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Dialog
{
    [Serializable]
    public sealed class DialogPointsDescription : ComponentDescription
    {
        [SerializeField] private Text m_positiveText;
        [SerializeField] private Text m_negativeText;
        /// <summary>
        /// Default names, used verbatim as keys into the player's Points properties.
        /// </summary>
        [SerializeField] private string m_positive = "good";
        [SerializeField] private string m_negative = "bad";

        public DialogPointsDescription()
        {
        }

        public string Positive
        {
            get { return m_positive; }
            set { m_positive = value; }
        }

        public Text PositiveText
        {
            get { return m_positiveText; }
            set { m_positiveText = value; }
        }

        public string Negative
        {
            get { return m_negative; }
            set { m_negative = value; }
        }

        public Text NegativeText
        {
            get { return m_negativeText; }
            set { m_negativeText = value; }
        }

        /// <summary>
        /// Each call makes a new component that shares this description instance.
        /// </summary>
        public override IComponent Build(IEntity entity)
        {
            return new DialogPoints(entity, this);
        }
    }
}
