/*
 * Holds the bottom bar's menu button and the menu root object it opens, and builds the
 * DialogBottom component for an entity.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Dialog {
    [Serializable]
    public sealed class DialogBottomDescription : ComponentDescription {
        [SerializeField] private Button m_menu;
        [SerializeField] private GameObject m_menuRoot;
        
        public Button Menu {
            get => m_menu;
            set => m_menu = value;
        }

        public GameObject MenuRoot {
            get => m_menuRoot;
            set => m_menuRoot = value;
        }

        public override IComponent Build(IEntity entity) {
            return new DialogBottom(entity, this);
        }
    }
}
