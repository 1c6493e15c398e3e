/*
 * Full-screen vortex: each rendered frame hands the material, angle, center and radius to
 * ImageEffects.RenderDistortion; defaults are angle 50, center (0.5, 0.5), radius 0.4.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Displacement/Vortex"), ExecuteInEditMode]
public class VortexEffect : ImageEffectBase
{
	public Vector2 radius = new Vector2(0.4f, 0.4f);

	public float angle = 50f;

	public Vector2 center = new Vector2(0.5f, 0.5f);

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		ImageEffects.RenderDistortion(this.material, source, destination, this.angle, this.center, this.radius);
	}
}
