// Stand-in for Unity's UI (UnityEngine.UI): a text and a scrollbar value, recorded when they change.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		string value = "";
		public string text
		{
			get { return value; }
			set { Seen.Change(name + ".text", ref this.value, value); }
		}
	}

	public class Scrollbar : Component
	{
		float position;
		public float value
		{
			get { return position; }
			set { Seen.Change(name + ".value", ref position, value); }
		}
	}
}
