/*
 * Describes one item by its image resource path and by the Sprite that ItemManager loads from that
 * path, left null when nothing is found.
 */
using JetBrains.Annotations;
using ALDERIX.Core.Description;
using Fog.Model.Paths;
using UnityEngine;

namespace Fog.Model.Items
{
    public sealed class ItemDescription : DescriptionBase
    {
        public PathDescription Image { get; } = new PathDescription();

        public ItemDescription()
        {
        }

        [CanBeNull]
        public Sprite Sprite { get; set; }
    }
}
