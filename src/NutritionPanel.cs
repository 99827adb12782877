using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class NutritionPanel : MonoBehaviour {

    public Body body;
    private IEnumerator consumeCorotine;
    public PGBar[] pgBars;
    public int[] nutritionValues = { 50, 50, 50, 50, 50, 50 };
    public int[] consumeSpeed = new int[6];
    /// <summary>
    /// The consume coroutine is assigned in Start just before it is started.
    /// </summary>
    UnityEngine.Object locker = new UnityEngine.Object();
    // Use this for initialization
    void Start () {
        loadNutritionData();
        // StartCoroutine needs a non-null enumerator.
        consumeCorotine = consume();
        StartCoroutine(consumeCorotine);
    }

    IEnumerator consume()
    {
        // Every second each value drops by its consume speed and its bar shows it.
        while (true)
        {
            yield return new WaitForSeconds(1);
            for (int i = 0; i < nutritionValues.Length; i++)
            {
                nutritionValues[i] -= consumeSpeed[i];
                pgBars[i].setPGbar(nutritionValues[i]);
            }
        }
    }

    void loadNutritionData()
    {
        TextAsset text = Resources.Load("nutritionData") as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(text.text);
        XmlNodeList nodes = doc.SelectNodes("/seq/fact");
        int id = 0;
        Debug.Log(nodes.Count);
        foreach (XmlNode node in nodes)
        {
            if (node.Name == "fact")
            {
                // Each fact gives title, high bound and low bound in that order, and bars are
                // filled in document order.
                pgBars[id].initialize(int.Parse(node.ChildNodes[1].InnerText), int.Parse(node.ChildNodes[2].InnerText),
                    node.ChildNodes[0].InnerText);
                id++;
            }
        }
    }

    public bool isDangerous()
    {
        // Assumes pgBars has at least as many entries as nutritionValues.
        for (int i = 0; i < nutritionValues.Length;i++ )
        {
            if (pgBars[i].isDangerous(nutritionValues[i]))
                return true;
        }
        return false;
    }
    public void pause()
    {
        // Keeps a fresh enumerator so resume waits a whole second before the next drop.
        StopCoroutine(consumeCorotine);
        consumeCorotine = consume();
    }
    public void resume()
    {
        StartCoroutine(consumeCorotine);
    }
}
