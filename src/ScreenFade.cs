/*
 * Fades a full-screen image. FadeScreen snaps it to black and Update eases it back to clear, while
 * EndScene stops that and eases it to black, then loads a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScreenFade : MonoBehaviour
{

    public Image FadeImg;
    public bool sceneStarting;
    public float fadeSpeed = 1.5f;

    void Awake()
    {
        FadeImg.rectTransform.localScale = new Vector2(Screen.width, Screen.height);
        // A lerp factor of 1 returns the target, so the image starts fully transparent.
        FadeImg.color = Color.Lerp(FadeImg.color, Color.clear, 1);
      
    }
    void Update()
    {
        if (sceneStarting)
            StartScene();
    }

    public void FadeScreen()
    {
        sceneStarting = true;
        FadeImg.color = Color.Lerp(FadeImg.color, Color.black, 1);


     }

    void FadeToClear() 
	{
        // Each frame closes a fadeSpeed times deltaTime fraction of the remaining gap, so alpha
        // never exactly arrives; the 0.05 and 0.95 cutoffs end each fade.
        FadeImg.color = Color.Lerp(FadeImg.color, Color.clear, fadeSpeed * Time.deltaTime);
	}

	void FadeToBlack()
	{
        FadeImg.color = Color.Lerp(FadeImg.color, Color.black, fadeSpeed * Time.deltaTime);
	}

	void StartScene()
	{
		FadeToClear ();

        if (FadeImg.color.a <= 0.05f)
        {
            FadeImg.color = Color.clear;
            sceneStarting = false;
        }
    }

	public  IEnumerator EndSceneRoutine(int SceneNumber)
	{
		FadeImg.enabled = true;
		while (true)
		{
			FadeToBlack();

            if (FadeImg.color.a >= 0.95f)
            {
                SceneManager.LoadScene(SceneNumber);
                break;
            }
			yield return null;
		}
	}

	public void EndScene(int SceneNumber)
	{
		sceneStarting = false;
		StartCoroutine("EndSceneRoutine", SceneNumber);
	}
}
