/*
 * Binds StateElement switching to a RectTransform through StateRectTransformData presets.
 */
using UnityEngine;

namespace ALDERIX.State.UI
{
    public sealed class StateRectTransform : StateElement<RectTransform, StateRectTransformData>
    {
    }
}
