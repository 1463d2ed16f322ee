using ALDERIX.Core.Description;
using UnityEngine;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// One points property: its starting value and the colour of its badge on a line (white shows
    /// no badge).
    /// </summary>
    public sealed class PointsPropertyDescription : DescriptionBase
    {
        public float Value { get; set; }
        public Color Color { get; set; } = Color.white;
    }
}
