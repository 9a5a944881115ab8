using UnityEngine;

/// <summary>
/// This demonstrates how to bake textures from prefabs at runtime using the texture baker component.
/// WARNING: Attempts to combine and build a Mesh the first time the button is pressed. Don't do this for a large number of
/// meshes or it may freeze the player
/// </summary>
public class BakeTexturesAtRuntime : MonoBehaviour {

	public GameObject target;

	float elapsedTime;
	bool baked;
	void OnGUI(){
		GUILayout.Label("Time to bake textures: " + elapsedTime);
		if (GUILayout.Button("Combine textures & build combined mesh")){
			MB3_MeshBaker mb = target.GetComponent<MB3_MeshBaker>();
			MB3_TextureBaker tb = target.GetComponent<MB3_TextureBaker>();
			// Without this, a second press would leak the previous results asset and material,
			// because new ones are made just below.
			if (baked){
				// The results and material the last press made are replaced below.
				Destroy(tb.textureBakeResults);
				Destroy(tb.resultMaterial);
			}
			baked = true;
			tb.textureBakeResults = ScriptableObject.CreateInstance<MB2_TextureBakeResults>();
			tb.resultMaterial = new Material(Shader.Find("Diffuse"));
			float t0 = Time.realtimeSinceStartup;
			tb.CreateAtlases();
			// Only atlas creation is timed. The mesh build after it is not counted in elapsedTime.
			elapsedTime = Time.realtimeSinceStartup - t0;

			// Clearing first keeps objects from an earlier press out of the new mesh.
			mb.ClearMesh();
			// On later presses the mesh baker still points at the results destroyed above, so it
			// must take the new ones before objects are added.
			mb.textureBakeResults = tb.textureBakeResults;
			mb.AddDeleteGameObjects(tb.GetObjectsToCombine().ToArray(), null);
			mb.Apply();
		}
	}
}
