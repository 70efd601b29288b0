/*
 * Adds one point to the configured target type whenever the healable component on the same object
 * raises its healed event.
 */
using UnityEngine;

public class AddScoreOnHeal : MonoBehaviour
{
    public string type;
    void Start()
    {
        GetComponent<IHealable>().OnHealed += OnFullyHealed;
    }

    private void OnFullyHealed(IHealable obj)
    {
        ScoreKeeper.Instance.IncrementTargetType(type);
    }
}
