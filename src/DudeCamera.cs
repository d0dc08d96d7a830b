/*
 * Keeps a radar object targetHeight above the main character and points radarCamera straight down,
 * yawed with the character.
 */
using UnityEngine;

public class DudeCamera : MonoBehaviour
{
    public Transform radar;
    public Transform radarCamera;
    public Transform MainCharacter;
    public float targetHeight = 6.0f;
    private Vector3 cPos;

    void Start()
    {

    }

    void Update()
    {
        cPos = MainCharacter.position + new Vector3(0.0f, targetHeight, 0.0f);
        // radarCamera is rotated only when radar is set.
        if (radar != null)
        {
            radar.position = cPos;
            radarCamera.rotation = Quaternion.Euler(90.0f, MainCharacter.eulerAngles.y, 0.0f);
        }

    }
}
