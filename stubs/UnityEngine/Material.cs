// Stand-in for UnityEngine.Material: a plain holder of its shader.
namespace UnityEngine
{
	public class Material : Object
	{
		public Shader shader { get; private set; }

		public Material(Shader shader)
		{
			this.shader = shader;
		}
	}
}
