// Stand-in for the Unity engine, the host that runs the game's scripts: not the engine itself,
// only the members that src/ uses. Debug.Log writes its message to standard output.
namespace UnityEngine {

	public class MonoBehaviour {
	}

	public static class Debug {

		public static void Log ( object message ) {
			System.Console.WriteLine(message);
		}
	}
}
