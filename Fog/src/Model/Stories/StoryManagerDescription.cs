/*
 * Configures the story manager with episode descriptions keyed by episode id and the id of the
 * first episode. The base is given the StoryManager type, and Build creates a StoryManager bound
 * to this description.
 */
using System.Diagnostics.CodeAnalysis;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Description;
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Stories
{
    [SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
    [SerializeType("story_manager")]
    public sealed class StoryManagerDescription : ManagerElementDescription
    {
        public StoryManagerDescription() : base(typeof(StoryManager))
        {
        }

        /// <summary>
        /// Keys are the episode ids passed to StoryManager.StartEpisode.
        /// </summary>
        public CollectionDictionary<string, StoryEpisodeDescription> Episodes { get; } = new CollectionDictionary<string, StoryEpisodeDescription>();

        public string FirstEpisode { get; set; }

        public override IManagerElement Build(IManager manager)
        {
            return new StoryManager(manager, this);
        }
    }
}
