/*
 * A memberless component: attached objects gain no Start or Update behaviour.
 */
using UnityEngine;

public class cooltitleEffect : MonoBehaviour
{
}
