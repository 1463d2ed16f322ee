/*
 * Describes a story's content: the quest table keyed by quest name, text JSON paths keyed by
 * language, loaded text entries keyed by text id, and the id of the next story. Build turns it
 * into a Story element, and the lookups resolve the text path for the current language and single
 * text entries.
 */
using Fog.Model.Paths;
using Fog.Model.Texts;
using JetBrains.Annotations;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Element;
using ALDERIX.Core.Manager;

namespace Fog.Model.Stories
{
    public sealed class StoryDescription : ElementDescription
    {
        // NOTE: Serialize only.
        public CollectionDictionary<string, PathDescription> TextPaths { get; } = new CollectionDictionary<string, PathDescription>();
        public CollectionDictionary<string, StoryQuestDescription> Quests { get; } = new CollectionDictionary<string, StoryQuestDescription>();

        public CollectionDictionary<string, TextDescription> Texts { get; } = new CollectionDictionary<string, TextDescription>();

        public string NextStory { get; set; }

        public override IElement Build(IManager manager)
        {
            return new Story(manager, this);
        }

        // NOTE: Runtime only.
        public PathDescription GetTextPathDescription(IManager manager)
        {
            // Indexed by the language the language manager currently holds, so TextPaths needs an
            // entry for that language.
            return TextPaths[manager.Get<Language.LanguageManager>().Description.Language];
        }


        [CanBeNull]
        public TextDescription GetTextDescription(string textId)
        {
            // An unknown id can give null, as the attribute marks, so callers must check.
            return Texts.TryGet(textId);
        }
    }
}
