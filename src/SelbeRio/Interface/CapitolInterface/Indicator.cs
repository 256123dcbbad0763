/*
 * Base for the marker that CapitolInterface moves onto the selected element.
 */
using UnityEngine;

namespace SelbeRio.Interface.CapitolInterface
{
	public abstract class Indicator : MonoBehaviour {

        public abstract void UpdateIndicator(Element interfaceElement);
	}
}
