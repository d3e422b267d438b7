/*
 * Each frame casts a ray forward from the object's position raised by chngPvt along its up axis,
 * and when the first collider hit is tagged Enemy it shows the rounded-up distance and a tagging
 * label in two UI texts. Only while GlobalGameHandler.LevelTargetCount equals 1 does it also
 * record the hit point and enemy position and set Gun.SlowDetectionBullet. A hit on anything else,
 * or no hit, clears that flag and both texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerRayController : MonoBehaviour
{
    Vector3 hitPoint;
    public Text Targettext, DistanceText;
    public float chngPvt;
    public float length;
    public GameObject NormalCamera;
    public GameObject Player;
    private RaycastHit hit;
    private Vector3 initialPosition;
    float Distance;
    /// <summary>
    /// Static, so it is shared by every instance, and it is only written while LevelTargetCount is
    /// 1.
    /// </summary>
    public static Vector3 enemyPosition;

    void Awake()
    {
        // Replaces whatever Player was set to in the Inspector with this object.
        Player = transform.gameObject;
        initialPosition = transform.position;
    }
    void Start()
    {
        Targettext.text = string.Empty;
    }

    void Update()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position + (transform.up * chngPvt), forward * length, Color.red);

        // No maximum distance is passed, so the cast is unbounded and length only affects the
        // drawn debug line.
        if (Physics.Raycast(transform.position + (transform.up * chngPvt), forward * length, out hit))
        {
            Debug.Log("CHK  " + (hit.collider.tag));
            if (hit.collider.CompareTag("Enemy"))
            {
                Distance = Vector3.Distance(transform.position, hit.point);
                if (GlobalGameHandler.LevelTargetCount == 1)
                {
                    hitPoint = hit.point;
                    enemyPosition = hit.collider.gameObject.transform.position;
                    Gun.SlowDetectionBullet = true;

                }
                // Rounds up for display, e.g. 12.3 becomes 13 and reads "Distance 13 Yards".
                Distance = Mathf.Ceil(Distance);
                DistanceText.text = "Distance " + Distance.ToString() + " Yards";
                Targettext.text = "TAGGING TARGET";
            }
            else
            {
                Gun.SlowDetectionBullet = false;
                Targettext.text = string.Empty;
                DistanceText.text = string.Empty;
            }
        }
        else
        {
            Gun.SlowDetectionBullet = false;
            Targettext.text = string.Empty;
            DistanceText.text = string.Empty;
        }
    }
    public Vector3 GetHitPoint()
    {
        return hitPoint;
    }
}
