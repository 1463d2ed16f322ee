/*
 * Settings for a choice line, stored as line_choose: the selectable entries keyed by string, and
 * the key of the selected one, which LineChoose copies on creation and keeps in sync.
 */
using ALDERIX.Core.Collections;
using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    [SerializeType("line_choose")]
    public sealed class LineChooseDescription : ComponentDescription
    {
        public CollectionDictionary<string, LineChooseItemDescription> Items { get; } = new CollectionDictionary<string, LineChooseItemDescription>();

        public LineChooseDescription()
        {
        }
        
        public string SelectedItem { get; set; }

        public override IComponent Build(IEntity entity)
        {
            return new LineChoose(entity, this);
        }
    }
}
