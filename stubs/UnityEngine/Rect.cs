// Stand-in for UnityEngine.Rect: only built, to be handed to Sprite.Create.
namespace UnityEngine
{
	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}
}
