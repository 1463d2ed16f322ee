/*
 * Turns the runtime Player into a JSON tree for the save and rebuilds a Player from one. The
 * scalars are always written, while episodes, quests, component data and lines are written only
 * when non-empty, so a fresh player saves as a small object. Loading sets the scalars to defaults
 * when keys are missing, clears and refills the three lists, and hands each existing component its
 * own slice of data. Lines are stored as line descriptions keyed by Id, using the same
 * LineDescriptionSerializer type as the quest format.
 */
using System.Collections.Generic;
using Fog.Model.Lines;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Ecs.Component;

namespace Fog.Model.Player
{
    public sealed class PlayerSerializer : Serializer<Player, SerializeDataJson>
    {
        /// <summary>
        /// Creates blank LineDescription objects for the line deserializer to fill.
        /// </summary>
        public Builder<LineDescription> LineDescriptionBuilder { get; } = new Builder<LineDescription>(() => new LineDescription());
        public LineDescriptionSerializer LineDescriptionSerializer { get; }

        public PlayerSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            LineDescriptionSerializer = new LineDescriptionSerializer(factoryManager);
        }

        protected override SerializeDataJson OnSerialize(Player target)
        {
            var result = new SerializeDataJson("player");

            // episode, story, quest and wait are written even when empty or zero, so OnDeserialize
            // finds them in any save made here.
            result["episode"] = target.Episode.Value;

            if (target.Episodes.Count > 0)
            {
                result["episodes"] = target.Episodes.AsList();
            }

            result["story"] = target.Story.Value;
            result["quest"] = target.Quest.Value;
            result["wait"] = target.TsWait;

            if (target.Quests.Count > 0)
            {
                result["quests"] = target.Quests.AsList();
            }

            if (target.Components.Count > 0)
            {
                var components = new SerializeDataJson("components");

                foreach (var pair in target.Components)
                {
                    IComponent component = pair.Value;
                    // A component is left out when its serializer returns nothing or an empty
                    // object. If no component remains, the whole "components" key is omitted.
                    var data = SerializerUtility.TrySerialize<SerializeDataJson>(FactoryManager, component);

                    if (data != null && data.Dictionary.Count > 0)
                    {
                        components[pair.Key] = data;
                    }
                }

                if (components.Dictionary.Count > 0)
                {
                    result["components"] = components;
                }
            }

            if (target.Lines.Count > 0)
            {
                // Lines are written as a map keyed by each description's Id, the same keyed form
                // the quest JSON uses for its lines.
                var descriptions = new CollectionDictionary<string, LineDescription>();

                for (int i = 0; i < target.Lines.Count; i++)
                {
                    LineDescription description = target.Lines[i];
                    descriptions.Add(description.Id, description);
                }

                result["lines"] = DescriptionSerializerJsonUtility.Serialize(descriptions, "lines", LineDescriptionSerializer);
            }

            return result;
        }

        protected override void OnDeserialize(Player target, SerializeDataJson data)
        {
            // Missing keys fall back to an empty string and a wait of 0. For example, a save
            // holding only "story" leaves the episode and quest empty.
            target.Episode.Value = data.TryGet<string>("episode", string.Empty);
            target.Story.Value = data.TryGet<string>("story", string.Empty);
            target.Quest.Value = data.TryGet<string>("quest", string.Empty);
            target.TsWait = data.TryGet("wait", 0);

            // Clearing first makes loading replace the saved lists rather than merge into them.
            target.Episodes.Clear();
            target.Quests.Clear();
            target.Lines.Clear();

            List<object> episodes = data.TryGetList("episodes");

            for (int i = 0; i < episodes.Count; i++)
            {
                // An entry that cannot be converted, or that converts to an empty string, is
                // skipped.
                string episode = SerializeUtility.TryConvert(episodes[i], string.Empty);

                if (!string.IsNullOrEmpty(episode))
                {
                    target.Episodes.Add(episode);
                }
            }

            List<object> quests = data.TryGetList("quests");

            for (int i = 0; i < quests.Count; i++)
            {
                string quest = SerializeUtility.TryConvert(quests[i], string.Empty);

                if (!string.IsNullOrEmpty(quest))
                {
                    target.Quests.Add(quest);
                }
            }
            
            SerializeDataJson componentsData = data.TryGetData("components");

            // Walks the player's own components, not the saved keys. Saved data for a component
            // the player lacks is ignored, and each component gets the entry stored under its key.
            foreach (var pair in target.Components)
            {
                var componentData = componentsData.TryGetData(pair.Key);

                SerializerUtility.TryDeserialize(FactoryManager, pair.Value, componentData);
            }

            // Lines are read into a temporary dictionary and then appended to the player in that
            // dictionary's enumeration order.
            var targetLines = new CollectionDictionary<string, LineDescription>();

            DescriptionSerializerJsonUtility.Deserialize(targetLines, data.TryGetData("lines"), LineDescriptionSerializer, LineDescriptionBuilder);

            foreach (var pair in targetLines)
            {
                target.Lines.Add(pair.Value);
            }
        }
    }
}
