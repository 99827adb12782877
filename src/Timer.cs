/*
 * Counts unpaused play time and shows it every frame as minutes and seconds on two texts. The
 * formatting goes through setTxTimer, which also shortens the food generator's interval bound
 * whenever the minute count changes. Any call to setTxTimer, including one from another class, can
 * therefore trigger that change.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
    float TimeSpent;
    public Text txTimer;
    public Text txTimerBg;
    public HpBar hpBar;
    int preMinute;
    public FoodGenerator fg;
    public Animator AniBG;
//	 Use this for initialization
    void Start()
    {

    }
	// Update is called once per frame
	void Update () {
        if (!Global.isPaused)
        {
            TimeSpent += Time.deltaTime;
        }
        string timeText = setTxTimer();
        
        txTimer.text = txTimerBg.text = timeText;
	}

    public string setTxTimer()
    {
        int minute = (int)(TimeSpent / 60);
        // For example, 125.5 seconds give minute 2 and second 5.5, shown as "2: 5.5".
        float second = (TimeSpent - 60 * minute);

        if (preMinute != minute)
        {
            preMinute = minute;
            fg.decreaseInterval();
        }
        return minute.ToString() + ": " + System.Math.Round((decimal)second,2);

    }
    public float getTime()
    {
        return TimeSpent;
    }
    public string getTimeText()
    {
        return setTxTimer();
    }
    public int persentage()
    {
        int WorstTime = hpBar.getWorstTime();
        // Maps time onto 0–99. With WorstTime 100, 100 seconds gives 0, 200 gives 50, and 300 or
        // more gives 99.
        float p = (TimeSpent - WorstTime) / (2 * WorstTime) * 100;
        if (p < 0) p = 0;
        else if (p > 99) p = 99;
        return (int)p;
    }
    public static string convertToString(float value)
    {
        int minute = (int)(value / 60);
        float second = (value - 60 * minute);
        return minute.ToString() + ": " + System.Math.Round((decimal)second, 2);
    }
}
