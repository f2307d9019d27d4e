/*
 * A memberless component; the head carries it with no effect.
 */
using UnityEngine;

public class eyelids1 : MonoBehaviour
{
}
