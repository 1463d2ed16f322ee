/*
 * Converts a LineNextByPointCompareDescription to and from JSON, covering the target line, the
 * points property name, the float threshold and the comparison kind. The enum is stored as its
 * integer value, so reordering ValueComparerType members without explicit values would change what
 * saved data means.
 */
using System;
using System.Collections.Generic;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Ecs.Value.Comparer;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Represents points compare description serializer.
    /// </summary>
    public sealed class LineNextByPointCompareDescriptionSerializer : DescriptionSerializerJson<LineNextByPointCompareDescription>
    {
        /// <summary>
        /// Creates new instance of <see cref="LineNextByPointCompareDescriptionSerializer"/>.
        /// </summary>
        /// <param name="factoryManager">The manager.</param>
        /// <exception cref="ArgumentNullException">Throws when required argument is null.</exception>
        public LineNextByPointCompareDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LineNextByPointCompareDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["line"] = target.Line;
            data["name"] = target.Name;
            data["value"] = target.Value;
            data["comparer"] = (int)target.Comparer;

            return data;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LineNextByPointCompareDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            target.Line = data.TryGet("line", String.Empty);
            target.Name = data.TryGet("name", String.Empty);
            // A missing value reads as 0F, so the comparison is made against zero.
            target.Value = data.TryGet("value", 0F);
            // An absent comparer key reads as 0 and is cast back, so it maps to whichever
            // ValueComparerType member has underlying value 0.
            target.Comparer = (ValueComparerType)data.TryGet<int>("comparer", 0);
        }
    }
}
