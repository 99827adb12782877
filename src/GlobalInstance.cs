using UnityEngine;

public class GlobalInstance : MonoBehaviour {

    public Animator aniBG;
    public float initialSpeed;
	// Use this for initialization
	void Start () {
        // Also sets the food speed multiplier read by each Food at Start.
        Global.speedRate = initialSpeed;
        aniBG.speed = Global.speedRate;
	}

    void Awake()
    {
        // This runs in Awake so the list is ready before any Start builds a food sequence from
        // foodCount.
        Global.loadNutritionList();

    }
	// Update is called once per frame
	void Update () {
	
	}
}
