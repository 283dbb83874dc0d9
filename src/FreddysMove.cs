/*
 * Every six seconds, moves an enemy one step through _allPositions, showing only the object for
 * the current step. At step six it plays the sound through SoundManager, and after that each tick
 * shows the retry button. ResetEnemies restarts the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FreddysMove : MonoBehaviour
{
    SoundManager _sm;
    public Transform _transformPos;
    public GameObject[] _allPositions;
    int _count;
    bool _isGameEnd;
    public GameObject _retryButton;
    // Start is called before the first frame update
    void Start()
    {
        _sm = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // -1 means no position is shown; the first tick raises it to 0.
        _count = -1;

        StartCoroutine(InsertPoseFreddy());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator InsertPoseFreddy()
    {
        while (true)
        {
            Debug.Log("_count - " + _count);
            yield return new WaitForSeconds(6);
            // The count goes from -1 to 6 over seven ticks, about 42 seconds. Once it reaches 6 it
            // stops rising, so later ticks only show the retry button.
            if (_count < 6)
            {
                _count++;
                for (int x = 0; x < _allPositions.Length; ++x)
                {
                    if (_count == x)
                    {
                        _allPositions[x].SetActive(true);
                        // This is reached only if _allPositions has at least seven entries.
                        if (_count == 6)
                        {
                            Debug.Log("Поражение - ");
                            _sm.PLayCripSound();
                        }
                    }
                    else
                        _allPositions[x].SetActive(false);
                }
            }

            else
            {
                _retryButton.SetActive(true);
            }
        }
    }
    /// <summary>
    /// The coroutine keeps running, so its next tick shows position 0 again.
    /// </summary>
    public void ResetEnemies()
    {
        _count = -1;
        for (int x = 0; x < _allPositions.Length; ++x)
        {
            _allPositions[x].SetActive(false);
        }
    }
}
