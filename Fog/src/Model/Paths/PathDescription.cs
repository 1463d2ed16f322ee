using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Paths
{
    /// <summary>
    /// Path description class.
    /// </summary>
    public sealed class PathDescription : DescriptionBase
    {
        /// <summary>
        /// Creates path description instance.
        /// </summary>
        public PathDescription()
        {
        }

        /// <summary>
        /// Gets or sets path.
        /// </summary>
        public string Path { get; set; }
    }
}
