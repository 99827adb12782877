/*
 * A spawned food item that slides left, with its speed scaled by Global.speedRate, while the game
 * is not paused. On touching the player's mouth it applies its nutrition row to the HP bar, spawns
 * a weight label and adds to the calorie tag. Touching anything not tagged "food" removes it after
 * a quarter second.
 */
using System.Collections;
using UnityEngine;


public class Food : MonoBehaviour
{
    public float speed;
    public Sprite[] sprites;
    private int foodId;
    public Animator aniBG;
    // Use this for initialization
    void Start()
    {
        speed *= Global.speedRate;
    }

	void Awake() {
	}

    public void initialize(int id)
    {
        foodId = id;
        // Call initialize right after Instantiate. foodId indexes both sprites and
        // Global.nutritionList, so sprites needs one entry for each nutrition row.
        GetComponent<SpriteRenderer>().sprite = sprites[foodId];
    }
	void Update () {
        if (!Global.isPaused)
        {
            float x = transform.position.x - Time.deltaTime * speed;
            transform.position = new Vector3(x, transform.position.y, transform.position.z);
        }
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        // Overlaps between foods are ignored. Any other collider, player or not, starts the
        // delayed destroy.
        if (other.tag != "food")
        {
            if (other.tag == "Player")
            {
                Mouth mouth = other.gameObject.GetComponent<Mouth>();
                eaten(mouth.hpBar);
                CalText ct = Instantiate(mouth.calTextIns,new Vector2(mouth.transform.position.x + 10, mouth.transform.position.y),Quaternion.identity);
                // Column 7 of the nutrition row is the weight change. The same value is shown
                // here, added to the calorie total and applied to HP.
                ct.initialize(Global.nutritionList[foodId][7]);
                mouth.calTag.OnEat(Global.nutritionList[foodId][7]);
            }
            StartCoroutine(destory());
        }
    }
    IEnumerator destory()
    {
        yield return new WaitForSeconds(0.25f);
        Destroy(gameObject);
    }

    void eaten(HpBar hpBar)
    {
        hpBar.OnHpChange(Global.nutritionList[foodId]);
    }

}
