/*
 * Moves a rocket character sideways within minX and maxX using the arrow or A/D keys, and gives it
 * upward jumps capped by jumpMaxForce. Sideways steps change the transform directly rather than
 * going through the body, and are skipped while canMove is false. Trigger and collision entries
 * are passed on to the RocketCharTriggered and RocketCharHit listeners, with the character itself
 * as the first argument.
 */
using UnityEngine;

namespace SelbeRio.Characters
{
    public class RocketChar : MonoBehaviour
    {
        /// <summary>
        /// Horizontal bounds for moveLeft and moveRight. A step that would cross a bound is dropped
        /// whole, so the character stops short of it instead of landing on it.
        /// </summary>
        public float minX;

        public float maxX;
        
        public GameObject leftArrow;
        public GameObject rightArrow;

        [ReadOnly]
        public Rigidbody2D body;

        public bool canMove = true;

        private bool goLeft = false;
        private bool goRight = false;

        public string[] exceptioNames = new[] { "Arrow" };

        public float horizontalSpeed = 0.5f;

        public float jumpMaxForce = 500f;


        public event UnityEngine.Events.UnityAction<RocketChar, Collider2D> RocketCharTriggered;

        public event UnityEngine.Events.UnityAction<RocketChar, Collider2D, Collision2D> RocketCharHit;

        void Awake()
        {
            this.body = this.GetComponent<Rigidbody2D>();

            // Both arrows start hidden, and either may be left unassigned.
            if (leftArrow != null)
            {
                leftArrow.SetActive(false);
            }
            if (rightArrow != null)
            {
                rightArrow.SetActive(false);
            }

        }

        /// <summary>
        /// Jump force is reduced by what the current upward speed already supplies. With mass 1,
        /// fixedDeltaTime 0.02 and vy 2, currentUpForce is 100, so the added force is 400. At vy 10 or
        /// more, no force is added.
        /// </summary>
        public void addJump()
        {
            if (body.velocity.y < 0) //Don't go back down
            {
                // A falling body is stopped first, horizontal speed included, so a jump during a
                // fall gets the full jumpMaxForce.
                body.velocity = Vector2.zero;
            }
            float currentUpForce = (this.body.velocity.y / Time.fixedDeltaTime) * this.body.mass;
            if (jumpMaxForce - currentUpForce > 0)
            {
                this.body.AddForce(new Vector2(0, jumpMaxForce - currentUpForce));                
            }
            
        }

        void OnTriggerEnter2D(Collider2D collider)
        {
            if (RocketCharTriggered != null)
            {
                RocketCharTriggered(this, collider);
            }
        }

        void OnCollisionEnter2D(Collision2D col)
        {
            if (RocketCharHit != null)
            {
                RocketCharHit(this, col.collider, col);
            }
        }

        protected virtual void FixedUpdate()
        {
            // Holding both directions runs both moves, which cancel out unless one of them is
            // blocked by a bound.
            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A) || this.goLeft)
            {
                this.moveLeft();
            }

            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D) || this.goRight)
            {
                this.moveRight();
            }

           
        }

        public void moveLeft()
        {
            if (!this.canMove)
            {
                return;
            }
            
            // Called from FixedUpdate, Time.deltaTime gives the fixed step. With speed 0.5 and a
            // step of 0.02, each call moves 0.01 units.
            float delta = this.horizontalSpeed*Time.deltaTime;
            Vector3 objPos = this.gameObject.transform.position;
            if (objPos.x - delta >= this.minX)
            {
                objPos.x -= delta;
            }

            this.gameObject.transform.position = objPos;
        }

        public void moveRight()
        {
            if (!this.canMove)
            {
                return;
            }

            float delta = this.horizontalSpeed * Time.deltaTime;
            Vector3 objPos = this.gameObject.transform.position;
            if (objPos.x + delta <= this.maxX)
            {
                objPos.x += delta;
            }

            this.gameObject.transform.position = objPos;
        }
    }
}
