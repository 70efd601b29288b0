/*
 * Charges the first IChargable found on or under any object staying in this trigger by chargeRate
 * per second, scaled by frame time.
 */
using UnityEngine;

public class EnergyCharger : MonoBehaviour
{
    public float chargeRate = 10f;

    private void OnTriggerStay2D(Collider2D collision)
    {
        Debug.Log("Collision!");
        IChargable chargable = collision.gameObject.GetComponentInChildren<IChargable>();
        if (chargable == null )
        {
            return;
        }
        chargable.Charge(chargeRate * Time.deltaTime);
    }
}
