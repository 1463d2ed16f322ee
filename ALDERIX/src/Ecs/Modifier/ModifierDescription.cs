using ALDERIX.Core.Description;

namespace ALDERIX.Ecs.Modifier
{
    /// <summary>
    /// Describes a change and makes a modifier for it.
    /// </summary>
    public abstract class ModifierDescription : DescriptionBase
    {
        public abstract IModifier GetModifier();
    }
}
