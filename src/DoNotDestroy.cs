/*
 * Keeps this GameObject alive across scene loads once it wakes.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour
{

	void Awake()
	{
		DontDestroyOnLoad (gameObject);
	}
}
