/*
 * Loads a quest description asynchronously in stages, each waiting on a Unity resource request:
 * first the quest JSON, then the text file for the current language, then each background texture
 * in turn. The order matters because the text and background paths are known only once the quest
 * JSON has been deserialized into Description. It finishes by asking Unity to unload assets that
 * are no longer referenced.
 */
using System.Collections;
using Fog.Model.Paths;
using ALDERIX.Core.Manager;
using ALDERIX.Unity.Coroutine;
using UnityEngine;
using Fog.Model.Texts;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Quests
{
    public sealed class QuestDescriptionCoroutine : CoroutineBase
    {
        public IManager Manager { get; }
        public string Id { get; }
        public PathDescription Path { get; }
        public QuestDescription Description { get; } = new QuestDescription();

        public QuestDescriptionCoroutine(IManager manager, string id, PathDescription path)
        {
            Manager = manager;
            Id = id;
            Path = path;
        }

        protected override IEnumerator Enumerator()
        {
            ResourceRequest questRequest = Resources.LoadAsync(Path.Path);

            yield return questRequest;

            // The resource at Path.Path is expected to be a TextAsset holding the quest JSON.
            var questAsset = (TextAsset)questRequest.asset;
            var questData = new SerializeDataJson(Id, questAsset.text);
            var questSerializer = new QuestDescriptionSerializer(Manager.FactoryManager);

            questSerializer.Deserialize(Description, questData);

            PathDescription textPath = Description.GetTextPathDescription(Manager);
            ResourceRequest textRequest = Resources.LoadAsync(textPath.Path);

            yield return textRequest;

            var textAsset = (TextAsset)textRequest.asset;
            var textData = new SerializeDataJson(textAsset.name, textAsset.text);
            var textSerializer = new TextDescriptionSerializer(Manager.FactoryManager);
            var textBuilder = new Builder<TextDescription>(()=> new TextDescription());

            // Texts are filled with the same keyed-description utility used for lines and paths,
            // reading the asset at the path picked for the current language.
            DescriptionSerializerJsonUtility.Deserialize(Description.Texts, textData, textSerializer, textBuilder);

            foreach (var pair in Description.BackgroundPaths)
            {
                // Backgrounds load one after another, each stored under the same key as its path.
                ResourceRequest backgroundRequest = Resources.LoadAsync<Texture2D>(pair.Value.Path);

                yield return backgroundRequest;

                Description.Backgrounds.Add(pair.Key, (Texture2D)backgroundRequest.asset);
            }

            yield return Resources.UnloadUnusedAssets();
        }
    }
}
