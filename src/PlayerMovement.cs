using UnityEngine;

/// <summary>
/// Runs on the Player object: the vertical axis drives it forward and the horizontal axis turns it.
/// </summary>
public class PlayerMovement : MonoBehaviour {
    public float Forwordspeed = 10;
    public float routationSpeed = 90;
    public float jumpSpeed = 5;

    // Update is called once per frame
    void Update () {
        transform.Translate(new Vector3(0, 0, Input.GetAxis("Vertical") * Forwordspeed * Time.deltaTime));
        transform.Rotate(0, Input.GetAxis("Horizontal") * routationSpeed * Time.deltaTime, 0);
    }

    public void jump()
    {
        GetComponent<Rigidbody>().velocity = new Vector3(0, jumpSpeed, 0);
    }

    public void bombdefuse()
    {
        Forwordspeed = 0;
        routationSpeed = 0;
        GameObject.Find("Game manager").GetComponent<Gamemanager>().levelCompleat();
    }
}
