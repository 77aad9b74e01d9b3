/*
 * Empty MonoBehaviour with only a parameterless constructor.
 */
using UnityEngine;

public class GetCrownAnim : MonoBehaviour
{
    public GetCrownAnim()
    {
    }
}
