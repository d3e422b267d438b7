/*
 * Spawns obstacle prefabs under ParentPrefeb at random local heights, with placement and counts
 * chosen by GlobalGameHandler.LevelNo. Start spawns once at once and starts a delayed coroutine
 * that spawns a moving obstacle. Each time timeInstantiate[0] counts down to zero, Update spawns
 * again and schedules another delayed moving spawn. The status flag, toggled only by that
 * coroutine, decides which prefab entries both kinds of spawn use.
 */
using UnityEngine;
using System.Collections;

public class PrefebGenerator : MonoBehaviour {

	/// <summary>
	/// Read by index: 0 or 1 for static spawns, 3 or 1 for moving spawns, 2 for the extra obstacle,
	/// so at least four entries are needed.
	/// </summary>
	public GameObject[] prefeb;
	/// <summary>
	/// Only element 0 is read; it is decremented in place and reset to timeStart.
	/// </summary>
	public float[] timeInstantiate;

	public GameObject ParentPrefeb;
	public GameObject PrefebPostion;

	/// <summary>
	/// Keeps x and z from PrefebPostion's local position; only y is re-rolled per spawn, so every
	/// extra-obstacle x offset is measured from the same pos.x.
	/// </summary>
	Vector3 pos;
	bool status;
	float timeStart;

	bool movingObstaclesStarted;
    void Start()
    {
        // Saved before Update starts decrementing timeInstantiate[0], so the interval can be
        // restored.
        timeStart = timeInstantiate[0];
        pos = PrefebPostion.transform.localPosition;
        GenerateObstacles();
        // Delay before the first moving spawn: 7 s on level 6, 5 s on 8 and 9, 5.5 s on 10,
        // otherwise 4 s.
        if (GlobalGameHandler.LevelNo == 6)
        {
            StartCoroutine(WaitForMovingObstacles(7f));
        }
        else if (GlobalGameHandler.LevelNo == 5)
        {
            StartCoroutine(WaitForMovingObstacles(4f));
        }
        else if (GlobalGameHandler.LevelNo == 8)
        {
            StartCoroutine(WaitForMovingObstacles(5f));
        }
        else if (GlobalGameHandler.LevelNo == 9)
        {
            StartCoroutine(WaitForMovingObstacles(5f));
        }
        else if (GlobalGameHandler.LevelNo == 10)
        {
            StartCoroutine(WaitForMovingObstacles(5.5f));
        }
        else
        {
            StartCoroutine(WaitForMovingObstacles(4f));
        }
    }

    /// <summary>
    /// Toggles status before spawning, so the first moving spawn uses prefeb[3], and later static
    /// spawns pick their prefab from the same flag.
    /// </summary>
    IEnumerator WaitForMovingObstacles(float t)
    {
        yield return new WaitForSeconds(t);
        status = !status;
        movingObstaclesStarted = true;
        GenerateMovingObstacles();
    }
    
    void Update () {

        // The countdown is skipped entirely while time is stopped.
        if (Time.timeScale != 0)
        {
            // On levels 5 and 14 no static spawns are timed until the first moving spawn has
            // happened, i.e. after 4 s for both.
            if ((GlobalGameHandler.LevelNo == 5 || GlobalGameHandler.LevelNo == 14) && movingObstaclesStarted == false)
            {
                return;
            }
            timeInstantiate[0] -= Time.deltaTime;
            if (timeInstantiate[0] <= 0)
            {
                timeInstantiate[0] = timeStart;
                GenerateObstacles();
                // Level 6 uses 4 s here rather than the 7 s used in Start.
                if (GlobalGameHandler.LevelNo == 5 || GlobalGameHandler.LevelNo == 6)
                {
                    StartCoroutine(WaitForMovingObstacles(4f));
                }
                else if (GlobalGameHandler.LevelNo == 10)
                {
                    StartCoroutine(WaitForMovingObstacles(5.5f));
                }
                else
                {
                    StartCoroutine(WaitForMovingObstacles(4f));
                }
            }
        }
    }

