/*
 * Binds StateElement switching to a UI Selectable through StateSelectableData presets.
 */
using UnityEngine.UI;

namespace ALDERIX.State.UI
{
    public sealed class StateSelectable : StateElement<Selectable, StateSelectableData>
    {
    }
}
