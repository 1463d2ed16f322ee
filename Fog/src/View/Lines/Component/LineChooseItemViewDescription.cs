/*
 * Runtime data for one answer view, filled in by LineChooseView: the item key, the owning view and
 * the instantiated prefab.
 */
using ALDERIX.Core.Description;

namespace Fog.View.Lines.Component
{
    public sealed class LineChooseItemViewDescription : DescriptionBase
    {
        public LineChooseItemViewDescription()
        {
        }

        public string ItemId { get; set; }

        public LineChooseView View { get; set; }

        public LineChooseItemViewComponent Component { get; set; }
    }
}
