using Fog.Model.Lines.Component;
using Fog.Model.Quests;
using System;
using System.Collections.Generic;
using ALDERIX.Core.Manager;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines
{
    /// <summary>
    /// Line class.
    /// </summary>
    public sealed class Line : Entity<LineDescription>
    {
        /// <summary>
        /// Creates line instance.
        /// </summary>
        /// <param name="manager">The manager instance.</param>
        /// <param name="description">The description instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="manager"/> is null.
        /// Thrown when <paramref name="description"/> is null.
        /// </exception>
        public Line(IManager manager, LineDescription description) : base(manager, description)
        {
        }

        /// <summary>
        /// Execute current lines.
        /// </summary>
        /// <param name="quest"></param>
        public void Execute(Quest quest)
        {
            // Only components that implement ILineComponent run; text and next-line components are
            // skipped.
            foreach (KeyValuePair<string, IComponent> pair in Components)
            {
                if (!(pair.Value is ILineComponent line))
                {
                    continue;
                }

                // The order follows the Components dictionary, so components that start stories or
                // quests may run before the ones after them.
                line.Execute(quest);
            }
        }
    }
}
