/*
 * Binds StateElement switching to a UI Image through StateImageData presets.
 */
using UnityEngine.UI;

namespace ALDERIX.State.UI
{
    public sealed class StateImage : StateElement<Image, StateImageData>
    {
    }
}
