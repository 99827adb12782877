/*
 * Handles the start menu buttons. Starting clears the pause flag and loads MainScene, the help and
 * about buttons show or hide their panels, and quit closes the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartMenu : MonoBehaviour {
    public GameObject helpPanel;
    public GameObject aboutPanel;
    public void OnStartGame()
    {
        // Global.isPaused is static and outlives scenes, so it stays true after leaving a paused
        // game unless it is cleared here.
        Global.isPaused = false;
        SceneManager.LoadScene("MainScene");
    }

    public void OnHelp()
    {
        helpPanel.SetActive(true);
    }

    public void OnExitHelp()
    {
        helpPanel.SetActive(false);
    }
    public void OnAbout()
    {
        aboutPanel.SetActive(true);
    }

    public void OnExitAbout()
    {
        aboutPanel.SetActive(false);
    }
    public void OnQuit()
    {
        Application.Quit();
    }
}
