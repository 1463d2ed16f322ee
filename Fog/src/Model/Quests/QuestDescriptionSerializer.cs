/*
 * Reads and writes the quest JSON. It covers the base entity fields plus "texts" (per-language
 * text file paths), "backgrounds" (texture paths) and "lines" (line descriptions), each stored as
 * a keyed map. Only paths are stored. The loaded texts and textures are filled in afterwards by
 * QuestDescriptionCoroutine.
 */
using Fog.Model.Lines;
using Fog.Model.Paths;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Quests
{
    public sealed class QuestDescriptionSerializer : EntityDescriptionSerializerJson<QuestDescription>
    {
        /// <summary>
        /// These builders create blank PathDescription and LineDescription objects for the keyed
        /// deserialization utility to fill.
        /// </summary>
        public Builder<PathDescription> PathDescriptionBuilder { get; } = new Builder<PathDescription>(() => new PathDescription());
        public Builder<LineDescription> LineDescriptionBuilder { get; } = new Builder<LineDescription>(() => new LineDescription());
        public PathDescriptionSerializer PathDescriptionSerializer { get; }
        public LineDescriptionSerializer LineDescriptionSerializer { get; }

        public QuestDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            PathDescriptionSerializer = new PathDescriptionSerializer(factoryManager);
            LineDescriptionSerializer = new LineDescriptionSerializer(factoryManager);
        }

        protected override SerializeDataJson OnSerialize(QuestDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            // The "texts" key holds TextPaths, not Texts. "texts" and "lines" are written even
            // when empty, while "backgrounds" is written only when there is at least one path.
            result["texts"] = DescriptionSerializerJsonUtility.Serialize(target.TextPaths, "texts", PathDescriptionSerializer);

            if (target.BackgroundPaths.Count > 0)
            {
                result["backgrounds"] = DescriptionSerializerJsonUtility.Serialize(target.BackgroundPaths, "backgrounds", PathDescriptionSerializer);
            }

            result["lines"] = DescriptionSerializerJsonUtility.Serialize(target.Lines, "lines", LineDescriptionSerializer);

            return result;
        }

        protected override void OnDeserialize(QuestDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // Lines is emptied before reading so lines from an earlier load do not remain.
            // TextPaths and BackgroundPaths are passed to the utility without being cleared here.
            target.Lines.Clear();

            DescriptionSerializerJsonUtility.Deserialize(target.TextPaths, data.TryGetData("texts"), PathDescriptionSerializer, PathDescriptionBuilder);
            DescriptionSerializerJsonUtility.Deserialize(target.BackgroundPaths, data.TryGetData("backgrounds"), PathDescriptionSerializer, PathDescriptionBuilder);
            DescriptionSerializerJsonUtility.Deserialize(target.Lines, data.TryGetData("lines"), LineDescriptionSerializer, LineDescriptionBuilder);
        }
    }
}
