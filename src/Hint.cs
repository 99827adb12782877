/*
 * A two-click hint: the first click replaces both labels with the gameplay tip, and the second
 * click destroys the hint object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hint : MonoBehaviour {

    private int stage;
    public Text t1;
    public Text t2;
    public Image textAnchor;
    public void OnClick()
    {
        if (stage == 0)
        {
            t1.text = t2.text = "大部分食物会增重，蔬菜水果可以减肥，体重太高或太低都会挂的";
            stage++;
        }
        else
            Destroy(gameObject);
    }
}
