/*
 * Binds StateElement switching to a Transform through presets of local position, rotation and
 * scale.
 */
using UnityEngine;

namespace ALDERIX.State.Component
{
    public sealed class StateTransform : StateElement<Transform, StateTransformData>
    {
    }
}
