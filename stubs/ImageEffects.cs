// Stand-in for the standard assets' image-effect base (the renderer is not rebuilt): the effect's
// material comes from its shader on first use, and a distortion hands its values to the material.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material effectMaterial;

	protected Material material
	{
		get { return effectMaterial ?? (effectMaterial = new Material(shader)); }
	}
}

public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
		Graphics.Blit(source, destination, material);
	}
}
