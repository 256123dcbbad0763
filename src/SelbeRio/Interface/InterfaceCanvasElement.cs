/*
 * Abstract base for canvas elements: subclasses implement closeMe and Activate and call
 * dispatchClosed to raise Closed; Awake is virtual for overrides.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SelbeRio.Interface {
    public abstract class InterfaceCanvasElement : MonoBehaviour {

        public event UnityAction Closed;

        protected virtual void Awake() {
        }

        public abstract void closeMe();

        public abstract void Activate();

        protected void dispatchClosed() {
            if (Closed != null)
                Closed();
        }
    }
}
