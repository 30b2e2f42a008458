/*
 * Declares an empty MonoBehaviour component with no fields or behaviour.
 */
using UnityEngine;

namespace UnitySampleAssets.Effects
{
    public class WaterHoseParticles : MonoBehaviour
    {
    }
}
