using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs on the "Game manager" object: it ends a level as lost or won, stores the progress and goes
/// back to the menu.
/// </summary>
public class Gamemanager : MonoBehaviour {
    public bool game_over;
    public GameObject gameover_panel;
    public GameObject levelCompleat_panel;

    public void gameover()
    {
        game_over = true;
        gameover_panel.SetActive(true);
        StartCoroutine(back_menu());
    }

    public void levelCompleat()
    {
        // A level ends only once; game_over also stops the timer from failing it afterwards.
        if (game_over)
        {
            return;
        }
        game_over = true;
        int level = PlayerPrefs.GetInt("level");
        if (PlayerPrefs.GetInt("un_lock") < level + 1)
        {
            PlayerPrefs.SetInt("un_lock", level + 1);
        }
        PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + 100);
        // The menu reads "nextLevel" to open on the stage panel.
        PlayerPrefs.SetInt("nextLevel", level + 1);
        levelCompleat_panel.SetActive(true);
        StartCoroutine(back_menu());
    }

    IEnumerator back_menu()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("MainMenu");
    }
}
