/*
 * Holds one quest card: its sprite resource path, read from JSON, and the Sprite loaded from that
 * path at runtime.
 */
using ALDERIX.Core.Description;
using UnityEngine;

namespace Fog.Model.Stories
{
    public sealed class StoryQuestCardDescription : DescriptionBase
    {
        public string Path { get; set; }

        public Sprite Sprite { get; set; }
    }
}
