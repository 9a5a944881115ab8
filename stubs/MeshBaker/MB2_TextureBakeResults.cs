// Stand-in for Mesh Baker's MB2_TextureBakeResults: the result of a texture bake (its material and the objects baked).
using System.Collections.Generic;
using UnityEngine;

public class MB2_TextureBakeResults : ScriptableObject
{
	public Material resultMaterial;
	public List<GameObject> bakedObjects = new List<GameObject>();
}
