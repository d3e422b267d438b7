/*
 * Plays the Run2 clip on this object's Animation component each frame.
 */
using UnityEngine;

public class RaceController : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        GetComponent<Animation>().Play("Run2");
    }
}
