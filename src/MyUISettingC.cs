using System.Runtime.CompilerServices;
using UnityEngine;

public class MyUISettingC
{
	public static UIFont font;
}
