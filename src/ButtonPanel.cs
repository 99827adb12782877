/*
 * Handles the pause, resume and exit-dialog buttons. Pausing hides the pause button, stops food
 * spawning, sets the shared Global.isPaused flag and freezes the background animation, and resume
 * undoes each of these steps.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonPanel : MonoBehaviour {
    public HpBar hpBar;
    public Button pauseButon;
    public FoodGenerator fg;
    public Animator aniBg;
    public GameObject exitDialgue;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void pause()
    {
        pauseButon.gameObject.SetActive(false);
        fg.pause();
        Global.isPaused = true;
        aniBg.speed = 0;
    }
    public void resume()
    {
        pauseButon.gameObject.SetActive(true);
        Global.isPaused = false;
        fg.resume();
        aniBg.speed = 1;
    }
    public void onExit()
    {
        // The exit dialog pauses the game first so nothing moves behind it, and onCancel resumes
        // it.
        pause();
        exitDialgue.gameObject.SetActive(true);
    }
    public void onCancel()
    {
        resume();
        exitDialgue.gameObject.SetActive(false);
    }
    public void onConfirm()
    {
        SceneManager.LoadScene("StartMenu");
    }
}
