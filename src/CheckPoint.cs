/*
 * Holds three string IDs for a checkpoint's world, level and checkpoint, with no behaviour of its
 * own.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
	public string WorldID;

	public string LevelID;

	public string CheckPointID;
}
