/*
 * Plays the eat animation and sound whenever any 2D trigger enters the mouth, and the M key also
 * fires the animation. It holds the HP bar, label prefab and calorie tag that Food reads on
 * contact.
 */
using UnityEngine;

public class Mouth : MonoBehaviour {

    private Animator animator;

    private ParticleSystem psSaliva;
    private Renderer psRenderer;
    public AudioSource auSource;
    public HpBar hpBar;
    public CalText calTextIns;
    public caloryTag calTag;
    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        psSaliva = transform.Find("psSaliva").GetComponent<ParticleSystem>();
        psRenderer = psSaliva.GetComponent<Renderer>();
        // Puts the saliva particles on the Items sorting layer at order 10, so they draw among the
        // item sprites.
        psRenderer.sortingLayerName = "Items";
        psRenderer.sortingOrder = 10;
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.M))
        {
            animator.SetTrigger("Eat");
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        animator.SetTrigger("Eat");
        auSource.Play();
    }
    public void playSaliva()
    {
        psSaliva.Play();
    }
    
}
