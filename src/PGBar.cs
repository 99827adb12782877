/*
 * A labeled progress bar. On Start it finds its bar image, change tag and animator by child path,
 * then animates to initialValue. initialize sets the danger limits and writes the title to both
 * label texts. The A and S keys lower or raise the value by 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class PGBar : BarChanger {

	public float initialValue;
	public string title;
    private Animator animator;

    private Text changeTag;

    public void initialize(float highDanger,float lowDanger,string title)
    {
        this.highDanger = highDanger;
        this.lowDanger = lowDanger;
        this.title = title;
        transform.Find("LabelBG").GetComponent<Text>().text = title;
        transform.Find("Label").GetComponent<Text>().text = title;
    }
	// Use this for initialization
	void Start () {
		bar = transform.Find ("PGbarBg").Find ("PGBarMask").Find ("PGBarFront").GetComponent<Image> ();
        changeTag = transform.Find("changeTag").GetComponent<Text>();
        animator = transform.Find("changeTag").GetComponent<Animator>();
		// The bar's width in the scene becomes the full-scale width, so 100 percent equals that
		// width.
		max = bar.rectTransform.sizeDelta.x;
		duration = 0.3f;
		setPGbar (initialValue);
		corotine = null;
	}
	
	// Update is called once per frame
	void Update () {
	  if(Input.GetKeyUp(KeyCode.A))
        {
            initialValue -= 10;
            setPGbar(initialValue);
        }
      else if(Input.GetKeyDown(KeyCode.S))
        {
            initialValue += 10;
            setPGbar(initialValue);
        }
	}
   public bool isDangerous(int value)
    {
        // The limits are inclusive, so a value equal to either limit counts as dangerous. This
        // matches the base class, where only values strictly between the limits get normalColor.
        return (value >= highDanger || value <= lowDanger);
    }

    public void showChange(float value)
    {

    }
}
