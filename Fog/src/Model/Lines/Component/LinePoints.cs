using System;
using System.Collections.Generic;
using Fog.Model.Player;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Modifier;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line points class.
    /// </summary>
    public sealed class LinePoints : Component<LinePointsDescription>, ILineComponent
    {
        /// <summary>
        /// Creates line points instance.
        /// </summary>
        /// <param name="entity">The entity instance.</param>
        /// <param name="description">The description instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="entity"/> is null.
        /// Thrown when <paramref name="description"/> is null.
        /// </exception>
        public LinePoints(IEntity entity, LinePointsDescription description) : base(entity, description)
        {
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // While the player is being rebuilt the modifiers are skipped, so loading a saved
            // player does not apply a line's points a second time.
            PlayerManager playerManager = Manager.Get<PlayerManager>();

            if (!playerManager.Rebuilding)
            {
                Player.Player player = playerManager.Player;

                // Each modifier is built fresh from its description and applied once, when the
                // line component initializes, not when Execute runs.
                foreach (KeyValuePair<string, ModifierDescription> pair in Description.Modifiers)
                {
                    pair.Value.GetModifier().Apply(player);
                }
            }
        }

        /// <inheritdoc />
        public void Execute(Quests.Quest quest)
        {
        }
    }
}
