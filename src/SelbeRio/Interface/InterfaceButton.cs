/*
 * Declares an empty MonoBehaviour component with no members.
 */
using UnityEngine;

namespace SelbeRio.Interface {
    public class InterfaceButton : MonoBehaviour {
    }
}
