using System.Collections;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.Coroutine;
using Fog.Model.Player;
using Fog.Model.Quests;
using Fog.Model.Stories;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Represents line next component.
    /// </summary>
    public sealed class LineNext : ALDERIX.Ecs.Component.Component<LineNextDescription>, ILineComponent
    {
        /// <summary>
        /// Creates new instance of <see cref="LineNext"/>.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="description">The description.</param>
        /// <exception cref="ArgumentNullException">Throws when required argument is null.</exception>
        public LineNext(IEntity entity, LineNextDescription description) : base(entity, description)
        {
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();

            if (!Manager.Get<PlayerManager>().Rebuilding && Description.Auto)
            {
                // The coroutine is not started during a rebuild, so an auto line never advances
                // the story while state is being restored.
                Manager.Get<CoroutineManager>().Start(AutoNext());
            }
        }

        public void Execute(Quest quest)
        {
            // An auto line is advanced by AutoNext instead, so it is skipped here to avoid
            // advancing twice.
            if (!Description.Auto)
            {
                quest.Next(Description.Line);
            }
        }

        private IEnumerator AutoNext()
        {
            // Waits one frame so initialization finishes before the quest moves on.
            yield return null;
            Manager.Get<StoryManager>().Story.Quest.Next(Description.Line);
        }
    }
}
