/*
 * Binds StateElement switching to a GameObject through presets of its active flag, tag and layer.
 */
using UnityEngine;

namespace ALDERIX.State.GameObjects
{
    public sealed class StateGameObject : StateElement<GameObject, StateGameObjectData>
    {
    }
}
