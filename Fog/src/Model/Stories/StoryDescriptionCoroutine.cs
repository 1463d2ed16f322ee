/*
 * Loads one story in three sequential stages, each waiting on a Unity resource request. The story
 * JSON is deserialized into Description, the text JSON for the current language is read into
 * Description.Texts, and every card sprite of every quest is loaded and stored on its card. The
 * stages must run in this order because the text path comes from the deserialized TextPaths and
 * the cards from the deserialized Quests. Callers yield on the coroutine and then read the filled
 * Description.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Fog.Model.Paths;
using Fog.Model.Texts;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Unity.Coroutine;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Fog.Model.Stories
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public sealed class StoryDescriptionCoroutine : CoroutineBase
    {
        public StoryDescriptionCoroutine(IManager manager, string id, PathDescription path)
        {
            Manager = manager;
            Id = id;
            Path = path;
        }

        public IManager Manager { get; }
        public string Id { get; }
        public PathDescription Path { get; }

        /// <summary>
        /// Created once and filled in place; read it only after the coroutine has finished.
        /// </summary>
        public StoryDescription Description { get; } = new StoryDescription();

        protected override IEnumerator Enumerator()
        {
            // Load story description json.
            ResourceRequest storyRequest = Resources.LoadAsync(Path.Path);

            yield return storyRequest;

            // If no resource exists at the path, the asset is null and reading its text throws.
            TextAsset storyAsset = (TextAsset)storyRequest.asset;

            SerializeDataJson storyData = new SerializeDataJson(Id, storyAsset.text);

            StoryDescriptionSerializer storySerializer = new StoryDescriptionSerializer(Manager.FactoryManager);

            storySerializer.Deserialize(Description, storyData);

            // Load text description json.
            PathDescription textPath = Description.GetTextPathDescription(Manager);

            ResourceRequest textRequest = Resources.LoadAsync(textPath.Path);

            yield return textRequest;

            TextAsset textAsset = (TextAsset)textRequest.asset;

            // The text asset's own name is used as the data id, unlike the story data, which uses
            // Id.
            SerializeDataJson textData = new SerializeDataJson(textAsset.name, textAsset.text);

            TextDescriptionSerializer textSerializer = new TextDescriptionSerializer(Manager.FactoryManager);
            Builder<TextDescription> textBuilder = new Builder<TextDescription>(() => new TextDescription());

            DescriptionSerializerJsonUtility.Deserialize(Description.Texts, textData, textSerializer, textBuilder);

            // Load custom cards.
            foreach (StoryQuestDescription quest in Description.Quests.AsDictionary().Values)
            {
                // Sprites load one request at a time: two quests with three cards each mean six
                // requests waited on in turn.
                foreach (KeyValuePair<string, StoryQuestCardDescription> pair in quest.Cards)
                {
                    ResourceRequest spriteRequest = Resources.LoadAsync<Sprite>(pair.Value.Path);

                    yield return spriteRequest;

                    pair.Value.Sprite = (Sprite)spriteRequest.asset;
                }
            }

            // Frees assets no longer referenced once all loading is done.
            yield return Resources.UnloadUnusedAssets();
        }
    }
}
