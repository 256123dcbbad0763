/*
 * Drives a side-scrolling flapping character. Each left click adds an upward force unless the
 * click ray hits an object carrying one of the listed components. LateUpdate holds the horizontal
 * speed and limits the body's rotation. While dead is set, the body is kinematic and LateUpdate
 * leaves it alone; Init clears dead.
 */
using SelbeRio.Common;
using UnityEngine;

namespace SelbeRio.Characters
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class FlappyChar : MonoBehaviour
    {
        
        /// <summary>
        /// Component names looked up on the clicked collider's object; a match means the click
        /// belongs to that object and no flap is added.
        /// </summary>
        public string[] hitExceptionScriptNames = new[] { "GameCloseButton" };

        public float forceToAdd = 2f;

        public float speed = 4f;

        public bool dead = true;

        private Rigidbody2D body;

        protected void Awake()
        {
            body = gameObject.GetComponent<Rigidbody2D>();
        }

        public void Init()
        {
            dead = false;
        }

        private bool checkHit(RaycastHit2D hit)
        {
            return hit.collider != null;
        }

        // Update is called once per frame
        private void Update()
        {
            if (dead)
            {
                body.isKinematic = true;
            }
            else
            {
                body.isKinematic = false;
            }

            if (Input.GetMouseButtonDown(0))
            {
                // The click position comes from EDUCam and is cast through the main camera to find
                // what was clicked.
                Vector3 clickPos = EDUCam.Instance.mousePosition;
                Ray ray = UnityEngine.Camera.main.ScreenPointToRay(clickPos);
                RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);

                if (checkHit(hit))
                {
                    foreach(string cmpName in this.hitExceptionScriptNames)
                    {
                        var childComp = hit.collider.gameObject.GetComponent(cmpName);
                        if (childComp != null)
                        {
                            return;
                        }
                    }
                }
                
                    // A miss, or a hit without any exception component, falls through to the flap.
                    body.AddForce(new Vector2(0f, forceToAdd));
                
                
            }
        }

        private void LateUpdate()
        {
            if (dead)
            {
                return;
            }

            // Horizontal velocity is forced back to speed every frame, while vertical velocity is
            // left to gravity and flaps.
            body.velocity = new Vector2(speed, body.velocity.y);
            
            body.rotation = Mathf.Clamp(body.rotation, -45f, 45f);
        }
    }
}
