/*
 * Triggers the jump animation on Space or a jump call, but only when not airborne. OnJump and
 * OffJump are the only methods that change the airborne flag.
 */
using UnityEngine;

public class Player : MonoBehaviour {
    private Animator animator;
    public NutritionPanel ntPanel;
    private bool air;
	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            jump();
        }
 	}
    public void jump()
    {
        if(!air)
            animator.SetTrigger("Jump");
    }
    public void OnJump()
    {
        air = true;
    }
    public void OffJump()
    {
        air = false;
    }
}
