/*
 * Spawns food at this object's position on a timer. It cycles through every food id in shuffled
 * order, so each id appears once per round before any repeats. After each spawn, the next wait is
 * a random value between minInterval and intervalBound. The timer lowers intervalBound once per
 * minute through decreaseInterval.
 */
using UnityEngine;
using System.Collections; 
using System.Collections.Generic;

public class FoodGenerator : MonoBehaviour
{
    public float interval;
    private float intervalBound;

    public Food food;
    private int foodId;
    private int[] sequence;
    private int cursor;
    private IEnumerator coroutine;
    public float step;
    public float minInterval;
    void Start()
    {

        sequence = new int[Global.foodCount];
        for (int i = 0; i < sequence.Length; i++)
            sequence[i] = i;
        // The inspector interval is used as-is for the first wait and then serves as the upper
        // bound for later random waits.
        intervalBound = interval;
        shuffle();
        coroutine = generator();
        StartCoroutine(coroutine);
    }
    IEnumerator generator()
    {
        while (true)
        {
            yield return new WaitForSeconds(interval);
            // A reshuffle happens when a round is used up. The first round uses the order shuffled
            // in Start, with cursor starting at 0.
            if (cursor >= sequence.Length)
             {
                shuffle();
                cursor = 0;
             }
            Food temp = Instantiate(food, transform.position, Quaternion.identity);
            temp.initialize(sequence[cursor++]);
            interval = Random.Range(minInterval, intervalBound);
        }
    }
    void shuffle()
    {
        for (int i = 0; i < sequence.Length; i++)
        {
            // The float Random.Range includes its maximum, and truncating anything up to
            // Length-0.1 gives at most Length-1. With Length 4 and i 1, n is 1, 2 or 3.
            var n = (int)Random.Range(i, sequence.Length - 0.1f);
            var t = sequence[n];
            sequence[n] = sequence[i];
            sequence[i] = t;
        }
        foreach (int i in sequence)
            Debug.Log(i);
    }
    public void pause()
    {
        // A fresh enumerator is kept, so resuming waits a whole interval before the next food.
        StopCoroutine(coroutine);
        coroutine = generator();
    }
    public void resume()
    {
        StartCoroutine(coroutine);
    }
    public void decreaseInterval()
    {
        intervalBound -= step;
        // The bound stops at 0.35 seconds however many minutes pass.
        if (intervalBound < 0.35)
            intervalBound = 0.35f;
    }
}
