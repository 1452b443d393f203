using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;



public class onclickCanves : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
    }





    // Update is called once per frame
    void Update()
    {
        

    }

    public void ok()
    {
        // Depends on an object named exactly "Player" that has a missions component.
        GameObject.Find("Player").GetComponent<missions>().click_ok();
    }

    public void jump()
    {
        // Looks up "Player" on every press instead of keeping a stored reference.
        GameObject.Find("Player").GetComponent<PlayerMovement>().jump();
    }



}
