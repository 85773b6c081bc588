// Stand-in for NGUI's UILabel, UISlider and NGUITools: the text and value a widget holds, and showing or hiding an object.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
