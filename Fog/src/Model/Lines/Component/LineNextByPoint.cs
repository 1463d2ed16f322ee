using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using Fog.Model.Player;
using Fog.Model.Quests;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Represents line next by point component.
    /// </summary>
    public sealed class LineNextByPoint : ALDERIX.Ecs.Component.Component<LineNextByPointDescription>, ILineComponent
    {
        /// <summary>
        /// Creates new instance of <see cref="LineNextByPoint"/>.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="description">The description.</param>
        /// <exception cref="ArgumentNullException">Throws when required argument is null.</exception>
        public LineNextByPoint(IEntity entity, LineNextByPointDescription description) : base(entity, description)
        {
        }

        /// <summary>
        /// The first comparer that holds picks the next line, and Description.Line is used when
        /// none hold.
        /// </summary>
        public void Execute(Quest quest)
        {
            Player.Player player = Manager.Get<PlayerManager>().Player;

            foreach (System.Collections.Generic.KeyValuePair<string, LineNextByPointCompareDescription> pair in Description.Comparers)
            {
                LineNextByPointCompareDescription comparer = pair.Value;
                // A new comparer is built on every call, so changes to the description take effect
                // the next time it runs.
                ALDERIX.Ecs.Comparer.IComparer compare = comparer.GetComparer();

                if (compare.Compare(player))
                {
                    quest.Next(comparer.Line);
                    return;
                }
            }

            quest.Next(Description.Line);
        }
    }
}
