/*
 * Holds the UI font that CodeUpdateC stores once the bundled font finishes loading.
 */
using UnityEngine;

public class MyUISettingC
{
	public static UIFont font;
}
