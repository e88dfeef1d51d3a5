// Stand-in for Unity's engine: the UI text that the scripts write to. Nothing is drawn.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text { get; set; }
		public Color color { get; set; } = new Color (1f, 1f, 1f);
	}
}
