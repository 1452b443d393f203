/*
 * Counts timeLeft down while missions.playing is true and shows it as minutes and seconds. Once
 * the time drops below zero and the game is not already over, it calls Gamemanager.gameover. Both
 * components are found by the object names "Game manager" and "Player".
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class timer : MonoBehaviour {


   
    public float timeLeft = 100.0f;
    public bool targetTime;
    public GameObject Time_panel;
    public Text time;
    Gamemanager Gm;
    missions mission;
    // Use this for initialization
    void Start () {
        Time_panel.SetActive(true);
        Gm = GameObject.Find("Game manager").GetComponent<Gamemanager>();
        mission = GameObject.Find("Player").GetComponent<missions>();
        

    }
	
	// Update is called once per frame
	void Update () {
        if (mission.playing)
        {
            timeLeft -= Time.deltaTime;
            TimeSpan t = TimeSpan.FromSeconds(timeLeft);
            // Only minutes and seconds are printed, so 65.5 s left shows " 01:05".
            time.text = string.Format(" {1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds);
            if (timeLeft < 0 && !Gm.game_over)
            {
                Gm.gameover();
            }
        }

        
	}
}
