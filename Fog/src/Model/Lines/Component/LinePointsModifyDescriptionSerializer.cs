using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Ecs.Value.Operator;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line points modify description serializer class.
    /// </summary>
    public sealed class LinePointsModifyDescriptionSerializer : DescriptionSerializerJson<LinePointsModifyDescription>
    {
        /// <summary>
        /// Creates line points modify description serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public LinePointsModifyDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LinePointsModifyDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            result["name"] = target.Name;
            result["value"] = target.Value;
            // The operator is stored as its integer value, so renumbering the enum would change
            // the meaning of saved data.
            result["operator"] = (int)target.Operator;

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LinePointsModifyDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            target.Name = data.TryGet("name", string.Empty);
            // A missing value reads as 0, which leaves the property unchanged under an add
            // operator.
            target.Value = data.TryGet("value", 0.0F);
            // A missing operator reads as the enum member whose value is 0.
            target.Operator = (ValueOperatorType)data.TryGet("operator", 0);
        }
    }
}
