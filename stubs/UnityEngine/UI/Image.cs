// Stand-in for UnityEngine.UI.Image: holds the sprite it shows; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite { get; set; }
	}
}
