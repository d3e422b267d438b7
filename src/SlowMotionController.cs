/*
 * Moves a bullet in slow motion toward the hit point that PlayerRayController on the object named
 * Robot recorded. Awake disables the Enemy's CharterScript and schedules this object's destruction
 * after 10 s, and Start sets Time.timeScale to 0.1. Each frame it advances at a speed that
 * WaitForSpeed raises in steps, facing the target at the enemy's depth. A collision with an
 * EnemyChild freezes the bullet and later activates an object and restores the time scale;
 * OnDestroy also resets the scale to 1.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class SlowMotionController : MonoBehaviour {

	public float speed;
	public GameObject dummyPosition, Blood;
	Vector3 point, EnemyPos;
	public float chngPvt;
	public float length;
    public float DecayDuration;

	RaycastHit hit1;
	bool bloodShown,rayReady;


    void Awake ()
	{
        // Expects an Enemy-tagged object in the scene when this spawns.
        GameObject.FindWithTag("Enemy").GetComponent<CharterScript>().enabled = false;
        EnemyPos = GameObject.FindWithTag("Enemy").transform.position;

        Destroy (gameObject, 10f);
        dummyPosition = GameObject.Find("Robot");
		point = dummyPosition.GetComponent<PlayerRayController> ().GetHitPoint ();

        StartCoroutine(WaitForSpeed());

    }

    void Start()
    {
        Time.timeScale = 0.1f;
        StartCoroutine(WaitForRay());
    }

	void FixedUpdate ()
	{
	}
	void Update ()
	{
        EnemyPos = GameObject.FindWithTag("Enemy").transform.position;
        
        transform.position = Vector3.MoveTowards (transform.position, point, speed * Time.deltaTime);
           // Uses the enemy's z so the bullet turns toward the target at the enemy's depth.
           Vector3 lookPoint = new Vector3(point.x, point.y, EnemyPos.z);
        transform.LookAt (lookPoint);


        Vector3 forward1 = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position + (transform.up * chngPvt), forward1 * length, Color.yellow);
        // Only this named clone checks for a hit with the ray, and only after WaitForRay has set
        // rayReady.
        if (gameObject.name == "AS_Bullet 1(Clone)")
        {
            

            if (Physics.Raycast(transform.position + (transform.up * chngPvt), forward1 * length, out hit1)&&rayReady==true)
            {
                Debug.Log("CHK tag " + hit1.collider.tag);
                // bloodShown limits this to one blood effect per bullet, even if the ray keeps
                // hitting.
                if (hit1.collider.CompareTag("EnemyChild") && bloodShown == false)
                {
                    bloodShown = true;
                    if (hit1.collider.gameObject.transform.parent.GetComponent<RotateTurret>() != null)
                    {
                        hit1.collider.gameObject.transform.parent.GetComponent<RotateTurret>().enabled = false;
                        hit1.collider.gameObject.transform.parent.GetComponent<RotateTurret>().StopAllCoroutines();
                        hit1.collider.gameObject.transform.parent.GetComponent<RotateTurret>().CancelInvoke();
                    }
                    var blood = (GameObject) Instantiate(Blood, hit1.point, Quaternion.identity);
                    // Points the blood along the bullet's direction, tilted downward by 0.6 of the
                    // up axis.
                    blood.transform.forward = transform.forward - (Vector3.up * .6f);
                    Destroy(blood, DecayDuration);
                }
            }
        }
        Debug.Log("Time Scale " + Time.timeScale);
    }
    void OnDestroy()
    {
        Debug.Log("Destroy");
        Time.timeScale = 1;
    }
    IEnumerator WaitForSpeed()
    {
        // WaitForSeconds runs on scaled time, so at timeScale 0.1 this 0.1 s wait lasts about 1
        // real second.
        yield return new WaitForSeconds(0.1f);
        speed = 20f;
        yield return new WaitForSeconds(0.8f);
        speed = 60f;
    }
    IEnumerator WaitForRay()
    {
        yield return new WaitForSeconds(0.5f);
        rayReady = true;
    }
    IEnumerator WaitForEnemy(Collider col)
    {
        yield return new WaitForSeconds(2f);
        col.gameObject.SetActive(false);
    }
    void OnCollisionEnter(Collision col)
    {
        Debug.Log(col.collider.name);
        if (col.collider.CompareTag("EnemyChild")  )
        {
            Time.timeScale = 0.3f;
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            // The hit object's parent must have at least four children; the fourth is activated
            // later.
            StartCoroutine(WaitForBullet(col.collider.gameObject.transform.parent.GetChild(3).gameObject));
            speed = 0;
        }

    }
    void HitBullet()
    {
        
    }
    IEnumerator WaitForBullet(GameObject col)
    {
        // At the 0.3 scale just set, this wait lasts roughly 6.7 real seconds unless the scale
        // changes.
        yield return new WaitForSeconds(2);
        col.SetActive(true);
        Time.timeScale = 1;
    }
}
