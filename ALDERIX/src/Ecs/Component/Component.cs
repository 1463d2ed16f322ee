/*
 * Base for components. The constructor throws on a null entity before the base call, then gives
 * the entity's Manager to Element, so the component shares its entity's manager; it also keeps the
 * entity itself.
 */
using System;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Element;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Property;

namespace ALDERIX.Ecs.Component
{
    /// <summary>
    /// A component built for an entity; its manager is the entity's.
    /// </summary>
    public abstract class Component<TDescription> : Element<TDescription>, IComponent where TDescription : ComponentDescription
    {
        protected Component(IEntity entity, TDescription description)
            : base((entity ?? throw new ArgumentNullException(nameof(entity))).Manager, description)
        {
            Entity = entity;
        }

        public IEntity Entity { get; }

        /// <summary>
        /// EntityPropertyFinderByType looks properties up here by name.
        /// </summary>
        public CollectionDictionary<string, IProperty> Properties { get; } = new CollectionDictionary<string, IProperty>();
    }
}
