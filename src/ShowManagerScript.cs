using UnityEngine;

/// <summary>
/// Counts the seconds since its scene started, as MainMenuManager counts ShowCounter.
/// </summary>
public class ShowManagerScript : MonoBehaviour
{
	public float Counter;

	void Update ()
	{
		Counter += 1f * Time.deltaTime;
	}
}
