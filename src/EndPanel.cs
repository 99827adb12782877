/*
 * Drives the game-over screen. On Start it loads the saved ranking from Record.xml under
 * persistentDataPath, adds two placeholder entries when the list is empty, builds one RankListItem
 * row per record and shows the time survived. OnSubmit adds the player's time under the typed
 * nickname, sorts longest-first, rebuilds the rows and writes the file.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.IO;

public class EndPanel: MonoBehaviour {
    public Text textB;
    public Text textW;
    public Timer timer;
    public caloryTag calTag;
    private RecordContainer recordContainer;

    private string xmlPath;
    public RankListItem rankListItem;
    public InputField inputNickName;
    public GameObject content;
    public Button btnSubmit;

	// Use this for initialization
	void Start () {
        recordContainer = new RecordContainer();
        xmlPath = Path.Combine(Application.persistentDataPath, "Record.xml");
        
        if (File.Exists(xmlPath))
        {
            loadRecord();
        }
        // This check also runs after a load, so an existing file with no records gets the
        // placeholders too.
        if (recordContainer.Records.Count == 0)
        {
            recordContainer.addDummy();
        }

        loadContent();
        // setTxTimer is the formatting call Timer makes every frame, and it returns the time as
        // "m: s" text.
        textB.text = textW.text = "您坚持了" + timer.setTxTimer() + "秒";
	}
    
    public void OnAgain()
    {
        Global.isPaused = false;
        SceneManager.LoadScene("MainScene");
    }

    public void sortRecord()
    {
        recordContainer.Records.Sort(new RecordComparatorTime());
    }
    public void saveRecord()
    {
        recordContainer.saveRecord(xmlPath);
    }
    public void loadRecord()
    {
        recordContainer = RecordContainer.readRecord(xmlPath);
    }
    public void OnSubmit()
    {
        string nickName = inputNickName.text;
        // Empty input is stored under a fixed anonymous name.
        if (nickName == string.Empty)
            nickName = "匿名";
        recordContainer.Records.Add( new Record(nickName,timer.getTime()));
        sortRecord();
        // Hiding the button limits submission to once per screen.
        btnSubmit.gameObject.SetActive(false);
        refresh();
        recordContainer.saveRecord(xmlPath);
    }

    public void loadContent()
    {
        // The content height is sized to stack every row at the template's height. For example, 5
        // records with 40-unit rows give 200.
        content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x, recordContainer.Records.Count * rankListItem.GetComponent<RectTransform>().sizeDelta.y);
        foreach (Record record in recordContainer.Records)
        {
            RankListItem item = Instantiate(rankListItem, content.transform.position, Quaternion.identity);
            item.initialize(record.name, record.time);
            item.transform.SetParent(content.transform,false);
        }
    }
    public void refresh()
    {
        clear();
        loadContent();
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame, so during refresh the old rows still exist
    /// while the new ones are added.
    /// </summary>
    public void clear()
    {
        List<GameObject> children = new List<GameObject>();
        foreach (Transform child in content.transform)
        {
            children.Add(child.gameObject);
        }
        foreach (GameObject temp in children)
        {
            Destroy(temp);
        }
    }
}
