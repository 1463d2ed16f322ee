using System.Collections.Generic;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using Fog.Model.Player;
using Fog.Model.Quests;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Represents line next by item component.
    /// </summary>
    public sealed class LineNextByItem : ALDERIX.Ecs.Component.Component<LineNextByItemDescription>, ILineComponent
    {
        /// <summary>
        /// Creates new instance of <see cref="LineNextByItem"/>.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="description">The description.</param>
        /// <exception cref="ArgumentNullException">Throws when required argument is null.</exception>
        public LineNextByItem(IEntity entity, LineNextByItemDescription description) : base(entity, description)
        {
        }

        /// <summary>
        /// The first comparer that matches picks the next line, and Description.Line is used when
        /// none match.
        /// </summary>
        public void Execute(Quest quest)
        {
            Player.Player player = Manager.Get<PlayerManager>().Player;

            // Comparers are checked in the dictionary's enumeration order, which decides the
            // winner when several match.
            foreach (KeyValuePair<string, LineNextByItemComparerDescription> pair in Description.Comparers)
            {
                LineNextByItemComparerDescription comparer = pair.Value;

                if (comparer.Compare(player))
                {
                    quest.Next(comparer.Line);
                    return;
                }
            }

            quest.Next(Description.Line);
        }
    }
}
