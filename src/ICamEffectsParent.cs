/*
 * Common base type, so CamControl can toggle different effect components through one array.
 */
using UnityEngine;

public abstract class ICamEffectsParent : MonoBehaviour
{
}
