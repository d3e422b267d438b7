/*
 * Loads the scene at build index 3 as soon as this component starts.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour
{
	private void Start()
	{
		Application.LoadLevel(3);
    }

	private void Update()
	{
	}
}
