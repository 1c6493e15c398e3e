/*
 * Animates the enemy material as a flip-book, advancing a float frame counter by enemySpeed per
 * second and rounding it to a texture index.
 */
using UnityEngine;

public class Enemys : MonoBehaviour {
	
	// Use this for initialization
	public Texture[] enemyTexture;
	public float textureCount;
	public Material enemyMaterial; 
	public float enemySpeed=20.0f;

	public bool isTrue;
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
			// Resets the counter before indexing: with 4 textures, a count of 3.6 would round to
			// 4, past the last index, so any count above 3 restarts at 0.
			if(textureCount>enemyTexture.Length-1)
			{
				textureCount=0;
			}
			enemyMaterial.mainTexture=enemyTexture[Mathf.RoundToInt(textureCount)];
			textureCount+=enemySpeed*Time.deltaTime;
			if(textureCount>enemyTexture.Length)
			{
				textureCount=0;
			}
	}
	void OnBecameVisible()
	{
		isTrue=true;
	}
}
