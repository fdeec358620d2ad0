// Stand-in for Unity's UI package (UnityEngine.UI): the text and slider values the scripts use. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
