/*
 * One choice entry: the line it leads to, its Text, and an optional inventory item that LineChoose
 * removes when this entry is picked.
 */
using ALDERIX.Core.Description;

namespace Fog.Model.Lines.Component
{
    public sealed class LineChooseItemDescription : DescriptionBase
    {
        public LineChooseItemDescription()
        {
        }
        
        public string Line { get; set; }
        public string Text { get; set; }
        public string RemoveItem { get; set; }
    }
}
