using ALDERIX.Core.Collections;
using ALDERIX.Core.Description;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// A status part follows the points property named Property and takes one of its States.
    /// </summary>
    public sealed class StatusPartDescription : DescriptionBase
    {
        public string Property { get; set; }
        public CollectionDictionary<string, StatusStateDescription> States { get; } = new CollectionDictionary<string, StatusStateDescription>();
    }
}
