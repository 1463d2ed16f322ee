/*
 * Base for entities. The constructor builds each described component with this entity and stores
 * it under the same key. Initialize runs the base step and then the components in order;
 * uninitialize runs the base step and then the components in reverse.
 */
using System.Collections.Generic;
using System.Linq;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Element;
using ALDERIX.Core.Manager;
using ALDERIX.Ecs.Component;

namespace ALDERIX.Ecs.Entity
{
    /// <summary>
    /// Builds one component per entry of Description.Components, under the same key, when
    /// constructed; initializes them in order and uninitializes them in reverse.
    /// </summary>
    public abstract class Entity<TDescription> : Element<TDescription>, IEntity where TDescription : EntityDescription
    {
        protected Entity(IManager manager, TDescription description) : base(manager, description)
        {
            foreach (KeyValuePair<string, ComponentDescription> pair in description.Components)
            {
                // Build receives this before any subclass constructor body has run, so a component
                // must not rely on state that a subclass sets there.
                Components.Add(pair.Key, pair.Value.Build(this));
            }
        }

        public CollectionDictionary<string, IComponent> Components { get; } = new CollectionDictionary<string, IComponent>();

        public EntityDescription GetDescription()
        {
            return Description;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // ToList enumerates a copy, so a component that adds or removes entries while
            // initializing does not disturb this loop.
            foreach (KeyValuePair<string, IComponent> pair in Components.ToList())
            {
                pair.Value.Initialize();
            }
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            foreach (KeyValuePair<string, IComponent> pair in Components.Reverse().ToList())
            {
                pair.Value.Uninitialize();
            }
        }
    }
}
