using UnityEngine;

/// <summary>
/// Runs on the pointer: it faces target i, and missions moves i on when a bag is picked up.
/// </summary>
public class ArrowDirection : MonoBehaviour {
    public Transform[] targets;
    public int i;

    // Update is called once per frame
    void Update () {
        transform.LookAt(targets[i]);
    }
}
