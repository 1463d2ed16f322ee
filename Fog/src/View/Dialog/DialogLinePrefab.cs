/*
 * Pairs a line type string with the view prefab that DialogMainDescription.GetPrefab returns for
 * lines of that type.
 */
using System;
using Fog.View.Lines;
using UnityEngine;

namespace Fog.View.Dialog {
    [Serializable]
    public sealed class DialogLinePrefab {
        [SerializeField] private string m_type;
        [SerializeField] private LineViewComponent m_prefab;

        public string Type {
            get => m_type;
            set => m_type = value;
        }

        public LineViewComponent Prefab {
            get => m_prefab;
            set => m_prefab = value;
        }
    }
}
