/*
 * Holds a styled text entry: the string, alignment, font style and color, which SetTo copies onto
 * a UI Text. Color starts at the same value the serializer treats as its default.
 */
using System.Diagnostics.CodeAnalysis;
using ALDERIX.Core.Description;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.Model.Texts
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public sealed class TextDescription : DescriptionBase
    {
        public string Text { get; set; }
        public TextAnchor Alignment { get; set; }
        public FontStyle Style { get; set; }

        public Color Color { get; set; } = new Color(0.09f, 0.09f, 0.09f);

        public void SetTo(Text text)
        {
            text.text = Text;
            text.alignment = Alignment;
            text.fontStyle = Style;
            text.color = Color;
        }
    }
}
