/*
 * Binds StateElement switching to a Behaviour's enabled flag through StateBehaviourData presets.
 */
namespace ALDERIX.State.Component
{
    public sealed class StateBehaviour : StateElement<UnityEngine.Behaviour, StateBehaviourData>
    {
    }
}
