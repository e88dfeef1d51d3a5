// Stand-in for Unity's engine: the scripts name this namespace but call nothing in it.
namespace UnityEngine.SceneManagement {
	public static class SceneManager { }
}
