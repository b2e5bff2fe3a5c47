using UnityEngine;

public class TerrainGenerator
{
	public Color32 GRASS_COLOR = new Color32(76, 140, 44, 255);
	public float groundHeight = 64f;
	public float hillHeight = 3f;
	public float hillFrequency = 5f;

	//Radius of the ground in blocks along a unit direction: hills rise and fall around groundHeight
	public float SurfaceHeight(Vector3 direction)
	{
		float hills = Mathf.Sin(direction.x * hillFrequency) + Mathf.Sin(direction.y * hillFrequency) + Mathf.Sin(direction.z * hillFrequency);
		return groundHeight + hillHeight * hills / 3f;
	}
}
