using ALDERIX.Core.Description;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// A state of a status part: reached when the followed points reach Value; Name is a language
    /// text key.
    /// </summary>
    public sealed class StatusStateDescription : DescriptionBase
    {
        public string Name { get; set; }
        public float Value { get; set; }
    }
}
