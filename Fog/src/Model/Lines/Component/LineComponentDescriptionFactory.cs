/*
 * Registers a builder with the description factory base for each of fifteen line component
 * description types, so each type can be created here as an empty instance by its parameterless
 * constructor.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Lines.Component
{
    public sealed class LineComponentDescriptionFactory : DescriptionFactoryDescription
    {
        public LineComponentDescriptionFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            // Each lambda constructs a new object every time it is invoked.
            // LineComponentSerializerFactory gives serializers to the same fifteen types plus
            // LineChooseItemDescription.
            Add(new Builder<LineChooseDescription>(() => new LineChooseDescription()));
            Add(new Builder<LineNextDescription>(() => new LineNextDescription()));
            Add(new Builder<LineTextDescription>(() => new LineTextDescription()));
            Add(new Builder<LinePointsDescription>(() => new LinePointsDescription()));
            Add(new Builder<LinePointsModifyDescription>(() => new LinePointsModifyDescription()));
            Add(new Builder<LinePointsSetDescription>(() => new LinePointsSetDescription()));
            Add(new Builder<LineNextByPointDescription>(() => new LineNextByPointDescription()));
            Add(new Builder<LineNextByPointCompareDescription>(() => new LineNextByPointCompareDescription()));
            Add(new Builder<LineInventoryAddDescription>(() => new LineInventoryAddDescription()));
            Add(new Builder<LineInventoryRemoveDescription>(() => new LineInventoryRemoveDescription()));
            Add(new Builder<LineNextByItemDescription>(() => new LineNextByItemDescription()));
            Add(new Builder<LineToQuestsDescription>(() => new LineToQuestsDescription()));
            Add(new Builder<LineToStoryDescription>(() => new LineToStoryDescription()));
            Add(new Builder<LineBackgroundDescription>(() => new LineBackgroundDescription()));
            Add(new Builder<LineAdDescription>(() => new LineAdDescription()));
        }
    }
}
