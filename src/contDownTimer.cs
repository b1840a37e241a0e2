using System.Collections;
using UnityEngine;

/// <summary>
/// While enabled, takes one off seconds for each second of game time; at 0 it stops and loads
/// "Game Over", whose reason is already in PlayerPrefs "GameOver".
/// </summary>
public class contDownTimer : MonoBehaviour
{
    public int seconds = 10;

    private void OnEnable()
    {
        StartCoroutine("countDown");
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator countDown()
    {
        while (seconds > 0)
        {
            yield return new WaitForSeconds(1);
            seconds--;
        }
        Application.LoadLevel("Game Over");
    }
}
