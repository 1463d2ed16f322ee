using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Property;
using UnityEngine;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// Points component class.
    /// </summary>
    public sealed class Points : Component<PointsDescription>
    {
        /// <summary>
        /// Gets the first points part.
        /// </summary>
        public StatusPart First { get; }

        /// <summary>
        /// Gets the second points part.
        /// </summary>
        public StatusPart Second { get; }

        /// <summary>
        /// Creates points instance.
        /// </summary>
        /// <param name="entity">The entity instance.</param>
        /// <param name="description">The description instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="entity"/> is null.
        /// Thrown when <paramref name="description"/> is null.
        /// </exception>
        public Points(IEntity entity, PointsDescription description) : base(entity, description)
        {
            // The parts are built here but only start working when OnInitialize runs.
            First = new StatusPart(Manager, description.First);
            Second = new StatusPart(Manager, description.Second);

            var firstProperty = new Property<float>(0F);
            var secondProperty = new Property<float>(0F);

            // The first and second properties read their part's value live and store nothing
            // themselves.
            firstProperty.ValueGet += current => First.Value;
            secondProperty.ValueGet += current => Second.Value;

            // These names are the ones modifiers look up, so a property key in the description
            // that is also "first" or "second" would clash with them.
            Properties.Add("first", firstProperty);
            Properties.Add("second", secondProperty);

            foreach (var pair in description.Properties)
            {
                // Each property starts at its described value.
                var property = new Property<float>(pair.Value.Value);

                // Every set passes through the clamp, so stored points never go below 0.
                property.ValueSet += OnPropertyValueSet;

                Properties.Add(pair.Key, property);
            }
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();

            First.Initialize();
            Second.Initialize();
        }

        /// <inheritdoc />
        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            First.Uninitialize();
            Second.Uninitialize();
        }

        private float OnPropertyValueSet(float current, float value)
        {
            // Values are clamped to zero or more with no upper limit, so -3 becomes 0 and 1000
            // stays 1000.
            return Mathf.Clamp(value, 0, float.PositiveInfinity);
        }
    }
}
