/*
 * A float value that calls OnHealthChanged with the previous number whenever Value is set to a
 * different number. Assigning an equal value does nothing. Start sends one initial notification,
 * passing the current value as the old one.
 */
using UnityEngine;

public abstract class ChangableValue : MonoBehaviour
{
    public float health = 100;

    public float Value
    {
        get
        {
            return health;
        }
        set
        {
            if (health != value)
            {
                var oldValue = health;
                health = value;
                OnHealthChanged(oldValue);
            }
        }
    }

    protected virtual void Start()
    {
        OnHealthChanged(health);
    }

    protected abstract void OnHealthChanged(float oldValue);

}
