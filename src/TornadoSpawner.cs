/*
 * Counts good strikes reported by the ILightningStrikeNotifier on the strikeNotifier object and
 * spawns tornadoPrefab each time the count reaches strikesToSpawn. Start adds the handler and
 * OnDestroy removes it from the same component.
 */
using UnityEngine;

public class TornadoSpawner : MonoBehaviour {
    public GameObject strikeNotifier;
    public GameObject tornadoPrefab;
    
    public int strikesToSpawn = 4;
    
    int strikeCount;
    
    void Start() {
        var notifier = strikeNotifier.GetComponent<ILightningStrikeNotifier>();
        if (notifier == null) {
            Debug.Log("strikeNotifier object did not contain an ILightingStrikeNotifier interface");
            return;
        }
        
        notifier.OnGoodStrike += OnGoodStrike;
    }
    
    void OnDestroy() {
        var notifier = strikeNotifier.GetComponent<ILightningStrikeNotifier>();
        if (notifier == null) {
            Debug.Log("strikeNotifier object did not contain an ILightingStrikeNotifier interface");
            return;
        }
        
        notifier.OnGoodStrike -= OnGoodStrike;
    }

    void OnGoodStrike(ILightningSource src) {
        strikeCount++;
        
        // With strikesToSpawn 4, the fourth strike spawns a tornado and resets the count to 0; a
        // value of 0 or less spawns one on every strike.
        if (strikeCount >= strikesToSpawn) {
            Instantiate(tornadoPrefab);
            strikeCount = 0;
        }
    }
}
