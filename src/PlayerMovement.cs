/*
 * Drives Robot from four button flags: each handler sets its flag when passed true and clears it
 * when passed false, and Update moves or turns Robot every frame while a flag stays set. The
 * Animator on Player's GameObject is enabled while moving and disabled on release.
 */
using UnityEngine;
using System.Collections;

public class PlayerMovement : MonoBehaviour
{

    public Animator Player;
    public GameObject Robot;

    public float speed;
    public float turnSpeed;
    public float tyreSpeed;

    public bool Forward;
    public bool LeftRotate;
    public bool RightRotate;
    public bool Reverse;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // The flags are checked separately, so forward and reverse together cancel out, and a move
        // can combine with a turn.
        if (Forward)
        {
            Player.GetComponent<Animator>().enabled = true;
            // Local-space move per second: speed 5 at 50 frames per second gives 0.1 units a
            // frame.
            Robot.transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }
        if (Reverse)
        {
            Player.GetComponent<Animator>().enabled = true;
            Robot.transform.Translate(Vector3.forward * -speed * Time.deltaTime);
        }

        if (LeftRotate)
        {
            Player.GetComponent<Animator>().enabled = true;
            Robot.transform.Rotate(0, -turnSpeed * Time.deltaTime, 0);
        }
        if (RightRotate)
        {
            Player.GetComponent<Animator>().enabled = true;
            Robot.transform.Rotate(0, turnSpeed * Time.deltaTime, 0);
        }

    }

    #region PlayerButtons
    public void OnBtnForwardUp(bool Fwd)
    {
        Forward = Fwd; 
        // Releasing any button disables the animator, even while another button is still held.
        if(Forward == false)
            Player.GetComponent<Animator>().enabled = false;
    }

    public  void OnBtnReverseDown(bool Rev)
    {
        if (Rev)
        {
            Reverse = true;
        }

        if (Rev == false)
        {
            Reverse = false;
            Player.GetComponent<Animator>().enabled = false;
        }
    }
    public void OnBtnRightDown(bool Right)
    {
        if (Right)
        {
            RightRotate = true;
        }
        if ((Right == false))
        {
            RightRotate = false;
            Player.GetComponent<Animator>().enabled = false;
            // Only the turn releases also stop the animator applying root motion to the transform.
            Player.GetComponent<Animator>().applyRootMotion = false;
        }
    }

    public void OnBtnLeftDown(bool Left)
    {
        if (Left)
        {
            LeftRotate = true;
        }
        if (Left == false)
        {
            LeftRotate = false;

            Player.GetComponent<Animator>().enabled = false;
            Player.GetComponent<Animator>().applyRootMotion = false;

        }
    }
    #endregion
    /// <summary>
    /// Waits 0.3 seconds, then plays ForwardRelease and clears Forward so Update stops moving.
    /// </summary>
    IEnumerator ForwardWait()
    {
        yield return new WaitForSeconds(0.3f);
        Player.GetComponent<Animator>().Play("ForwardRelease");
        Forward = false;
    }
}
