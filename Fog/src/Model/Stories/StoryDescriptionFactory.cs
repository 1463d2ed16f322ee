/*
 * Registers builders that create empty StoryManagerDescription and StoryEpisodeDescription objects
 * for the description factory. These are the two description types here that carry a SerializeType
 * name.
 */
using System.Diagnostics.CodeAnalysis;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Stories
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public sealed class StoryDescriptionFactory : DescriptionFactoryDescription
    {
        public StoryDescriptionFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Add<StoryManagerDescription>(new Builder<StoryManagerDescription>(() => new StoryManagerDescription()));
            Add<StoryEpisodeDescription>(new Builder<StoryEpisodeDescription>(() => new StoryEpisodeDescription()));
        }
    }
}
