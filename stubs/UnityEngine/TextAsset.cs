// Stand-in for UnityEngine.TextAsset: a text file loaded from Resources.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}
}
