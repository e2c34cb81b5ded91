/*
 * Applies a slider value to the texture quality setting every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioSlider : MonoBehaviour {

	public Slider qSlider;
	void Update()
	{
		// The slider value is truncated to an int; 0 gives full-resolution textures, and each step
		// higher halves them.
		QualitySettings.masterTextureLimit = (int)qSlider.value;
	}
}
