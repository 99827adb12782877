/*
 * Animates an Image's width toward a target given as a percentage, then tints it by the danger
 * limits. Subclasses fill the protected fields through initialize or directly before calling
 * setPGbar. Each setPGbar stops the animation it last started and starts a new one from the bar's
 * current width.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BarChanger : MonoBehaviour {
	
	protected float max;
	protected float duration;
	protected Image bar;
	protected IEnumerator corotine;
	protected float currentValue;
	public float highDanger;
    public float lowDanger;
    public Color normalColor;
    public Color dangerColor;

	public void initialize(float _max,float _duration,Image _bar)
	{
		max = _max;
		duration = _duration;
		bar = _bar;
	}
	public virtual void setPGbar (float value)
	{
		currentValue = value;

		if (corotine != null)
		{
			StopCoroutine (corotine);
		}
		corotine = coSetPgBar (value);
		StartCoroutine (corotine);
	}
	
	IEnumerator coSetPgBar(float _value)
	{
		// The percentage maps onto the full width. With max 200, a value of 30 gives a width of
		// 60.
		float value = _value / 100 * max;
		float speed = (value - bar.rectTransform.sizeDelta.x) / duration;
		float time = 0;
		while (time <= duration)
		{
			bar.rectTransform.sizeDelta = new Vector2 (bar.rectTransform.sizeDelta.x + speed * Time.deltaTime, bar.rectTransform.sizeDelta.y);
			time += Time.deltaTime;
			yield return null;
		}
		// Frame steps rarely land exactly on the target, so the width snaps to it once the time is
		// up.
		bar.rectTransform.sizeDelta = new Vector2 (value, bar.rectTransform.sizeDelta.y);
		
		setColor (_value);
	}
	void setColor(float value)
    {
        // The bounds are strict, so a value equal to either limit gets dangerColor.
        if (value < highDanger && value > lowDanger)
            bar.color = normalColor;
        else
            bar.color = dangerColor;
    }
}
