using System.Collections;
using UnityEngine;
using Evmeza.Utility;

/// <summary>
/// Brings the level's waves in one after another, from the last checkpoint.
/// </summary>
public class SpawnManager : MonoBehaviour
{
    public GameObject[] waves;
    public float waveWait;
    public float speed;

    Vector3[] startPositions;
    int nextWave;
    int checkPointWave;

    void Awake()
    {
        startPositions = new Vector3[waves.Length];
        for(int k = 0; k < waves.Length; k++)
        {
            startPositions[k] = waves[k].transform.position;
        }
    }

    /// <summary>
    /// Hides the waves on screen and brings them in again from the last checkpoint.
    /// </summary>
    public void Restart()
    {
        StopAllCoroutines();
        for(int k = 0; k < waves.Length; k++)
        {
            waves[k].SetActive(false);
        }
        StartCoroutine(SpawnWaves());
    }

    /// <summary>
    /// The waves already brought in are not brought in again after a restart.
    /// </summary>
    public void SetCheckPoint()
    {
        checkPointWave = nextWave;
    }

    IEnumerator SpawnWaves()
    {
        for(nextWave = checkPointWave; nextWave < waves.Length;)
        {
            GameObject wave = waves[nextWave];
            wave.transform.position = startPositions[nextWave];
            foreach(Transform child in wave.transform)
            {
                child.gameObject.SetActive(true);
            }
            wave.SetActive(true);
            wave.GetComponent<Rigidbody>().velocity = Vector3.left * speed;
            nextWave++;

            yield return Utility.WaitTime(waveWait);
        }
    }
}
