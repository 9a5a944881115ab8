// Stand-in for NGUI's UIButton: a clickable widget; the scripts only show or hide its object.
using UnityEngine;

public class UIButton : MonoBehaviour
{
}
