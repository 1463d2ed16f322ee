/*
 * Loads the text table for the current language. InitializeAsync resolves the language's file path
 * through the description, loads that JSON text asset from Resources, and deserializes its entries
 * into Texts, keyed by string. OnUninitialize clears the table, so texts must be loaded again
 * after reinitializing.
 */
using System.Collections;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Manager;
using ALDERIX.Core.Collections;
using Fog.Model.Texts;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Core.Description;
using ALDERIX.Unity.Initialize;

namespace Fog.Model.Language
{
    public sealed class LanguageManager : ManagerElement<LanguageManagerDescription>, IInitializeAsync
    {
        public CollectionDictionary<string, TextDescription> Texts { get; } = new CollectionDictionary<string, TextDescription>();

        public LanguageManager(IManager manager, LanguageManagerDescription description) : base(manager, description)
        {
        }

        public IEnumerator InitializeAsync()
        {
            // The path comes from the language set on the LanguageManager registered in the
            // manager, and that language must have an entry in Description.Texts.
            var request = UnityEngine.Resources.LoadAsync(Description.GetTextDescription(Manager).Path);

            yield return request;

            var textAsset = (UnityEngine.TextAsset)request.asset;
            var textData = new SerializeDataJson(textAsset.name, textAsset.text);
            var serializer = new TextDescriptionSerializer(Manager.FactoryManager);
            var builder = new Builder<TextDescription>(() => new TextDescription());

            DescriptionSerializerJsonUtility.Deserialize(Texts, textData, serializer, builder);

            yield return UnityEngine.Resources.UnloadUnusedAssets();
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Texts.Clear();
        }
    }
}
