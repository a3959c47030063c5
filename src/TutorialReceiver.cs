/*
 * An empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace Alritix.AOM
{
    public class TutorialReceiver : MonoBehaviour
    {
    }
}