    void GenerateObstacles()
    {
        // status true picks prefeb[0], false picks prefeb[1]; both level branches use the same
        // ranges.
        if (status)
        {
            if (GlobalGameHandler.LevelNo == 4)
            {
                pos = new Vector3(pos.x, Random.Range(-180f, 48f), pos.z);
            }
            else
            {
                pos = new Vector3(pos.x, Random.Range(-180f, 48f), pos.z);
            }

            // pos is the spawn point before parenting; localPosition is then reassigned with a new
            // y in -168..42, and localScale reset to 1 so the object takes the parent's scale.
            GameObject a = Instantiate(prefeb[0], pos, Quaternion.identity) as GameObject;
            a.transform.SetParent(ParentPrefeb.transform);
            if (GlobalGameHandler.LevelNo == 4)
            {
                a.transform.localPosition = new Vector3(pos.x, Random.Range(-168f, 42f), pos.z);
            }
            else
            {
                a.transform.localPosition = new Vector3(pos.x, Random.Range(-168f, 42f), pos.z);
            }
            a.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            pos = new Vector3(pos.x, Random.Range(-180f, 48f), pos.z);
            GameObject a = Instantiate(prefeb[1], pos, Quaternion.identity) as GameObject;
            a.transform.SetParent(ParentPrefeb.transform);
            if (GlobalGameHandler.LevelNo == 4)
            {
                a.transform.localPosition = new Vector3(pos.x, Random.Range(-168f, 42f), pos.z);
            }
            else
            {
                a.transform.localPosition = new Vector3(pos.x, Random.Range(-168f, 42f), pos.z);
            }
            a.transform.localScale = new Vector3(1, 1, 1);
        }

        // && binds tighter than ||, so level 6 skips the extra obstacle only when status is true,
        // while levels 5, 8, 9, 10, 12 and 14 always skip it. For example, level 6 with status
        // false falls through and gets prefeb[2] 180–230 units right of pos.x.
        if (GlobalGameHandler.LevelNo == 5 || GlobalGameHandler.LevelNo == 6 && status == true || GlobalGameHandler.LevelNo == 8 || GlobalGameHandler.LevelNo == 9 || GlobalGameHandler.LevelNo == 12 || GlobalGameHandler.LevelNo == 10 || GlobalGameHandler.LevelNo == 14)
        {
            return;
        }

        GameObject obj = Instantiate(prefeb[2], pos, Quaternion.identity) as GameObject;
        obj.transform.SetParent(ParentPrefeb.transform);

        // Level 4 offsets the extra obstacle 100–120 in x and uses a taller y range of -156..110.
        if (GlobalGameHandler.LevelNo == 4)
        {
            obj.transform.localPosition = new Vector3(pos.x + Random.Range(100f, 120f), Random.Range(-156f, 110f), pos.z);
        }
        else if (GlobalGameHandler.LevelNo == 6 || GlobalGameHandler.LevelNo == 8 || GlobalGameHandler.LevelNo == 9 || GlobalGameHandler.LevelNo == 11)
        {
            obj.transform.localPosition = new Vector3(pos.x + Random.Range(180f, 230f), Random.Range(-140f, 40f), pos.z);
        }
        else
        {
            obj.transform.localPosition = new Vector3(pos.x + Random.Range(100f, 120f), Random.Range(-140f, 40f), pos.z);
        }
        obj.transform.localScale = new Vector3(1, 1, 1);

    }

    /// <summary>
    /// Same pattern as GenerateObstacles, but status true spawns prefeb[3] and the y range is
    /// -185..45.
    /// </summary>
    void GenerateMovingObstacles()
    {
        if (status)
        {
            pos = new Vector3(pos.x, Random.Range(-185f, 45f), pos.z);
            GameObject a = Instantiate(prefeb[3], pos, Quaternion.identity) as GameObject;
            a.transform.SetParent(ParentPrefeb.transform);
            if (GlobalGameHandler.LevelNo == 4)
            {
                a.transform.localPosition = new Vector3(pos.x + Random.Range(0f, 2f), Random.Range(-168f, 42f), pos.z);
            }
            else
            {
                a.transform.localPosition = new Vector3(pos.x + Random.Range(0f, 2f), Random.Range(-185f, 45f), pos.z);
            }
            a.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            pos = new Vector3(pos.x, Random.Range(-185f, 45f), pos.z);
            GameObject a = Instantiate(prefeb[1], pos, Quaternion.identity) as GameObject;
            a.transform.SetParent(ParentPrefeb.transform);
            // These levels push the obstacle 20–30 units right; others move it at most 2.
            if (GlobalGameHandler.LevelNo == 4 || GlobalGameHandler.LevelNo == 6 || GlobalGameHandler.LevelNo == 8 || GlobalGameHandler.LevelNo == 9 || GlobalGameHandler.LevelNo == 11)
            {
                a.transform.localPosition = new Vector3(pos.x + Random.Range(20f, 30f), Random.Range(-168f, 42f), pos.z);
            }
            else
            {
                a.transform.localPosition = new Vector3(pos.x + Random.Range(0f, 2f), Random.Range(-185f, 45f), pos.z);
            }
            a.transform.localScale = new Vector3(1, 1, 1);
        }



        // Unlike the static case, levels 8 and 9 do get the extra obstacle here; level 6 skips it
        // only when status is true.
        if (GlobalGameHandler.LevelNo == 5 || GlobalGameHandler.LevelNo == 6 && status == true || GlobalGameHandler.LevelNo == 10 || GlobalGameHandler.LevelNo == 14 || GlobalGameHandler.LevelNo == 12)
        {
            return;
        }

        GameObject obj = Instantiate(prefeb[2], pos, Quaternion.identity) as GameObject;
        obj.transform.SetParent(ParentPrefeb.transform);

        if (GlobalGameHandler.LevelNo == 4)
        {
            obj.transform.localPosition = new Vector3(pos.x + Random.Range(100f, 120f), Random.Range(-156f, 110f), pos.z);
        }
        else if (GlobalGameHandler.LevelNo == 6 || GlobalGameHandler.LevelNo == 8 || GlobalGameHandler.LevelNo == 9)
        {
            // Levels 6, 8 and 9 place it 200–210 to the right.
            obj.transform.localPosition = new Vector3(pos.x + Random.Range(200f, 210f), Random.Range(-140f, 40f), pos.z);
        }
        else
        {
            obj.transform.localPosition = new Vector3(pos.x + Random.Range(100f, 120f), Random.Range(-140f, 40f), pos.z);
        }
        obj.transform.localScale = new Vector3(1, 1, 1);

    }
}
