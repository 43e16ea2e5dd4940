// Stand-in for the game's work dll: the launcher adds GameEnter once the dlls are loaded.
using UnityEngine;

public class GameEnter : MonoBehaviour
{
	private void Start()
	{
		Debug.Log("GameEnter: the game started");
		Application.Quit();
	}
}
