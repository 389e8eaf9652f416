/*
 * Plays an intro slideshow in which each slide shows image[i] with longText[i] for time[i]
 * seconds, then loads the "Main" scene. Pressing Fire1 skips straight to "Main". The three arrays
 * are read by the same index, so longText and time must be at least as long as image.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Cinematic : MonoBehaviour {
    public Sprite[] image;
    public int[] time;
    public string[] longText;

    public Text textBox;
    int index;
    Image background;
    int max;

    void Start()
    {
        // max is the last valid index, so the loop covers every image.
        max = image.Length - 1;
        background = this.gameObject.GetComponent<UnityEngine.UI.Image>();
        this.StartCoroutine(PlayCinematic());
    }
    
    void Update () {
        // Checked every frame alongside the running coroutine, so a skip can happen mid-slide.
        if (Input.GetButtonDown("Fire1"))
        {
            Application.LoadLevel("Main");
        }
    }

    IEnumerator PlayCinematic()
    {
        while (index <= max)
        {
            background.sprite = image[index];
            textBox.text = longText[index];
            yield return new WaitForSeconds(time[index]);
            index++;
        }
        Application.LoadLevel("Main");
    }
}
