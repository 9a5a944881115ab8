// Stand-in for Mesh Baker's MB3_MeshBaker: combines objects into one mesh that uses a texture bake's atlas.
using System.Collections.Generic;
using UnityEngine;

public class MB3_MeshBaker : MonoBehaviour
{
	public MB2_TextureBakeResults textureBakeResults;

	// The objects gathered for the mesh, and those in the mesh as last applied.
	public List<GameObject> objectsToCombine = new List<GameObject>();
	public List<GameObject> combinedObjects = new List<GameObject>();

	public void ClearMesh()
	{
		objectsToCombine.Clear();
		combinedObjects.Clear();
	}

	// Either array may be null.
	public bool AddDeleteGameObjects(GameObject[] add, GameObject[] delete)
	{
		if (delete != null)
		{
			foreach (GameObject go in delete) objectsToCombine.Remove(go);
		}
		if (add != null)
		{
			foreach (GameObject go in add)
			{
				if (!objectsToCombine.Contains(go)) objectsToCombine.Add(go);
			}
		}
		return true;
	}

	// Builds the combined mesh from the gathered objects.
	public void Apply()
	{
		combinedObjects = new List<GameObject>(objectsToCombine);
	}
}
