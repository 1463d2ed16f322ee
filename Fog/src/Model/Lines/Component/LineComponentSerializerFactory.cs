/*
 * Maps each of sixteen line component description types to a SerializerBuilder. Each builder's
 * lambda constructs the matching JSON serializer from the IFactoryManager it is handed. All
 * registrations happen in the constructor, on the Builders collection of
 * SerializerFactoryDescription, keyed by the type argument given to Add.
 * LineNextByItemComparerDescription has no entry, because LineNextByItemDescriptionSerializer
 * constructs its comparer serializer itself.
 */
using System;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Represents line component serializer factory.
    /// </summary>
    public sealed class LineComponentSerializerFactory : SerializerFactoryDescription
    {
        /// <summary>
        /// Creates new instance of <see cref="LineComponentSerializerFactory"/>.
        /// </summary>
        /// <param name="serializeManager">The serialize manager.</param>
        /// <exception cref="ArgumentNullException">Throws when required argument is null.</exception>
        public LineComponentSerializerFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            // The serializer receives whichever IFactoryManager the builder passes when it invokes
            // the lambda, not the serializeManager given to this constructor. Adding a new line
            // component means one line here, with the description type as the type argument and
            // its serializer in the lambda.
            Builders.Add<LineChooseDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineChooseDescriptionSerializer(manager); }));
            // LineChooseItemDescription is registered here, although
            // LineComponentDescriptionFactory has no builder for it.
            Builders.Add<LineChooseItemDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineChooseItemDescriptionSerializer(manager); }));
            Builders.Add<LineNextDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineNextDescriptionSerializer(manager); }));
            Builders.Add<LineTextDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineTextDescriptionSerializer(manager); }));
            Builders.Add<LinePointsDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LinePointsDescriptionSerializer(manager); }));
            Builders.Add<LinePointsModifyDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LinePointsModifyDescriptionSerializer(manager); }));
            Builders.Add<LinePointsSetDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LinePointsSetDescriptionSerializer(manager); }));
            Builders.Add<LineNextByPointDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineNextByPointDescriptionSerializer(manager); }));
            Builders.Add<LineNextByPointCompareDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineNextByPointCompareDescriptionSerializer(manager); }));
            Builders.Add<LineInventoryAddDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineInventoryAddDescriptionSerializer(manager); }));
            Builders.Add<LineInventoryRemoveDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineInventoryRemoveDescriptionSerializer(manager); }));
            Builders.Add<LineNextByItemDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineNextByItemDescriptionSerializer(manager); }));
            Builders.Add<LineToStoryDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineToStoryDescriptionSerializer(manager); }));
            Builders.Add<LineToQuestsDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineToQuestsDescriptionSerializer(manager); }));
            Builders.Add<LineBackgroundDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineBackgroundDescriptionSerializer(manager); }));
            Builders.Add<LineAdDescription>(new SerializerBuilder((IFactoryManager manager) => { return new LineAdDescriptionSerializer(manager); }));
        }
    }
}
