/*
 * Keeps the set of loaded chunks and answers per-height sizes from a height-to-layer table made in
 * Awake. Awake also creates the cover, every load or unload passes the chunk's height to it, and
 * Update lets it act.
 */
using System.Collections.Generic;
using UnityEngine;

public class Planet : MonoBehaviour
{
	public static Planet active;

	//Above 1.16, so height 0 stays one block a side and height 1 has 2 by 2, as AdjBlocks takes them
	public float maxBlockWidth = 2f;
	public int maxY = 128;
	public int maxChunkSize = 16;
	public int coverHeight = 64;
	public Material planetMeshCoverMat;
	public Material planetLineCoverMat;
	public TerrainGenerator terrainGenerator = new TerrainGenerator();

	private int[] yLayerIndex;
	private PlanetCover cover;
	private HashSet<ChunkPos> loadedChunks = new HashSet<ChunkPos>();

	void Awake()
	{
		active = this;
		yLayerIndex = PlanetBuilder.YLayerIndex(this, maxBlockWidth, maxY);
		cover = new PlanetCover(this, coverHeight);
		//Nothing is loaded yet, so the first build covers every chunk
		cover.CheckCoverUpdate(coverHeight);
	}

	void Update()
	{
		cover.Update();
	}

	public int YLayerIndex(int y)
	{
		// Heights outside 0 to maxY throw, as the table has one entry per height.
		return yLayerIndex[y];
	}

	public int LayerBlockLength(int layer)
	{
		return PlanetBuilder.LayerBlockLength(layer);
	}

	public int YBlockLength(int y)
	{
		return LayerBlockLength(YLayerIndex(y));
	}

	public int YChunkLength(int y)
	{
		return PlanetBuilder.LayerChunkLength(YLayerIndex(y));
	}

	public bool ChunkLoaded(ChunkPos cPos)
	{
		return loadedChunks.Contains(cPos);
	}

	public void LoadChunk(ChunkPos cPos)
	{
		// Loading a chunk already in the set changes nothing there but still notifies the cover.
		loadedChunks.Add(cPos);
		cover.CheckCoverUpdate(cPos.y);
	}

	public void UnloadChunk(ChunkPos cPos)
	{
		loadedChunks.Remove(cPos);
		cover.CheckCoverUpdate(cPos.y);
	}
}
