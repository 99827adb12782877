/*
 * Tracks the player's weight, starting at 65, and shows it on the bar as a percentage of the
 * 50–100 range. Each eaten food adds its column 7 value, resizes the body, toggles the warning
 * frame, and ends the game at either limit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HpBar : BarChanger {
	public Image thisBar;
	public NutritionPanel ntPanel;
	private IEnumerator hpCoroutine;
    public ButtonPanel buttonPanel;
    public EndPanel endPanel;
    public AudioSource aus;
    public AudioSource bgm;
    public GameObject bloodFrame;
    public Body body;
    private int hp = 65;
    // Use this for initialization
    void Start () {
		initialize (thisBar.rectTransform.sizeDelta.x, 0.5f, thisBar);
        normalColor = thisBar.color;
        dangerColor = thisBar.color;
	    // Both colors are set to the bar's own color, so the base class's tint step leaves it
	    // unchanged.
	    setPGbar((hp-50)*2);
	}
	
	// Update is called once per frame
	void Update () {
	}
	float clamp(int hp)
	{
        return Mathf.Clamp(hp, 0, 100);
	}

    void endGame()
    {
        buttonPanel.pause();
        endPanel.gameObject.SetActive(true);
        bloodFrame.SetActive(false);
        bgm.Stop();
        aus.Play();
    }
    public int getWorstTime()
    {
        return 100;
    }
    public int getHp()
    {
        return hp;
    }
    public void OnHpChange(int[] values)
    {
        hp += values[7];
        if (hp > 100)
            hp = 100;
        // For example, 65 gives 30 and 90 gives 80. Weights below 50 give negative values.
        float value = (hp - 50) * 2;
		setPGbar(value);
        body.changeSize(hp);
        // The limits are checked before the warning range. A weight of 100 or above, or 50 or
        // below, ends the game. Weights of 90–99 and 51–55 show the frame.
        if (hp >= 100 || hp<=50) {
            endGame();
        }
        else if (hp >= 90 || hp <= 55)
        {
            bloodFrame.SetActive(true);
        }
        else
        {
            bloodFrame.SetActive(false);
        }
	}
}
