/*
 * Checks the geometry helpers on a planet with default fields: the height-to-layer table and the
 * lengths taken from it, the splitting of a face quad into finer grids on the unit sphere, and
 * round trips between blocks, positions, chunks and neighbours. The assembly attribute runs the
 * tests one at a time, so statics such as Planet.active and the console that StartTests swaps are
 * never used by two tests at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlanetBuilderTests
{
	//Made as the engine makes it: Awake runs on AddComponent
	internal static Planet NewPlanet()
	{
		return new GameObject("Planet").AddComponent<Planet>();
	}

	//The first height whose layer has this many blocks a face
	static int HeightOfLength(Planet planet, int length)
	{
		// There is no upper bound: a length that no layer has walks y past maxY, where YLayerIndex
		// throws.
		int y = 0;
		while(planet.YBlockLength(y) != length)
		{
			y++;
		}
		return y;
	}

	//Every block of every face at height y, length blocks a face
	static IEnumerable<BlockPos> AllBlocks(int y, int length)
	{
		for(byte side = 0; side < 6; side++)
		{
			for(int x = 0; x < length; x++)
			{
				for(int z = 0; z < length; z++)
				{
					yield return new BlockPos(x, y, z, side);
				}
			}
		}
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " != " + actual);
	}

	[Fact]
	public void LayerTableStartsAtZeroRisesByOneAtMostAndSetsTheLengths()
	{
		Planet planet = NewPlanet();
		int[] table = PlanetBuilder.YLayerIndex(planet, planet.maxBlockWidth, planet.maxY);

		Assert.Equal(planet.maxY + 1, table.Length);
		Assert.Equal(0, table[0]);
		Assert.Equal(1, table[1]);
		for(int y = 0; y <= planet.maxY; y++)
		{
			// Height 0 is compared with itself, so for example 0, 1, 1, 2 passes but 1 then 3
			// fails.
			Assert.InRange(table[y] - table[Math.Max(y - 1, 0)], 0, 1);
			Assert.Equal(table[y], planet.YLayerIndex(y));
			// Layer l is 2 to the l blocks an edge: layer 0 has one, layer 3 has eight.
			Assert.Equal(1 << table[y], planet.YBlockLength(y));
		}
		//A layer smaller than one chunk still counts as one chunk
		Assert.Equal(1, planet.YChunkLength(0));
		Assert.Equal(8, planet.YChunkLength(planet.maxY));
	}

	[Fact]
	public void LayerQuadsDoubleTheGridOnTheSphereWithSharedCorners()
	{
		Vector3[] quad = {new Vector3(1,1,1).normalized, new Vector3(-1,1,1).normalized, new Vector3(-1,-1,1).normalized, new Vector3(1,-1,1).normalized};
		// Depth 2 gives layers 0 to 2, with 1, 2 and 4 quads an edge; the first layer is the input
		// quad itself.
		Vector3[][,][] layers = PlanetBuilder.LayerQuads(quad, 2);

		Assert.Equal(3, layers.Length);
		Assert.Equal(quad, layers[0][0,0]);
		for(int l = 0; l < 3; l++)
		{
			int n = 1 << l;
			Assert.Equal(n, layers[l].GetLength(0));
			Assert.Equal(n, layers[l].GetLength(1));
			for(int x = 0; x < n; x++)
			{
				for(int y = 0; y < n; y++)
				{
					Vector3[] q = layers[l][x,y];
					foreach(Vector3 corner in q)
					{
						Assert.Equal(1f, corner.magnitude, 5);
					}
					if(x + 1 < n)
					{
						// Equality is exact, so neighbouring quads must produce the very same
						// floats for a shared corner.
						Assert.Equal(q[1], layers[l][x+1,y][0]);
						Assert.Equal(q[2], layers[l][x+1,y][3]);
					}
					if(y + 1 < n)
					{
						Assert.Equal(q[3], layers[l][x,y+1][0]);
						Assert.Equal(q[2], layers[l][x,y+1][1]);
					}
				}
			}
		}
	}

	[Fact]
	public void BlockCentresLieAboveTheirHeightInsideTheirCorners()
	{
		Planet planet = NewPlanet();
		int y = HeightOfLength(planet, 4);
		foreach(BlockPos block in AllBlocks(y, 4))
		{
			Vector3 centre = PlanetBuilder.BlockRealPos(block, planet);
			Vector3[] corners = PlanetBuilder.BlockVerts(block, planet);

			Assert.Equal(y + 0.5f, centre.magnitude, 4);
			// The centre's ray lies inside the quad only if every edge's cross product points the
			// same way relative to the centre, so all four products must share the sign of the
			// first.
			float first = Vector3.Dot(Vector3.Cross(corners[0], corners[1]), centre);
			for(int i = 0; i < 4; i++)
			{
				Assert.True(first * Vector3.Dot(Vector3.Cross(corners[i], corners[(i+1)%4]), centre) > 0);
			}
		}

		//The one chunk of a 4 block layer is clamped to it: its middle is block 2, the face's centre
		Assert.Equal(new BlockPos(2, y, 2, 3), PlanetBuilder.ChunkMidBlock(new ChunkPos(0, y, 0, 3), planet));
		// Side 0's lone chunk is centred on the +z axis, half a block above height y.
		Near(new Vector3(0, 0, y + 0.5f), PlanetBuilder.ChunkRealPos(new ChunkPos(0, y, 0, 0), planet));
	}

	[Fact]
	public void BlockCentresComeBackToTheirBlockAndChunk()
	{
		Planet planet = NewPlanet();
		int y = HeightOfLength(planet, 4);
		foreach(BlockPos block in AllBlocks(y, 4))
		{
			BlockPos found = PlanetBuilder.RealPos2Block(PlanetBuilder.BlockRealPos(block, planet), planet);

			Assert.Equal(block, found);
			Assert.Equal(new ChunkPos(0, y, 0, block.side), PlanetBuilder.Block2Chunk(found));
		}
	}

	[Fact]
	public void NeighboursAcrossFacesStepBackToTheStart()
	{
		Planet planet = NewPlanet();
		foreach(BlockPos block in AllBlocks(HeightOfLength(planet, 8), 8))
		{
			if(block.x != 0 && block.z != 0 && block.x != 7 && block.z != 7)
			{
				continue;
			}
			// Directions 1 and 3 go up and down a height, as the last test shows, so only the four
			// others are stepped here.
			foreach(byte direction in new byte[]{0, 2, 4, 5})
			{
				BlockPos next = PlanetBuilder.AdjBlocks(block, direction, planet)[0];
				byte back = PlanetBuilder.InverseSide(PlanetBuilder.SideAdjust(direction, block.side, next.side));

				Assert.Equal(block, PlanetBuilder.AdjBlocks(next, back, planet)[0]);
			}
		}
	}

	[Fact]
	public void UpAcrossALayerGivesFourChildrenAndDownGivesTheParent()
	{
		Planet planet = NewPlanet();
		// This is one height below the first 8-block height; lengths are powers of two rising by
		// at most one layer, so this height has 4 blocks an edge.
		int y = HeightOfLength(planet, 8) - 1;
		BlockPos parent = new BlockPos(3, y, 2, 4);
		BlockPos[] children = PlanetBuilder.AdjBlocks(parent, 1, planet);

		// Block (3, 2) doubles to (6, 4); its children span x 6 to 7 and z 4 to 5, with x changing
		// first.
		Assert.Equal(new[]{new BlockPos(6, y + 1, 4, 4), new BlockPos(7, y + 1, 4, 4), new BlockPos(6, y + 1, 5, 4), new BlockPos(7, y + 1, 5, 4)}, children);
		foreach(BlockPos child in children)
		{
			Assert.Equal(new[]{parent}, PlanetBuilder.AdjBlocks(child, 3, planet));
		}
	}
}
