using UnityEngine;

public class BuildSceneUtilC
{
	// The UI root that windows are placed under.
	public static GameObject root;

	public static GameObject buildScene()
	{
		root = new GameObject("UIRoot");
		return root;
	}
}
