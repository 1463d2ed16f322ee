/*
 * Reads and writes a text entry as JSON, omitting alignment, style and color when they hold their
 * default values and restoring those defaults when the keys are absent. For example, an entry with
 * UpperLeft and Normal writes only "text" and reads back as UpperLeft and Normal.
 */
using System.Diagnostics.CodeAnalysis;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;
using UnityEngine;

namespace Fog.Model.Texts
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public sealed class TextDescriptionSerializer : DescriptionSerializerJson<TextDescription>
    {
        public TextDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(TextDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            // Trailing backslashes are trimmed, so a text ending in Hello\ is written as Hello.
            data["text"] = target.Text.TrimEnd('\\');

            if (target.Alignment != TextAnchor.UpperLeft)
            {
                data["alignment"] = (int)target.Alignment;
            }

            if (target.Style != FontStyle.Normal)
            {
                data["style"] = (int)target.Style;
            }

            if (target.Color != new Color(0.09f, 0.09f, 0.09f))
            {
                // Written as a hash-prefixed RGBA hex string, which TryParseHtmlString accepts
                // when reading.
                data["color"] = "#" + ColorUtility.ToHtmlStringRGBA(target.Color);
            }

            return data;
        }

        protected override void OnDeserialize(TextDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A missing "text" key yields a placeholder naming the entry id, so gaps show up on
            // screen.
            target.Text = data.TryGet("text", $"Text is missing: {data.Id}");
            target.Alignment = (TextAnchor)data.TryGet("alignment", (int)TextAnchor.UpperLeft);
            target.Style = (FontStyle)data.TryGet("style", (int)FontStyle.Normal);

            ColorUtility.TryParseHtmlString(data.TryGet("color", "#171717"), out Color color);

            target.Color = color;
        }
    }
}
