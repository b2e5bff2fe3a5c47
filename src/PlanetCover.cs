//Covers weird spotss in planetdust image

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Covers every chunk that is not loaded at height yCheckHeight, on all six sides, with a
/// terrain-shaped patch mesh and a strip of lines; CheckCoverUpdate marks it dirty and the next
/// Update rebuilds it once.
/// </summary>
public class PlanetCover
{
	private Planet	planet;
	private int		yCheckHeight;
	/// <summary>
	/// Set by CheckCoverUpdate only for the watched height and cleared when CoverPlanet starts, so
	/// several changes between Update calls cause a single rebuild.
	/// </summary>
	private bool	dirty;
	/// <summary>
	/// Null until the first rebuild that yields vertices, then reused by later rebuilds.
	/// </summary>
	private MeshFilter coverMesh;
	private LineRenderer coverLine;
	
	public PlanetCover(Planet planet, int yCheckHeight)
	{
		this.planet = planet;
		this.yCheckHeight = yCheckHeight;
	}
	
	public void Update()
	{
		if(dirty)
		{
			CoverPlanet();
		}
	}
	
	public void CheckCoverUpdate(int y)
	{
		if(y == yCheckHeight)
		{
			dirty = true;
		}
	}

	//Problem here is stretching quads, need to subdivide them first before merging or something
	void CoverPlanet()
	{
		dirty = false;
		
		int yChunkLength = planet.YChunkLength(yCheckHeight);
		
		ChunkPos cPos;
		
		int x1,z1;
		int x2,z2;
		
		Vector3[] blockChunkVerts = new Vector3[4];
		
		
		Vector3[] edgeVerts = new Vector3[4];
		Vector3   mainVert;
		
		int[] addedVertIndexs = new int[4];

		List<Vector3>	newVerts   = new List<Vector3>();
		List<int>		newTris    = new List<int>();
		List<Color32>   newCols    = new List<Color32>();
		List<Vector3>	lineVerts  = new List<Vector3>();

		for(byte side = 0; side < 6; side++)
		{
			//Loop through a huge segment of z's and x's
			for(int x = 0; x < yChunkLength; x++)
			{
				for(int z = 0; z < yChunkLength; z++)
				{
					cPos = new ChunkPos(x, yCheckHeight, z, side);
					
					//If chunk does NOT exsist...
					if(!planet.ChunkLoaded(cPos))
					{
						// Block bounds of the chunk, with x2 and z2 clamped to the last block of
						// the row: for example, maxChunkSize 16 and YBlockLength 4 give blocks 0
						// to 3.
						x1 = cPos.x * planet.maxChunkSize;
						z1 = cPos.z * planet.maxChunkSize;
						x2 = Mathf.Min(planet.YBlockLength(cPos.y), (cPos.x+1)*planet.maxChunkSize)-1;
						z2 = Mathf.Min(planet.YBlockLength(cPos.y), (cPos.z+1)*planet.maxChunkSize)-1;
						
						// With normalised set, these are unit directions, and the 0 or 1 offsets
						// put each one on the outer corner of its corner block.
						blockChunkVerts[0] = PlanetBuilder.BlockRealPos(new BlockPos(x1,cPos.y,z1,cPos.side),planet, 0f,0f,true);
						blockChunkVerts[1] = PlanetBuilder.BlockRealPos(new BlockPos(x2,cPos.y,z1,cPos.side),planet, 1f,0f,true);
						blockChunkVerts[2] = PlanetBuilder.BlockRealPos(new BlockPos(x2,cPos.y,z2,cPos.side),planet, 1f,1f,true);
						blockChunkVerts[3] = PlanetBuilder.BlockRealPos(new BlockPos(x1,cPos.y,z2,cPos.side),planet, 0f,1f,true);
						
						mainVert = new Vector3();
						
						// The sum of the corners gives the centre direction and each adjacent pair
						// gives an edge midpoint; both are normalised, so all nine points stay on
						// the unit sphere.
						for(byte i = 0; i < 4; i++)
						{
							mainVert += blockChunkVerts[i];
							edgeVerts[i] = (blockChunkVerts[i] + blockChunkVerts[(i+1)%4]).normalized;
						}
						mainVert.Normalize();
						
						// Scaling by SurfaceHeight after normalising pushes each direction out to
						// the terrain height along it.
						mainVert *= planet.terrainGenerator.SurfaceHeight(mainVert);
						
						for(byte v = 0; v < 4; v++)
						{
							blockChunkVerts[v] *= planet.terrainGenerator.SurfaceHeight(blockChunkVerts[v]); 
							edgeVerts[v] *= planet.terrainGenerator.SurfaceHeight(edgeVerts[v]); 
						}
						
						//Split into four quads
						//Create counter clockwise order
						Vector3[][] quads = new Vector3[][]{
							
							 new Vector3[]{blockChunkVerts[0], edgeVerts[0],   mainVert  , edgeVerts[3]},
							 new Vector3[]{  edgeVerts[0], blockChunkVerts[1], edgeVerts[1],   mainVert },
							 new Vector3[]{  mainVert ,  edgeVerts[1], blockChunkVerts[2],   edgeVerts[2] },
							 new Vector3[]{ edgeVerts[3],    mainVert  ,   edgeVerts[2], blockChunkVerts[3]}
						};
						
						for(byte q = 0; q < 4; q++)
						{
							for(byte v = 0; v < 4; v++)
							{
								// IndexOf matches equal Vector3 values, so a point shared by
								// neighbouring quads or chunks is stored once; the search is
								// linear in the number of vertices kept so far.
								int foundOldVert = newVerts.IndexOf(quads[q][v]);
								if(foundOldVert != -1)
								{
									addedVertIndexs[v] = foundOldVert;
								}
								else
								{
									// Only a new vertex gets a colour and a pair of line points,
									// from the origin to the vertex, which keeps newCols aligned
									// with newVerts.
									addedVertIndexs[v] = newVerts.Count;
									newVerts.Add(quads[q][v]);
									newCols.Add(planet.terrainGenerator.GRASS_COLOR);
									lineVerts.Add(Vector3.zero);
									lineVerts.Add(quads[q][v]);
								}
							}
							
							// addedVertIndexs is reused for every quad; all four entries are
							// rewritten before QuadTris reads them.
							newTris.AddRange(ChunkBuilder.QuadTris(addedVertIndexs[0],addedVertIndexs[1],addedVertIndexs[2],addedVertIndexs[3]));
						}
					}
				}
			}
		}
		
		Mesh coverPlanetMesh = new Mesh();
		
		coverPlanetMesh.vertices = newVerts.ToArray();
		coverPlanetMesh.triangles = newTris.ToArray();
		coverPlanetMesh.colors32 = newCols.ToArray();
		coverPlanetMesh.RecalculateNormals();
		
		coverPlanetMesh.Optimize();
		
		// The mesh being replaced or emptied is destroyed, as the engine does not free it.
		if(coverMesh && coverMesh.sharedMesh)
		{
			UnityEngine.Object.Destroy(coverMesh.sharedMesh);
		}
		
		// An empty result occurs when every chunk at this height is loaded; it destroys the new
		// mesh and clears the filter and the line instead of creating objects.
		if(coverPlanetMesh.vertexCount > 0)
		{
			if(coverMesh == null)
			{
				GameObject coverGO = new GameObject("_Planet Mesh Cover");
				coverGO.transform.parent = planet.transform;
				coverGO.isStatic = true;
				coverGO.layer = LayerMask.NameToLayer("Planet Mesh Cover");

				MeshRenderer coverRenderer = coverGO.AddComponent<MeshRenderer>();
				coverMesh = coverGO.AddComponent<MeshFilter>();
				coverRenderer.sharedMaterial = planet.planetMeshCoverMat;
				coverRenderer.receiveShadows = false;
			}
			
			if(coverLine == null)
			{
				GameObject lineGO = new GameObject("_Planet Line Cover");
				lineGO.transform.parent = planet.transform;
				lineGO.isStatic = true;
				lineGO.layer = LayerMask.NameToLayer("Planet Line Cover");

				coverLine = lineGO.AddComponent<LineRenderer>();
				planet.planetLineCoverMat.SetColor("_Color",planet.terrainGenerator.GRASS_COLOR);
				coverLine.sharedMaterial = planet.planetLineCoverMat;
				
				coverLine.castShadows = false;
				coverLine.receiveShadows = false;
				coverLine.SetWidth(40f,40f);
			}
			
			coverMesh.sharedMesh = coverPlanetMesh;
			
			// One strip passes through all lineVerts, so it alternates between the origin and each
			// vertex.
			coverLine.SetVertexCount(lineVerts.Count);
			for(int l = 0; l < lineVerts.Count; l++)
			{
				coverLine.SetPosition(l,lineVerts[l]);
			}
		}
		else
		{
			UnityEngine.Object.Destroy(coverPlanetMesh);
			if(coverMesh)
			{
				coverMesh.mesh = null;
			}
			
			if(coverLine)
			{
				coverLine.SetVertexCount(0);
			}
		}
	}
}
