/*
 * Shows one of two markers depending on the selected element's type: indicators[1] for games and
 * indicators[0] for every other type, so the array needs two entries.
 */
using UnityEngine;

namespace SelbeRio.Interface.CapitolInterface {
    public class InterfaceIndicator : Indicator {
        public GameObject[] indicators;
        public override void UpdateIndicator(Element interfaceElement) {
            if(interfaceElement.type == CapElementType.GAME) {
                indicators[0].SetActive(false);
                indicators[1].SetActive(true);
            } else {
                indicators[1].SetActive(false);
                indicators[0].SetActive(true);
            }

        }
    }
}
