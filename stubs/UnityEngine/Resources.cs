// Stand-in for Unity's engine: text assets, loaded by name from the Resources folder that ships beside
// the game's build.
using System;
using System.IO;

namespace UnityEngine {
	public class TextAsset : Object {
		public TextAsset (string text) { this.text = text; }
		public string text { get; }
	}

	public static class Resources {
		/// <summary>The TextAsset of Resources/path.txt beside the build, or null when there is none.</summary>
		public static Object Load (string path, Type systemTypeInstance) {
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			if (systemTypeInstance != typeof (TextAsset) || !File.Exists (file)) return null;
			return new TextAsset (File.ReadAllText (file)) { name = path };
		}
	}
}
