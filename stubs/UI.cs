// Stand-in for Unity's UI package, not Unity itself: the HUD text.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
