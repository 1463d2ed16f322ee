/*
 * Binds StateElement switching to a UI Graphic through StateGraphicData presets.
 */
using UnityEngine.UI;

namespace ALDERIX.State.UI
{
    public sealed class StateGraphic : StateElement<Graphic, StateGraphicData>
    {
    }
}
