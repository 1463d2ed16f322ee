/*
 * Holds the Inspector-edited StoryViewDescription. OnCreateDescription returns a view entity
 * description that contains it as its only component, keyed by its Id.
 */
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Stories
{
    public sealed class StoryViewComponent : ViewComponent
    {
        [SerializeField]
        private StoryViewDescription m_story = new StoryViewDescription();

        public StoryViewDescription Story
        {
            get { return m_story; }
            set { m_story = value; }
        }
        
        protected override ViewEntityDescription OnCreateDescription()
        {
            var result = new ViewEntityDescription();
            
            result.Components.Add(m_story.Id, m_story);

            return result;
        }
    }
}
