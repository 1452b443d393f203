/*
 * Runs the mission on the player object. A start button briefly swaps to a mission camera, and
 * collisions with tagged objects either end the level at once or play a timed finishing sequence.
 * click_ok sets playing, which timer reads to run its countdown, and the ending paths clear it so
 * the clock stops. Only element 0 of each camera and action array is used. The finishing sequence
 * chains four coroutines, each waiting, switching the active objects and starting the next, and it
 * ends by calling Gamemanager.levelCompleat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class missions : MonoBehaviour {
    public GameObject playPanel;
    public GameObject[] mission_panel;
    public GameObject[] mission_Start_cam;
    public GameObject[] player_cam;
    public GameObject civilen;
    public GameObject[] compleat_action_car;
    public GameObject[] compleat_action_cpolice_run;
    public GameObject[] compleat_action_cpolice_Atack;
    public Gamemanager gamemanager;
    public GameObject[] taskTExt;
    Text task; 
    public GameObject pointer;
    PlayerMovement playermove;
    public bool playing;
    public GameObject bag_player;
    // Use this for initialization
    void Start () {
        playermove = GetComponent<PlayerMovement>();
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void click_ok()
    {
        
        playPanel.SetActive(false);
        mission_Start_cam[0].SetActive(true);
        civilen.SetActive(true);
        player_cam[0].SetActive(false);
        mission_panel[0].SetActive(false);
        playing = true;
        StartCoroutine(backToPlay());
    }
    /// <summary>
    /// WaitForSeconds resumes on a later frame, so the mission camera shows for at least one frame
    /// before the player camera returns.
    /// </summary>
    IEnumerator backToPlay()
    {
        yield return new WaitForSeconds(0.001f);
        playPanel.SetActive(true);
        mission_Start_cam[0].SetActive(false);
        taskTExt[0].SetActive(false);
        player_cam[0].SetActive(true);
        pointer.SetActive(true);
    }

    public void mission_compleat()
    {
        StartCoroutine(compleat_weate());
    }

    /// <summary>
    /// From mission_compleat: after 4 s the car action shows, 4 s later the police run, 3 s later
    /// the attack, and 1 s later the level completes, 12 s in all.
    /// </summary>
    IEnumerator compleat_weate()
    {
        yield return new WaitForSeconds(4f);
        playPanel.SetActive(false);
        compleat_action_car[0].SetActive(true);
        StartCoroutine(compleat_car());
    }
    IEnumerator compleat_car()
    {
        yield return new WaitForSeconds(4f);
        compleat_action_car[0].SetActive(false);
        compleat_action_cpolice_run[0].SetActive(true);
        StartCoroutine(police_player());
    }
    IEnumerator police_player()
    {
        yield return new WaitForSeconds(3);
        compleat_action_cpolice_Atack[0].SetActive(true);
        compleat_action_cpolice_run[0].SetActive(false);
        StartCoroutine(game_compleat());
    }
    IEnumerator game_compleat()
    {
        yield return new WaitForSeconds(1f);
        gamemanager.levelCompleat();
    }


    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "bag")
        {
            // Adds 1 to i on the object named pointer, which GameObject.Find locates only while it
            // is active. It then removes the bag and shows a bag on the player.
            GameObject.Find("pointer").GetComponent<ArrowDirection>().i = GameObject.Find("pointer").GetComponent<ArrowDirection>().i + 1;
            Destroy(collision.gameObject);
            bag_player.SetActive(true);
        }

        if (collision.collider.tag =="bomb")
        {
            playermove.bombdefuse();
        }

        // Police end the level only while the carried bag is visible, that is, after a bag has
        // been picked up.
        if(collision.collider.tag == "Police" && bag_player.activeSelf)
        {
            gamemanager.levelCompleat();
            playing = false;
            playermove.Forwordspeed = 0;
            playermove.routationSpeed = 0;
            playPanel.SetActive(false);
        }
        if (collision.collider.tag == "enemy_sleep")
        {
            gamemanager.levelCompleat();
            playing = false;
            playermove.Forwordspeed = 0;
            playermove.routationSpeed = 0;
            playPanel.SetActive(false);
            print("enemy_sleep......");
        }
        // Unlike the other endings, this one starts the 12-second sequence instead of calling
        // levelCompleat at once. Movement and the timer stop straight away.
        if (collision.collider.tag == "enemy_car")
        {


            mission_compleat();
            playing = false;
            playermove.Forwordspeed = 0;
            playermove.routationSpeed = 0;
            playPanel.SetActive(false);
            print("enemy_sleep......");
        }

    }
	
}
