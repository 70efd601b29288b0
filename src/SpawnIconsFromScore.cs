/*
 * Shows how many targets of one type were scored as a row of icons spawned one at a time over
 * spawnTime seconds. The count is split into tens, fives and ones, each with its own prefab. Icons
 * are placed left to right under spawnOrigin, spacing apart, tens first.
 */
using System.Collections;
using UnityEngine;

public class SpawnIconsFromScore : MonoBehaviour
{
    public GameObject iconPrefab;
    public GameObject _5xIconPrefab;
    public GameObject _10xIconPrefab;
    public string scoreKey;
    public Transform spawnOrigin;
    public float spacing;
    public float spawnTime;

    private void Start()
    {
        StartCoroutine(SpawnIcons());
    }

    IEnumerator SpawnIcons()
    {
        int total = ScoreKeeper.Instance.TargetsScored(scoreKey);
        // For example, 27 gives two tens, one five and two ones: five icons with spawnTime/5
        // between each.
        int total_10x = total / 10;
        int total_5x = (total - 10 * total_10x) / 5;
        int total_1x =  total - 10 * total_10x - 5 * total_5x;

        float delay = spawnTime / (total_10x + total_5x + total_1x);

        for( int i = 0; i < total_10x; i++)
        {
            GameObject icon = Instantiate(_10xIconPrefab, spawnOrigin);
            icon.transform.localPosition = new Vector3(spacing * i, 0, 0);
            yield return new WaitForSeconds(delay);
        }

        for (int i = 0; i < total_5x; i++)
        {
            GameObject icon = Instantiate(_5xIconPrefab, spawnOrigin);
            icon.transform.localPosition = new Vector3(total_10x * spacing + spacing * i, 0, 0);
            yield return new WaitForSeconds(delay);
        }

        for (int i = 0; i < total_1x; i++)
        {
            GameObject icon = Instantiate(iconPrefab, spawnOrigin);
            icon.transform.localPosition = new Vector3(total_10x * spacing + total_5x * spacing + spacing * i, 0, 0);
            yield return new WaitForSeconds(delay);
        }
    }
}
