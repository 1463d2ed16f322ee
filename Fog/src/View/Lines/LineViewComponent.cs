/*
 * Base for line views; Line must be assigned before the entity initializes, since the line view
 * components read it then.
 */
using Fog.Model.Lines;
using ALDERIX.Unity.View;

namespace Fog.View.Lines
{
    public abstract class LineViewComponent : ViewComponent
    {
        protected LineViewComponent()
        {
        }

        public Line Line { get; set; }
    }
}
