// Stand-in for Unity's standard SmoothFollow camera script: only the distance it keeps; it moves no camera.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public float distance = 10.0f;
}
