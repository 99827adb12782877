/*
 * Keeps a running calorie total and shows it on two texts with a 千卡 suffix. Start calls OnEat(0)
 * only to display the initial zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class caloryTag : MonoBehaviour {
    public Text text;
    public Text textBg;
    private int value;
	// Use this for initialization
	void Start () {
        OnEat(0);
	}

    public void OnEat(int calory)
    {
        value += calory;
        text.text = textBg.text ="" + value + "千卡";
    }
    public int getCal()
    {
        return value;
    }
}
