/*
 * Blits the whole camera image through the material from ImageEffectBase, in the editor as well as
 * in play.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Color Adjustments/Sepia Tone"), ExecuteInEditMode]
public class SepiaToneEffect : ImageEffectBase
{
	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		Graphics.Blit(source, destination, this.material);
	}
}
