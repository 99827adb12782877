/*
 * Steps through tutorial pages read from the helpText resource, where each page has a text and an
 * anchored position for the text box. nextStage moves forward one page and initialize goes back to
 * the first. Stages past the last page leave the display unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Xml;



public class Help : MonoBehaviour {
    private int stage;
    public Image textPakage;
    public Text text1;
    public Text text2;
    List<int[]> textPositions = new List<int[]>();
    List<string> texts = new List<string>();

	// Use this for initialization
	void Start () 
    {
        loadHelpText();
        setStage(stage);
	}
    public void nextStage()
    {
        // stage is incremented before the call, so the field keeps counting past the last page.
        // Every later click is then ignored by the bounds check until initialize resets it.
        setStage(stage += 1);
    }
    private void setStage(int stage)
    {
        if (stage < texts.Count)
        {
            text1.text = text2.text = texts[stage];
            textPakage.rectTransform.anchoredPosition = new Vector2(textPositions[stage][0], textPositions[stage][1]);
        }
    }

    void loadHelpText()
    {
        TextAsset text = Resources.Load("helpText") as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(text.text);
        XmlNodeList nodes = doc.SelectNodes("/seq/food");
        foreach (XmlNode node in nodes)
        {
            if (node.Name == "food")
            {
                texts.Add(node.ChildNodes[0].InnerText);
                // The first child is the text, and the second and third are x and y. Both lists
                // grow together, so one index reads both.
                textPositions.Add(new int[2] { int.Parse(node.ChildNodes[1].InnerText),int.Parse(node.ChildNodes[2].InnerText) });
            }
        }
    }
    public void initialize()
    {
        stage = 0;
        setStage(stage);
    }
}
