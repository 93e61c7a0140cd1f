/*
 * Passes weather-triggered sound names to AudioManager.PlaySound; Start and Update are empty.
 */
using UnityEngine;

public class Camera3D : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void OnWeatherPlaySound(string strSoundName)
    {
        AudioManager.GetSingel().PlaySound(strSoundName, false);
    }
}
