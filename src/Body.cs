/*
 * Stretches the object horizontally by weight after a short delay, passing the weight through an
 * editor-set curve.
 */
using UnityEngine;
using System.Collections;

public class Body : MonoBehaviour {

    public AnimationCurve curve;

    // Use this for initialization
    void Start () {
        Debug.Log(Application.persistentDataPath);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void changeSize(int weight)
    {
        StartCoroutine(coSize(weight));
    }

    IEnumerator coSize(int weight)
    {
        yield return new WaitForSeconds(0.6f);
        // Weight 50 maps to 0 and 100 maps to 1. For example, 75 gives 0.5 before the curve is
        // applied.
        float value = (weight - 50f) / 50f;
        value = curve.Evaluate(value);
        transform.localScale = new Vector2(value, 1);
    }
}
