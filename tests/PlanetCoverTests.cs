/*
 * Checks the cover through the two children it puts under the planet, a mesh and a line found by
 * name. xUnit builds a fresh instance, and so a fresh planet, for each test. The constructor gives
 * materials and runs a first Update, and each test then loads or unloads chunks and sends Update
 * to see the result.
 */
using UnityEngine;
using Xunit;

public class PlanetCoverTests
{
	readonly Planet planet = PlanetBuilderTests.NewPlanet();

	//Gives the materials as a scene would, and runs the first frame
	public PlanetCoverTests()
	{
		planet.planetMeshCoverMat = new Material();
		planet.planetLineCoverMat = new Material();
		Frame();
	}

	void Frame()
	{
		planet.gameObject.SendMessage("Update");
	}

	Mesh CoverMesh()
	{
		return planet.transform.Find("_Planet Mesh Cover").gameObject.GetComponent<MeshFilter>().sharedMesh;
	}

	LineRenderer CoverLine()
	{
		return planet.transform.Find("_Planet Line Cover").gameObject.GetComponent<LineRenderer>();
	}

	void AssertCovers(int chunks)
	{
		Mesh mesh = CoverMesh();
		Assert.Equal(chunks * 4 * 6, mesh.triangles.Length);
		// The line holds two points for each mesh vertex.
		Assert.Equal(2 * mesh.vertexCount, CoverLine().positionCount);
		foreach(Vector3 vertex in mesh.vertices)
		{
			// Each vertex lies on the terrain surface along its own direction, to 3 decimal
			// places.
			Assert.Equal(planet.terrainGenerator.SurfaceHeight(vertex.normalized), vertex.magnitude, 3);
		}
	}

	[Fact]
	public void CoverIsRebuiltOverTheUnloadedChunksOnTheNextFrame()
	{
		int length = planet.YChunkLength(planet.coverHeight);
		ChunkPos chunk = new ChunkPos(1, planet.coverHeight, 0, 2);
		AssertCovers(6 * length * length);
		Mesh first = CoverMesh();

		// Loading alone leaves the cover as it was until the next frame.
		planet.LoadChunk(chunk);
		AssertCovers(6 * length * length);
		Frame();
		AssertCovers(6 * length * length - 1);
		//The mesh it replaces is destroyed, not left behind
		Assert.False(first);

		planet.UnloadChunk(chunk);
		Frame();
		AssertCovers(6 * length * length);
	}

	[Fact]
	public void CoverIgnoresOtherHeightsAndEmptiesWhenAllIsLoaded()
	{
		Mesh first = CoverMesh();
		planet.LoadChunk(new ChunkPos(0, planet.coverHeight + 1, 0, 0));
		Frame();
		Assert.Same(first, CoverMesh());

		int length = planet.YChunkLength(planet.coverHeight);
		for(byte side = 0; side < 6; side++)
		{
			for(int x = 0; x < length; x++)
			{
				for(int z = 0; z < length; z++)
				{
					planet.LoadChunk(new ChunkPos(x, planet.coverHeight, z, side));
				}
			}
		}
		Frame();
		Assert.False(first);
		Assert.Null(CoverMesh());
		Assert.Equal(0, CoverLine().positionCount);
	}
}
