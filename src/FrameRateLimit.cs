using UnityEngine;

public class FrameRateLimit : MonoBehaviour
{
    void Awake()
    {
        // -1 restores the platform default, not necessarily unlimited; vSync may still cap it.
        UnityEngine.Application.targetFrameRate = -1;
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
