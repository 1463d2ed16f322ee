/*
 * Loads the item catalogue at startup. InitializeAsync reads the JSON text asset named by the
 * description's Items path from Resources and deserializes it into Items, keyed by string. It then
 * loads each item's sprite in turn. OnUninitialize empties the dictionary again.
 */
using System.Collections;
using UnityEngine;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Core.Description;
using ALDERIX.Unity.Initialize;

namespace Fog.Model.Items
{
    public sealed class ItemManager : ManagerElement<ItemManagerDescription>, IInitializeAsync
    {
        public CollectionDictionary<string, ItemDescription> Items { get; } = new CollectionDictionary<string, ItemDescription>();

        public ItemManager(IManager manager, ItemManagerDescription description) : base(manager, description)
        {
        }

        public IEnumerator InitializeAsync()
        {
            ResourceRequest request = Resources.LoadAsync(Description.Items.Path);

            // Yielding the request suspends the coroutine until Unity finishes the load, so
            // request.asset is set on the next line.
            yield return request;

            TextAsset textAsset = (TextAsset)request.asset;
            SerializeDataJson textData = new SerializeDataJson(textAsset.name, textAsset.text);
            ItemDescriptionSerializer serializer = new ItemDescriptionSerializer(Manager.FactoryManager);
            Builder<ItemDescription> builder = new Builder<ItemDescription>(() => new ItemDescription());

            DescriptionSerializerJsonUtility.Deserialize(Items, textData, serializer, builder);

            foreach (var pair in Items)
            {
                ResourceRequest requestSprite = Resources.LoadAsync<Sprite>(pair.Value.Image.Path);

                yield return requestSprite;

                // A missing sprite is skipped rather than failing initialization; the item then
                // keeps a null Sprite.
                if (requestSprite.asset != null)
                {
                    pair.Value.Sprite = (Sprite)requestSprite.asset;
                }
            }
            
            // Frees resources that nothing references any more and waits for that to finish before
            // the coroutine ends.
            yield return Resources.UnloadUnusedAssets();
        }
        
        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Items.Clear();
        }
    }
}
