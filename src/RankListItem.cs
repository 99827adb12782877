/*
 * Fills one ranking row with a name and a time, writing each to both a Textb and a Textw child.
 * The row shows nothing until initialize runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankListItem : MonoBehaviour {

    private Text txtNameB;
    private Text txtNameW;
    private Text txtTimeB;
    private Text txtTimeW;
	// Use this for initialization
    public void initialize(string name, float time)
    {
        txtNameB = transform.Find("NickName").transform.Find("Textb").GetComponent<Text>();
        txtNameW = transform.Find("NickName").transform.Find("Textw").GetComponent<Text>();
        txtTimeB = transform.Find("Time").transform.Find("Textb").GetComponent<Text>();
        txtTimeW = transform.Find("Time").transform.Find("Textw").GetComponent<Text>();
        txtNameB.text = txtNameW.text =  name;
        // The time is shown as minutes and rounded seconds. For example, 75.456 gives "1: 15.46".
        txtTimeB.text = txtTimeW.text = Timer.convertToString(time);
    }
}
