/*
 * Runs the boss fight as a state machine stepped from Update: a 12-second wait, then 6-second
 * charge-up and 6-second fire phases that alternate until the boss is destroyed. Assigning the
 * state property tears down the old state and sets up the new one. Each phase uses these two hooks
 * to switch rotators, mouth, oil vents, launchers, health drain and water fouling on and off. On
 * destruction the machine stops, a time-based bonus goes to the score keeper, and a coroutine
 * sinks the boss and then fires the death triggers.
 */
using UnityEngine;
using System.Collections;

public class BossController : MonoBehaviour
{
	public int bonusScore = 3000;
	public int lossPerSecond = 10;
	public GameObject[] oilVents;
	public CamRotator[] rotators;
	public MouthController mouth;
	public OilLauncher[] launchers;
	public GameObject healthMeter;
	public Triggerable[] deathTriggers;
	/// <summary>
	/// Zero means the bonus clock has not started yet; the first state teardown, which ends the
	/// opening wait, sets it.
	/// </summary>
	private float bonusClockStart = 0;
	public HealthDrainer healthDrain;
	public WaterFouler waterFouler;

	public Damagable damagable { get; private set; }

	StateAction _stateFunction;
	/// <summary>
	/// Reassigning the same state does nothing, so a Tick that returns this each frame never reruns
	/// Setup or Teardown; assigning null stops the machine.
	/// </summary>
	StateAction stateFunction
	{
		get
		{
			return _stateFunction;
		}

		set
		{
			if (_stateFunction == value)
			{
				return;
			}

			Debug.Log("State going from " + _stateFunction + " to " + value);

			if (_stateFunction != null)
			{
				_stateFunction.Teardown();
			}

			_stateFunction = value;

			if (_stateFunction != null)
			{
				_stateFunction.Setup();
			}
		}
	}

	Wait wait;
	Fire fire;
	ChargeUp chargeUp;

	abstract class StateAction
	{
		public StateAction(BossController c)
		{
			this.bossController = c;
		}

		public virtual void Setup()
		{
			
		}

		public virtual void Teardown()
		{
			
		}

		protected BossController bossController { get; private set; }

		public abstract StateAction Tick(float deltaTime);
	}

	/// <summary>
	/// Setup resets the countdown to baseTime, and Tick hands over to nextState once the time runs
	/// out; every teardown, including the subclasses', shows the health meter.
	/// </summary>
	class Wait : StateAction
	{
		private float timeLeft;
		private float baseTime;
		public StateAction nextState;

		public Wait(float time, BossController c) : base(c)
		{
			this.baseTime = time;
		}

		public override void Setup()
		{
			this.timeLeft = this.baseTime;
		}

		public override void Teardown()
		{
			this.bossController.healthMeter.SetActive(true);

			if (this.bossController.bonusClockStart == 0)
			{
				this.bossController.bonusClockStart = Time.time;
			}
		}

		public override StateAction Tick(float deltaTime)
		{
			this.timeLeft -= deltaTime;
			if (this.timeLeft > 0)
			{
				return this;
			}

			return this.nextState;
		}
	}

	class ChargeUp : Wait
	{
		public ChargeUp(float duration, BossController c) : base(duration, c)
		{
			
		}

		public override void Setup()
		{
			base.Setup();

			// Fire is constructed before chargeUp in Start, so the two phases link to each other
			// here in Setup, after all three states exist, and not in their constructors.
			base.nextState = bossController.fire;

			foreach(var rotator in this.bossController.rotators)
			{
				rotator.enabled = true;
			}
		}

		public override void Teardown()
		{
			// Opening the mouth and activating one vent chosen at random starts the fire phase;
			// Fire's teardown later closes the mouth and deactivates every vent.
			this.bossController.mouth.Open = true;

			base.Teardown();

			int ventIndex = Random.Range(0, bossController.oilVents.Length);
			bossController.oilVents[ventIndex].SetActive(true);
		}
	}

	class Fire : Wait
	{
		public Fire(float duration, BossController c) : base(duration, c)
		{
			
		}

		public override void Setup()
		{
			base.Setup();

			this.bossController.healthDrain.enabled = true;
			this.bossController.waterFouler.enabled = true;

			base.nextState = this.bossController.chargeUp;

			foreach(var launcher in this.bossController.launchers)
			{
				launcher.enabled = true;
			}
		}

		public override void Teardown()
		{
			this.bossController.healthDrain.enabled = false;
			this.bossController.waterFouler.enabled = false;

			this.bossController.mouth.Open = false;

			foreach(var launcher in this.bossController.launchers)
			{
				launcher.enabled = false;
			}

			foreach(var vent in this.bossController.oilVents)
			{
				vent.SetActive(false);
			}
			base.Teardown();
		}
	}

	void Start()
	{
		foreach (var rotator in rotators)
		{
			rotator.enabled = false;
		}

		foreach (var vent in oilVents)
		{
			vent.SetActive(false);
		}

		this.mouth.Open = false;

		foreach (var launcher in this.launchers)
		{
			launcher.enabled = false;
		}

		// Durations are in seconds, so after the opening wait one charge-up and fire cycle takes
		// 12 seconds.
		wait = new Wait(12, this);
		fire = new Fire(6, this);
		chargeUp = new ChargeUp(6, this);

		this.damagable = this.GetComponent<Damagable>();

		this.damagable.OnDestroyed += BossController_OnDestroyed;

		if (this.healthDrain == null)
		{
			this.healthDrain = this.GetComponent<HealthDrainer>();
		}
		this.healthDrain.enabled = false;

		if (this.waterFouler == null)
		{
			this.waterFouler = this.GetComponent<WaterFouler>();
		}
		this.waterFouler.enabled = false;

		this.stateFunction = wait;
		wait.nextState = chargeUp;
	}

	void BossController_OnDestroyed(IDamagable obj, float oldAmount)
	{
		this.stateFunction = null;
		// Example: with bonusScore 3000 and lossPerSecond 10, a kill 120 s after the clock started
		// leaves 3000 − 1200 = 1800; a fight of 300 s or more is clamped to 0.
		int timeTakenToKill = (int)(Time.time - this.bonusClockStart);
		Debug.Log("Fight took : " + timeTakenToKill);
		this.bonusScore -= timeTakenToKill * this.lossPerSecond;
		Debug.Log("Bonus Score was : " + this.bonusScore);
		if (this.bonusScore < 0)
		{
			this.bonusScore = 0;
		}
		ScoreKeeper.Instance.BonusScore = this.bonusScore;
		StartCoroutine(DeathAnimation());
	}

	IEnumerator DeathAnimation()
	{
		foreach (var vent in oilVents)
		{
			vent.SetActive(true);
		}

		foreach (var rotator in rotators)
		{
			rotator.period /= 3;
		}

		yield return new WaitForSeconds(0.5f);

		// The Rigidbody2D has no gravity and moves the boss down at 4 units per second for 6
		// seconds, about 24 units, before the death triggers fire and it stops.
		var rb = this.gameObject.AddComponent<Rigidbody2D>();
		rb.gravityScale = 0;
		rb.velocity = new Vector3(0, -4);

		yield return new WaitForSeconds(6);

		foreach (var trigger in this.deathTriggers)
		{
			trigger.Trigger();
		}

		rb.velocity = Vector3.zero;
	}

	void Update()
	{
		if (this.stateFunction != null)
		{
			this.stateFunction = this.stateFunction.Tick(Time.deltaTime);
		}
	}

	
}
