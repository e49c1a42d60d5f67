/*
 * Level trigger that, on the first contact with the player, either saves a checkpoint or finishes
 * the level depending on its flags, with isCheckPoint taking precedence. It hides itself when it
 * leaves the Boundary collider or when the game restarts, and being enabled again resets the
 * passed flag.
 */
using UnityEngine;

namespace Space.Extra
{
    public class CheckPoint : MonoBehaviour
    {
        public bool isCheckPoint;
        public bool isFinishPoint;

        bool alreadyPassed = false;

        // Use this for initialization
        void Start()
        {
            // Subscribed in Start, so GameController.Instance must already be set by its Awake.
            GameController.Instance.OnGameRestarted += OnGameRestarted;
        }

        private void OnEnable()
        {
            alreadyPassed = false;
        }

        void OnTriggerEnter(Collider collider)
        {
            Player mPlayer = collider.GetComponent<Player>();

            // The passed flag makes one contact count once even if the player re-enters the
            // trigger.
            if(mPlayer != null && !alreadyPassed)
            {
                alreadyPassed = true;

                if (isCheckPoint)
                {
                    GameController.Instance.SetCheckPoint(1);
                }
                else if (isFinishPoint)
                {
                    GameController.Instance.FinishGame();
                }
            }
        }

        private void OnTriggerExit(Collider collider)
        {
            if (collider.CompareTag("Boundary"))
            {
                gameObject.SetActive(false);
            }
        }

        void OnGameRestarted()
        {
            gameObject.SetActive(false);
        }

    }
}
