/*
 * Plays the attached audio when firing starts and stops it when firing ends or the weapon
 * overheats, comparing this frame's firing flag with last frame's.
 */
using UnityEngine;

public class SawScript : MonoBehaviour
{
    public UISprite chainSprite;
    public Transform thisTransform;
    public bool lastFrameFiring;
    public bool firing;
    WeaponController weaponScript;

    void Start()
    {
        thisTransform = transform;
        weaponScript = GetComponent<WeaponController>();
    }

    void Update()
    {
        if (!lastFrameFiring && firing && !weaponScript.iconScript.overheat)
        {
            audio.Play();
        }
        if ((lastFrameFiring && !firing) || weaponScript.iconScript.overheat)
        {
            audio.Stop();
        }

        lastFrameFiring = firing;
        // Cleared each frame, so firing counts as continuing only while Firing is called again
        // before the next Update.
        firing = false;
    }

    void Firing()
    {
        firing = true;
    }
}
