// Stand-in for Mesh Baker's MB3_TextureBaker: bakes the textures of its objects into one atlas material.
using System.Collections.Generic;
using UnityEngine;

public class MB3_TextureBaker : MonoBehaviour
{
	public MB2_TextureBakeResults textureBakeResults;
	public Material resultMaterial;
	public List<GameObject> objsToMesh = new List<GameObject>();

	public List<GameObject> GetObjectsToCombine()
	{
		return objsToMesh;
	}

	// Records the bake in textureBakeResults: the result material and the objects baked.
	public void CreateAtlases()
	{
		textureBakeResults.resultMaterial = resultMaterial;
		textureBakeResults.bakedObjects = new List<GameObject>(objsToMesh);
	}
}
