using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject PauseMenu;
    public AudioSource Audio;
    public AudioClip[] Sounds;

    /// <summary>
    /// Plays the clip with this name once.
    /// </summary>
    public void SoundPlay(string Name)
    {
        for (int i = 0; i < Sounds.Length; i++)
        {
            if (Sounds[i].name == Name)
            {
                Audio.PlayOneShot(Sounds[i]);
            }
        }
    }

    /// <summary>
    /// The pause button: true opens the pause menu and stops time, false closes it and lets time run.
    /// </summary>
    public void ButtonPause(bool Pause)
    {
        PauseMenu.SetActive(Pause);
        Time.timeScale = Pause ? 0 : 1;
    }
}
