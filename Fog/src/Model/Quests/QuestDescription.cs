/*
 * Data for one quest as loaded from resources: language-keyed paths to text files, keyed paths to
 * background textures, and the line table. Texts and Backgrounds are not read from the quest JSON.
 * QuestDescriptionCoroutine fills them after loading the files those paths point to. Build turns
 * the description into a Quest.
 */
using Fog.Model.Language;
using Fog.Model.Lines;
using Fog.Model.Paths;
using Fog.Model.Texts;
using JetBrains.Annotations;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Manager;
using UnityEngine;
using IEntity = ALDERIX.Ecs.Entity.IEntity;
using EntityDescription = ALDERIX.Ecs.Entity.EntityDescription;

namespace Fog.Model.Quests
{
    public sealed class QuestDescription : EntityDescription
    {
        public CollectionDictionary<string, PathDescription> TextPaths { get; } = new CollectionDictionary<string, PathDescription>();
        public CollectionDictionary<string, PathDescription> BackgroundPaths { get; } = new CollectionDictionary<string, PathDescription>();
        public CollectionDictionary<string, LineDescription> Lines { get; } = new CollectionDictionary<string, LineDescription>();
        public CollectionDictionary<string, TextDescription> Texts { get; } = new CollectionDictionary<string, TextDescription>();
        public CollectionDictionary<string, Texture2D> Backgrounds { get; } = new CollectionDictionary<string, Texture2D>();

        public override IEntity Build(IManager manager)
        {
            return new Quest(manager, this);
        }
        
        /// <summary>
        /// Picks the text file for the LanguageManager's current language, so TextPaths needs an
        /// entry keyed by that language.
        /// </summary>
        public PathDescription GetTextPathDescription(IManager manager)
        {
            var languageManager = manager.Get<LanguageManager>();

            return TextPaths[languageManager.Description.Language];
        }

        /// <summary>
        /// Returns null when no text has this id.
        /// </summary>
        [CanBeNull]
        public TextDescription GetTextDescription(string textId)
        {
            return Texts.TryGet(textId);
        }
    }
}
