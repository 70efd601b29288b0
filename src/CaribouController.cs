/*
 * Drives a caribou through a small state machine. Each state activates one of three child visuals,
 * and only the current state's visual is shown. Update first checks whether the Thunderbird-tagged
 * object is near enough to spook the caribou, which forces a fleeing state. It then lets the
 * active state think. When a state reports that it is finished, a new idle or eating state
 * replaces it.
 */
using UnityEngine;
using System;

public class CaribouController : MonoBehaviour
{
    public GameObject idleObject;
    public GameObject eatingObject;
    public GameObject runningObject;

    public bool faceRight = true;

    /// <summary>
    /// Searches the scene by tag on every access. Spooked and SpookState need an active object with
    /// this tag, because a missing one leaves nothing to read a position from.
    /// </summary>
    public GameObject Thunderbird { get { return GameObject.FindGameObjectWithTag("Thunderbird"); } }
    public float startSpookRange = 2;
    public float endSpookRange = 5;

    private bool spooked;
    /// <summary>
    /// Reading this updates the flag with hysteresis. The caribou becomes spooked within
    /// startSpookRange (2) and calms only at endSpookRange (5) or beyond. At distance 3 it keeps
    /// whatever state it already had.
    /// </summary>
    public bool Spooked
    {
        get
        {
            if (spooked)
            {
                if(Vector3.Distance(Thunderbird.transform.position, gameObject.transform.position) >= endSpookRange)
                {
                    spooked = false;
                }
            }
            else
            {
                if (Vector3.Distance(Thunderbird.transform.position, gameObject.transform.position) <= startSpookRange)
                {
                    spooked = true;
                }
            }
            return spooked;
        }
    }

    /// <summary>
    /// Moves this controller's own object along x at speed units per second. faceRight chooses the
    /// sign.
    /// </summary>
    public void Run(float speed)
    {
        gameObject.transform.position += new Vector3(Time.deltaTime * speed * (faceRight ? 1 : -1), 0,0);
    }
    
    #region reimplementation of StateMode.IState because Unity desn't like generics

    interface IState
    {
        void OnInstall();
        void OnUninstall();
        bool Think();
    }
    private abstract class BaseState : IState
    {
        private CaribouController cController;
        public GameObject obj;

        public abstract bool Think();

        public BaseState(GameObject obj, CaribouController cController)
        {
            this.obj = obj;
            this.cController = cController;
        }

        protected CaribouController Caribou
        {
            get { return cController; }
        }


        /// <summary>
        /// Install and uninstall only show or hide the state's visual object. The state's counters
        /// live in each new instance, so a reinstalled state starts fresh.
        /// </summary>
        public void OnInstall()
        {
            obj.SetActive(true);
        }

        public void OnUninstall()
        {
            obj.SetActive(false);
        }
    }
    private class IdleState : BaseState
    {
        private float timeIdle;
        private float maxIdleTime;

        public IdleState(GameObject obj, CaribouController cController, float maxTime = 2) 
            : base(obj, cController)
        {
            maxIdleTime = maxTime;
        }

        /// <summary>
        /// Mirrors the visual to the current facing. Reports done once the accumulated time exceeds
        /// maxIdleTime.
        /// </summary>
        public override bool Think()
        {
            obj.transform.localScale = new Vector3(Caribou.faceRight ? 1 : -1, 1, 1);
            timeIdle += Time.deltaTime;
            if (timeIdle > maxIdleTime)
            {
                return true;
            }
            return false;
        }
    }

    private class SpookState : BaseState
    {
        private float runSpeed;

        public SpookState(GameObject obj, CaribouController cController)
            : base(obj, cController)
        {
        }

        public override bool Think()
        {
            // Faces away from the Thunderbird. faceRight is true when the bird is to the left.
            Caribou.faceRight = Caribou.Thunderbird.transform.position.x < obj.transform.position.x;
            obj.transform.localScale = new Vector3(Caribou.faceRight ? 1 : -1, 1, 1);

            // Runs at full speed while spooked. Once calm, the speed decays by 10% per frame.
            if (Caribou.Spooked)
                runSpeed = 6;
            else
                runSpeed *= 0.9f;

            Caribou.Run(runSpeed);

            // Finishes only after calming. Starting from 6, the speed needs 18 frames of decay
            // (6·0.9^18 ≈ 0.9) to drop below 1.
            return runSpeed < 1;
        }
    }

    #endregion

    private IState _activeState;
    private IState ActiveState
    {
        get
        {
            return _activeState;
        }
        set
        {
            // Setting the same instance does nothing. Otherwise the old visual is hidden before
            // the new one is shown. This order matters when both states share a GameObject, such
            // as idle after idle, which would otherwise end up hidden.
            if (_activeState != value)
            {
                if (_activeState != null)
                    _activeState.OnUninstall();

                _activeState = value;

                if (_activeState != null)
                    _activeState.OnInstall();
            }
        }
    }

	// Use this for initialization
	void Start ()
    {
        ActiveState = new IdleState(idleObject, this, 2);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // A spook interrupts any idle or eating state, but does not restart a SpookState that is
        // already running.
        if(Spooked && !(ActiveState is SpookState))
        {
            ActiveState = new SpookState(runningObject, this);
        }

        if(ActiveState.Think())
        {
            // After fleeing or idling, the caribou always goes back to an idle-type state.
            ActiveState = PickNewRandomState();
        }
	}

    IState PickNewRandomState()
    {
        // About a 25% chance of eating for 3 seconds. Otherwise it idles for 5 seconds.
        if(UnityEngine.Random.value <= 0.25f)
        {
            return new IdleState(eatingObject, this, 3);
        }
        else
        {
            return new IdleState(idleObject, this, 5);
        }
    }
}
