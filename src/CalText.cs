/*
 * Shows a floating weight-change label such as "+3KG" on a front Text and a back Text, then plays
 * its Show animation. end destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalText : MonoBehaviour {
    private Text textFront;
    private Text textBack;
    public Color color1;
    public Color color2;

    public void initialize(int value)
    {
        textBack = transform.Find("TextBG").GetComponent<Text>();
        textFront = transform.Find("Text").GetComponent<Text>();
        textFront.color = color1;
        char add = '+';
        string text = value+"KG";
        // Only positive values get a '+' and color2. Zero and negative values keep color1, and
        // negative values already carry their minus sign from the int.
        if (value > 0)
        {
            text = add + text;
            textFront.color = color2;
        }
        textFront.text = textBack.text = text;
        GetComponent<Animator>().SetTrigger("Show");
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void end()
    {
        Destroy(gameObject);
    }
}
