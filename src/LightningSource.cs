/*
 * Each frame takes the finder's current target and, when the Strike button goes down, strikes it.
 * It then raises OnGoodStrike or OnPoorStrike depending on the ranger's distance check. Power,
 * read by the struck target during OnStrike, uses the same currentTarget to choose between
 * perfectDamage and damage, so currentTarget must be set before Strike runs.
 */
using UnityEngine;

public class LightningSource : MonoBehaviour, ILightningSource, ILightningStrikeNotifier
{
    /// <summary>
    /// Refreshed at the start of each Update and read by Power, TargetStrikePower and the gizmo.
    /// </summary>
    private ILightningTarget currentTarget;

    public TargetFinder targeter;
    public TargetRanger targetRanger;

    public float perfectDamage = 100;
    public float damage = 50f;

    public Vector3 position => transform.position;

    public event StrikeEvent OnGoodStrike;
    public event StrikeEvent OnPoorStrike;


    private void Update()
    {
        currentTarget = targeter.Target; 

        if (Input.GetButtonDown("Strike"))
        {
            // Events fire only when Strike reports success, so a null target raises neither.
            if (Strike(currentTarget))
            {
                if (targetRanger.GoodStrike(currentTarget))
                {
                    if (OnGoodStrike != null)
                    {
                        OnGoodStrike(this);
                    }
                }
                else if (OnPoorStrike != null)
                {
                    OnPoorStrike(this);
                }
            }
        }
    }

    public virtual bool Strike(ILightningTarget target)
    {
        Debug.Log("Trying to strike!");

        if (target == null)
        {
            return false;
        }
        target.OnStrike(this);
        return true;
    }

    /// <summary>
    /// Returns the ranger's rating from 0 to 1 for the current target, or 0 when there is none.
    /// </summary>
    public float TargetStrikePower()
    {
        if (currentTarget == null)
        {
            return 0;
        }
        return targetRanger.Power(currentTarget);
    }

    public float Power
    {
        get
        {
            if (targetRanger.GoodStrike(currentTarget))
            {
                return perfectDamage;
            }
            else
            {
                return damage;
            }
        }
    }

    private void OnDrawGizmos()
    {
        DrawStrikeTarget();
    }

    protected virtual void DrawStrikeTarget()
    {
        if (currentTarget != null)
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawLine(position, currentTarget.position);
        }
    }


}
