// Stand-in for part of Unity 4.6's UnityEngine.UI, not the real package: a text that keeps its
// string and a button whose handlers read its tag. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Button : Behaviour
	{
	}
}
