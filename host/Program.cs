// The engine's part: a GameObject with CodeUpdateC, frames until the game quits or a bound is reached.
using System.Threading;
using UnityEngine;

GameObject go = new GameObject("CodeUpdate");
go.AddComponent<CodeUpdateC>();
for (int i = 0; i < 1000 && !Application.quitCalled; i++)
{
	Frame.run();
	Thread.Sleep(10);
}
return Application.quitCalled ? 0 : 1;
