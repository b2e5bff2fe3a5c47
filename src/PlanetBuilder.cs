using UnityEngine;
using System.Collections.Generic;

public class PlanetBuilder
{	
	//The Four vertices on the side of the cube
	private static readonly Vector3[][] sideQuads = new Vector3[][]
	{
		new Vector3[]
		{
			new Vector3(1,1,1).normalized,
			new Vector3(-1,1,1).normalized,
			new Vector3(-1,-1,1).normalized,
			new Vector3(1,-1,1).normalized,
		},
		new Vector3[]
		{
			new Vector3(1,1,-1).normalized,
			new Vector3(-1,1,-1).normalized,
			new Vector3(-1,1,1).normalized,
			new Vector3(1,1,1).normalized,
		},
		new Vector3[]
		{
			new Vector3(1,-1,-1).normalized,
			new Vector3(-1,-1,-1).normalized,
			new Vector3(-1,1,-1).normalized,
			new Vector3(1,1,-1).normalized,
		},
		new Vector3[]
		{
			new Vector3(1,-1,1).normalized,
			new Vector3(-1,-1,1).normalized,
			new Vector3(-1,-1,-1).normalized,
			new Vector3(1,-1,-1).normalized,
		},
		new Vector3[]
		{
			new Vector3(-1,1,1).normalized,
			new Vector3(-1,1,-1).normalized,
			new Vector3(-1,-1,-1).normalized,
			new Vector3(-1,-1,1).normalized,
		},
		new Vector3[]
		{
			new Vector3(1,-1,1).normalized,
			new Vector3(1,-1,-1).normalized,
			new Vector3(1,1,-1).normalized,
			new Vector3(1,1,1).normalized,
		},
	};

	//Takes the sideQuads and splits them up to create GradQuad[] used to 
	//create planet. Uses layer to determine the number of layers created      
	public static Vector3[][,][] LayerQuads(Vector3[] quad, int layer)
	{
		Vector3[,][] layer0 = new Vector3[1,1][];
		layer0[0,0] = quad;
		
		List<Vector3[,][]> layers = new List<Vector3[,][]>();
		layers.Add(layer0);
		
		for(int l = 1; l <= layer; l++)
		{
			// Each pass doubles both dimensions, so layer l is a 2^l by 2^l grid; layer 3 gives
			// 8x8 quads. The returned array holds every layer from 0 up to layer, so its length is
			// layer+1.
			Vector3[,][] layer1 = new Vector3[(layer0.GetUpperBound(0)+1) * 2, (layer0.GetUpperBound(1)+1) * 2][];
			for(int x = 0; x <= layer0.GetUpperBound(0); x++)
			{
				for(int y = 0; y <= layer0.GetUpperBound(1); y++)
				{
					Vector3[][] quads = SubDivideQuad(layer0[x,y]);
					// The child order 0..3 from SubDivideQuad maps to (x,y), (x+1,y), (x+1,y+1),
					// (x,y+1), matching the corner order of the parent quad.
					layer1[x*2,   y*2]   = quads[0];
					layer1[x*2+1, y*2]   = quads[1];
					layer1[x*2+1, y*2+1] = quads[2];
					layer1[x*2,   y*2+1] = quads[3];
				}
			}
			layer0 = layer1;
			layers.Add(layer0);
		}
		return layers.ToArray();
	}

	private static Vector3[][] SubDivideQuad(Vector3[] quad)
	{
		Vector3 quadCenter = new Vector3();
		Vector3[] edgeCenter = new Vector3[4];
		for(byte v = 0; v < 4; v++)
		{
			quadCenter += quad[v];
			// Edge midpoints and the centre are normalised, so every subdivided vertex stays on
			// the unit sphere rather than on the flat cube face.
			edgeCenter[v] = (quad[v] + quad[(v+1)%4]).normalized;
		}
		quadCenter.Normalize();
		return new Vector3[][]{
			new Vector3[]{quad[0], edgeCenter[0], quadCenter   , edgeCenter[3]},
			new Vector3[]{edgeCenter[0], quad[1], edgeCenter[1], quadCenter   },
			new Vector3[]{quadCenter   , edgeCenter[1], quad[2], edgeCenter[2]},
			new Vector3[]{edgeCenter[3], quadCenter   , edgeCenter[2], quad[3]}
		};
	}

	/// <summary>
	/// A polynomial in t with coefficients summing to 1, so CurvePos(0)=0 and CurvePos(1)=1.
	/// </summary>
	private static float CurvePos(float t)
	{
		float tt = t*t;
		float ttt = tt*t;
		return (1f*ttt*tt) + (-2.5f*tt*tt) + (3f*ttt) + (-2f*tt) + ( 1.5f*t);
	}

	/// <summary>
	/// Coefficients sum to 1, so CurvePosInv(0)=0 and CurvePosInv(1)=1.
	/// </summary>
	private static float CurvePosInv(float t)
	{
		float tt = t*t;
		float ttt = tt*t;
		return (-1f*ttt*tt) + ( 2.5f*tt*tt) + (-3f*ttt) + ( 2f*tt) + ( 0.5f*t);
	}

	public static Vector3[] BlockVerts (BlockPos blockPos, Planet planet)
	{
		return BlockVerts(blockPos.x,blockPos.z,planet.YLayerIndex(blockPos.y),blockPos.side,planet);
	}

	public static Vector3[] BlockVerts (int blockX, int blockZ, int blockLayer, int blockSide, Planet planet)
	{
		// The face is split into LayerBlockLength(blockLayer) blocks per edge, so a block spans
		// 1/length of the slerp range; at length 4, block 1 covers t from 0.25 to 0.5.
		float invQuad = 1f/planet.LayerBlockLength(blockLayer);
		
		Vector3 x0 = Vector3.Slerp(sideQuads[blockSide][0], sideQuads[blockSide][1], blockX * invQuad);
		Vector3 x1 = Vector3.Slerp(sideQuads[blockSide][0], sideQuads[blockSide][1], (blockX+1) * invQuad);
		
		Vector3 y0 = x0;
		Vector3 y1 = x1;
		//Seems right
		if( blockSide == 1 || blockSide == 3 )
		{
			y0.z = -y0.z;
			y1.z = -y1.z;
		}
		else
		{
			y0.y = -y0.y;
			y1.y = -y1.y;
		}
		// Corners come out in the order (x0,z0), (x1,z0), (x1,z1), (x0,z1), matching the quad
		// corner order used by LayerQuads.
		return new Vector3[4]{
			Vector3.Slerp(x0, y0, blockZ * invQuad), //x = nStart, y = sStart
			Vector3.Slerp(x1, y1, blockZ * invQuad), //x = nEnd  , y = sStart
			Vector3.Slerp(x1, y1, (blockZ+1) * invQuad), //x = nEnd  , y = sEnd
			Vector3.Slerp(x0, y0, (blockZ+1) * invQuad)  //x = nStart, y = sEnd
		};
	}

	//Returns point on flat side of cube, with x and y normalised way from west and sounth corner respectively
	private static Vector3 Slerp2(float xSlerp, float ySlerp, byte side)
	{
		// The same face mapping as BlockVerts, but for a fractional position, so 0.5 lands in a
		// block's centre.
		Vector3 x0 = Vector3.Slerp(sideQuads[side][0], sideQuads[side][1], xSlerp);
		Vector3 x1 = x0;
		if( side == 1 || side == 3 )
		{
			x1.z = -x1.z;
		}
		else
		{
			x1.y = -x1.y;
		}
		
		return Vector3.Slerp(x0, x1, ySlerp);

	}

	//realPos coordinated are relative to planet, planet won't be at orgin unless moved there
	public static Vector3 BlockRealPos (BlockPos blockPos, Planet planet, float xOffset = 0.5f, float zOffset = 0.5f, bool normalised = false)
	{
		float invQuad = 1f/planet.LayerBlockLength(planet.YLayerIndex(blockPos.y));
		
		// The default offsets of 0.5 give the block centre; 0 and 1 give its corners, as
		// PlanetCover uses them.
		Vector3 realPos = Slerp2((blockPos.x + xOffset) * invQuad, (blockPos.z + zOffset) * invQuad, blockPos.side);
		if( !normalised )
		{
			//Less than one because 0 height is still one block off ground
			//Translated and scale itemised in terms of steps into one by one depending on blockPos.y, i.e. blockPos.y is a step
			realPos *= blockPos.y + 0.5f;
		}
		
		return realPos;
	}

	public static BlockPos RealPos2Block(Vector3 realPos, Planet planet)
	{
		Vector3 degrees3 = new Vector3();
		
		// All angles below are taken relative to the planet centre, so the result does not depend
		// on where the planet sits.
		realPos -= planet.transform.position;
		
		// Each angle lies in 0..180 degrees and is measured in one coordinate plane; the side is
		// chosen from which angles fall in the 45 or 135 degree bands.
		degrees3.x = Vector2.Angle(Vector2.right, new Vector2(realPos.y, realPos.z));
	    degrees3.y = Vector2.Angle(Vector2.right, new Vector2(realPos.z, realPos.x));
	    degrees3.z = Vector2.Angle(Vector2.right, new Vector2(realPos.x, realPos.y));
		
		byte side = 0;
		if( degrees3.x < 45f && degrees3.z >= 45 && degrees3.z < 135)
		{
			side = 1;
		}
		else if( degrees3.x >= 135 && degrees3.z >= 45 && degrees3.z < 135)
		{
			side = 3;
		}
		else if( degrees3.x < 135 )
		{
			if(degrees3.y < 45)
			{
				side = 0;
			}
			else if (degrees3.y >= 135)
			{
				side = 2;
			}
		}
		
		// This check runs after the earlier chain and can overwrite its choice with side 5 or 4.
		if(degrees3.y >= 45 && degrees3.y < 135)
		{
			if(degrees3.z < 45)
			{
				side = 5;
			}
			else if(degrees3.z >= 135)
			{
				side = 4;
			}
		}
		
		//Block roots
		float innerCorner = 0;
		float outerCorner = 0;
		switch(side)
		{
			case 0:
				if(degrees3.z < 90)
					innerCorner = (45 - degrees3.y) / (90);
				else
					innerCorner = (degrees3.y + 45) / (90);
				outerCorner = (degrees3.x - 45) / (90);
				break;
			case 1:
				innerCorner = (degrees3.z - 45) / (90);
				if(degrees3.y < 90)
					outerCorner = (degrees3.x + 45) / (90);
				else
					outerCorner = (45 - degrees3.x) / (90);
				break;
			case 2:
				if(degrees3.z < 90)
					innerCorner = (degrees3.y - 135) / (90);
				else
					innerCorner = (225 - degrees3.y) / (90);
				outerCorner = (135 - degrees3.x) / (90);
				break;
			case 3:
				innerCorner = (degrees3.z - 45) / (90);
				if(degrees3.y < 90)
					outerCorner = (degrees3.x - 135) / (90);
				else
					outerCorner = (225 - degrees3.x) / (90);
				break;
			case 4:
				innerCorner = (degrees3.y - 45) / (90);
				if( degrees3.x < 90)
					outerCorner = (degrees3.z - 135) / (90);
				else
					outerCorner = (225 - degrees3.z) / (90);
				break;
			case 5:
				innerCorner = (degrees3.y - 45) / (90);
				if( degrees3.x < 90 )
					outerCorner = (degrees3.z + 45) / (90);
				else
					outerCorner = (45 - degrees3.z) / (90);
				break;
		}

		// The magnitude is rounded after taking off 0.5, so the radius of 3.5 that BlockRealPos gives
		// for y=3 comes back as 3 here.
		int y = Mathf.RoundToInt(Vector3.Magnitude(realPos) - 0.5f);
		int len = planet.YBlockLength(y);
		return new BlockPos(Mathf.FloorToInt(innerCorner * len), y, Mathf.FloorToInt(outerCorner * len), side);
	}

	public static Vector3 ChunkRealPos (ChunkPos chunkPos, Planet planet)
	{
		return BlockRealPos( ChunkMidBlock(chunkPos, planet), planet, 0f, 0f);
	}

	public static BlockPos ChunkMidBlock (ChunkPos chunkPos, Planet planet)
	{
		int minX = chunkPos.x  *planet.maxChunkSize;
		int minZ = chunkPos.z  *planet.maxChunkSize;
		
		// The last chunk may be shorter than maxChunkSize, so its extent is clamped to the row
		// length before halving. For example, with length 20 and chunk size 16, chunk 1 runs
		// 16..20 and has its middle at 18.
		int x = minX + ((Mathf.Min(planet.YBlockLength(chunkPos.y), (chunkPos.x+1)*planet.maxChunkSize) - minX ) / 2);
		int z = minZ + ((Mathf.Min(planet.YBlockLength(chunkPos.y), (chunkPos.z+1)*planet.maxChunkSize) - minZ ) / 2);
		return new BlockPos(x,chunkPos.y,z,chunkPos.side);
	}

	//Uses block roots. Used in SetState
	public static ChunkPos Block2Chunk (BlockPos blockPos)
	{
		// Integer division gives the chunk index. This reads Planet.active rather than taking a
		// planet argument.
		return new ChunkPos(blockPos.x / Planet.active.maxChunkSize, blockPos.y,blockPos.z / Planet.active.maxChunkSize, blockPos.side);
	}
	
	public static int[] YLayerIndex(Planet planet, float maxBlockWidth, int maxY)
	{
		int[] yl = new int[maxY+1];
		byte layer = 0;
		for(int y = 0; y <= maxY; y++)
		{
			// The middle block of side 3 in the current layer is used as the sample for measuring
			// block width.
			int x = planet.LayerBlockLength(layer)/2;
			Vector3[] vs = BlockVerts(x,x,layer,3,planet);
			
			
			// Once a block at radius y+1 would be at least maxBlockWidth wide, this height and
			// every later one use the next finer layer. Each y can add at most one layer.
			if( Vector3.Distance(vs[0] * (y+1) , vs[1] * (y+1)) >= maxBlockWidth )
			{
				layer++;
			}
			yl[y] = layer;
		}
		return yl;
	}
	
	//Number of blocks in a layer from one side to another
	public static int LayerBlockLength(int layer)
	{
		// Layer n has 2^n blocks per edge, for example 1, 2, 4, 8.
		return Mathf.RoundToInt(Mathf.Pow(2f,layer));
	}

	public static int LayerChunkLength(int layer)
	{
		// Clamped to 1, so small layers with fewer blocks than one chunk still count as one chunk.
		return Mathf.Max( PlanetBuilder.LayerBlockLength(layer) / Planet.active.maxChunkSize , 1);
	}
	
	//Returns side blocks are adjacent on
	public static BlockPos[] AdjBlocks(BlockPos blockPos, byte side, Planet planet)
	{
		//Side is where the side is that the blocks are adjacent to - i.e. where they will mostly come from
		//blockPos is the blocks original position
		
		//First on should result in a new layer, needs to be outside many array elements
		if(blockPos.y == 0)
		{
			//Generate 4 blocks
			return new BlockPos[]
			{
				new BlockPos(0,1,0,side),
				new BlockPos(1,1,0,side),
				new BlockPos(0,1,1,side),
				new BlockPos(1,1,1,side),
			};
		}
		else
		{
			// Direction 0 means z+1, 1 means y+1, 2 means z-1, 3 means y-1, 4 means x-1, and any
			// other value means x+1.
			switch(side)
			{
				//Left
				case 0:
					//Over zStep to the right (In planet coords to the left)
					if(blockPos.z + 1 < planet.YBlockLength(blockPos.y))
					{
						//Just shift it along
						return new BlockPos[]{new BlockPos(blockPos.x, blockPos.y, blockPos.z + 1, blockPos.side)};
					}
					else
					{
						// Sides 0..3 form a ring in z, so stepping past the end moves to the
						// previous side mod 4 at z=0.
						if(blockPos.side < 4)
						{
							//Rotate it before shifting it along
							//Side constants here arent that important since they
							//Sides have indirect relation to one another
							return new BlockPos[]{new BlockPos(blockPos.x, blockPos.y, 0, (byte)((blockPos.side + 3)%4))};
						}
						else if(blockPos.side == 4)
						{
							//Side constant here important. Add a zero and location of block will vary
							//Remember to swap the positions and invert them otherwise they will be backwards
							return new BlockPos[]{new BlockPos(blockPos.z, blockPos.y, blockPos.x, 3)};
						}
						else
						{
							// Crossing from side 5 to side 1 puts x on z reversed, so x=0 becomes
							// length-1.
							return new BlockPos[]{new BlockPos(0, blockPos.y, planet.YBlockLength(blockPos.y) - 1 - blockPos.x, 1)};					
						}
					}
				//Up
				case 1:
					//Shift Up
					if( planet.YLayerIndex(blockPos.y) == planet.YLayerIndex(blockPos.y+1) )
					{
						// When the layer stays the same, the grid is identical and the block keeps
						// its x and z.
						return new BlockPos[]{new BlockPos(blockPos.x, blockPos.y + 1, blockPos.z, blockPos.side)};
					}
					else
					{
						//Split each block into four as parent layer is larger
						return new BlockPos[]
						{
							new BlockPos(blockPos.x*2, blockPos.y + 1, blockPos.z*2, blockPos.side),
							new BlockPos(blockPos.x*2+1, blockPos.y + 1, blockPos.z*2, blockPos.side),
							new BlockPos(blockPos.x*2, blockPos.y + 1, blockPos.z*2+1, blockPos.side),
							new BlockPos(blockPos.x*2+1, blockPos.y + 1, blockPos.z*2+1, blockPos.side),
						};
					}
				//Right
				case 2:
					//Shift
					if(blockPos.z - 1 >= 0)
					{
						return new BlockPos[]{new BlockPos(blockPos.x, blockPos.y, blockPos.z - 1, blockPos.side)};
					}
					else
					{
						//Rotate
						if(blockPos.side < 4)
						{
							// Stepping below z=0 moves to the next side mod 4 at its last z.
							return new BlockPos[]{new BlockPos(blockPos.x, blockPos.y, planet.YBlockLength(blockPos.y) - 1, (byte)((blockPos.side + 1)%4))};
						}
						else if(blockPos.side == 4)
						{
							return new BlockPos[]{new BlockPos(planet.YBlockLength(blockPos.y) - 1, blockPos.y, planet.YBlockLength(blockPos.y) - 1 - blockPos.x, 1)};					
						}
						else
						{
							return new BlockPos[]{new BlockPos(blockPos.z, blockPos.y, blockPos.x, 3)};					
						}
					}
				//Down
				case 3:
					//Shift Down
					if( planet.YLayerIndex(blockPos.y) == planet.YLayerIndex(blockPos.y-1) )
					{
						return new BlockPos[]{new BlockPos(blockPos.x, blockPos.y - 1, blockPos.z, blockPos.side)};
					}
					else
					{
						//Compress each block relative to parent block
						//Is root not fixed
						if(blockPos.y == 1)
						{
							//Is root really zero
							return new BlockPos[]{new BlockPos(0, 0, 0, 0)};
						}
						else
						{
							// Going down into a coarser layer halves x and z with integer
							// division, so blocks 4 and 5 both map to 2.
							return new BlockPos[]{new BlockPos(blockPos.x/2 , blockPos.y - 1, blockPos.z/2,blockPos.side)};
						}
					}
				//Back
				case 4:
					//Shift
					if(blockPos.x - 1 >= 0)
					{
						return new BlockPos[]{new BlockPos(blockPos.x - 1, blockPos.y, blockPos.z, blockPos.side)};
					}
					else
					{
						//Rotate
						if(blockPos.side == 0)
						{
							//Rotate from 0 to 5
							return new BlockPos[]{new BlockPos(0, blockPos.y, planet.YBlockLength(blockPos.y) - 1 - blockPos.z, 5)};
						}
						else if(blockPos.side == 1)
						{
							//Rotate from 1 to 5
							return new BlockPos[]{new BlockPos(planet.YBlockLength(blockPos.y) - 1 - blockPos.z, blockPos.y, planet.YBlockLength(blockPos.y) - 1, 5)};	
						}
						else if(blockPos.side == 2)
						{
							//Rotate from 2 to 5
							return new BlockPos[]{new BlockPos(planet.YBlockLength(blockPos.y) - 1, blockPos.y, blockPos.z, 5)};	
						}
						else if(blockPos.side == 3)
						{
							//Rotate from 3
							return new BlockPos[]{new BlockPos(blockPos.z, blockPos.y, blockPos.x, 5)};	
						}
						else if(blockPos.side == 4)
						{
							//Rotate from 4 to 0
							return new BlockPos[]{new BlockPos(planet.YBlockLength(blockPos.y) - 1, blockPos.y, blockPos.z, 0)};
						}
						else
						{
							//Rotate from 5 to 0
							return new BlockPos[]{new BlockPos(0, blockPos.y, planet.YBlockLength(blockPos.y) - 1 - blockPos.z, 0)};
						}
					}
				//Forward
				default:
					//Shift
					if(blockPos.x + 1 < planet.YBlockLength(blockPos.y))
					{
						return new BlockPos[]{new BlockPos(blockPos.x + 1, blockPos.y, blockPos.z, blockPos.side)};
					}
					else
					{
						//Rotate
						if(blockPos.side == 0)
						{
							//Rotate from 0
							return new BlockPos[]{new BlockPos(0, blockPos.y, blockPos.z, 4)};
						}
						else if(blockPos.side == 1)
						{
							//Rotate from 1
							return new BlockPos[]{new BlockPos(planet.YBlockLength(blockPos.y) - 1 - blockPos.z, blockPos.y, 0, 4)};	
						}
						else if(blockPos.side == 2)
						{
							//Rotate from 2
							return new BlockPos[]{new BlockPos(planet.YBlockLength(blockPos.y) - 1, blockPos.y, planet.YBlockLength(blockPos.y) - 1 - blockPos.z, 4)};	
						}
						else if(blockPos.side == 3)
						{
							//Rotate from 3
							return new BlockPos[]{new BlockPos(blockPos.z, blockPos.y, blockPos.x, 4)};	
						}
						else if(blockPos.side == 4)
						{
							//Rotate from 4
							return new BlockPos[]{new BlockPos(planet.YBlockLength(blockPos.y) - 1, blockPos.y, planet.YBlockLength(blockPos.y) - 1 - blockPos.z, 2)};
						}
						else
						{
							//Rotate from 5
							return new BlockPos[]{new BlockPos(0, blockPos.y, blockPos.z, 2)};
						}
					}
			}
		}
	}
	
	/// <summary>
	/// Swaps opposite directions 0↔2, 1↔3 and 4↔5. Any value of 5 or above maps to 4.
	/// </summary>
	public static byte InverseSide(byte sideIn)
	{
		switch(sideIn)
		{
			case 0:
				return 2;
			case 1:
				return 3;
			case 2:
				return 0;
			case 3:
				return 1;
			case 4:
				return 5;
		}
		return 4;
	}
	
	public static byte SideAdjust(byte blockSideIn, byte planetSideIn, byte planetSideOut)
	{
		// Directions 1 and 3 (up and down) are radial, so they never change when crossing faces.
		if(planetSideIn == planetSideOut || blockSideIn == 1 || blockSideIn == 3)
		{
			return blockSideIn;
		}
		else
		{
			//Inverse when moving between poles, non from a pole or to a pole
			switch(planetSideIn)
			{
				case 0:
					// Only the move from side 0 to side 5 reverses the direction; other targets
					// keep it.
					if(planetSideOut >= 5)
					{
						return InverseSide(blockSideIn);
					}
					else
					{
						return blockSideIn;
					}
				case 2:
					// Only the move from side 2 to side 4 reverses the direction.
					if(planetSideOut >= 4 && planetSideOut != 5)
					{
						return InverseSide(blockSideIn);
					}
					else
					{
						return blockSideIn;
					}
				case 3:
					if(planetSideOut < 4)
					{
						return blockSideIn;
					}
					else
					{
						switch(blockSideIn)
						{
							case 0:
								return 5;
							case 2:
								return 4;
							case 4:
								return 0;
							default:
								return 2;
						}
					}
				case 1:
					if(planetSideOut < 4)
					{
						return blockSideIn;
					}
					else
					{
						switch(blockSideIn)
						{
							case 0:
								return 4;
							case 2:
								return 5;
							case 4:
								return 2;
							default:
								return 0;
						}
					}
				case 4:
					if(planetSideOut == 0)
					{
						return blockSideIn;
					}
					else if( planetSideOut == 2)
					{
						return InverseSide(blockSideIn);
					}
					else if(planetSideOut == 5)
					{
						switch(blockSideIn)
						{
							case 0:
								return 2;
							case 2:
								return 0;
							case 4:
								return 4;
							default:
								//(1,3 could never happen)
								return 5;
						}
					}
					else if(planetSideOut == 1)
					{
						switch(blockSideIn)
						{
							case 0:
								return 5;
							case 2:
								return 4;
							case 4:
								return 0;
							default:
								//1,3
								return 2;
						}
					}
					else // 3
					{
						switch(blockSideIn)
						{
							case 0:
								return 4;
							case 2:
								return 5;
							case 4:
								return 2;
							default:
								//1,3
								return 0;
						}
					}
				default:
					if(planetSideOut == 2)
					{
						return blockSideIn;
					}
					else if( planetSideOut == 0)
					{
						return InverseSide(blockSideIn);
					}
					else if(planetSideOut == 4)
					{
						switch(blockSideIn)
						{
							case 0:
								return 2;
							case 2:
								return 0;
							case 4:
								return 4;
							default:
								//(1,3 could never happen)
								return 5;
						}
					}
					else if(planetSideOut == 1)
					{
						switch(blockSideIn)
						{
							case 0:
								return 5;
							case 2:
								return 4;
							case 4:
								return 0;
							default:
								//1,3
								return 2;
						}
					}
					else // 3
					{
						switch(blockSideIn)
						{
							case 0:
								return 4;
							case 2:
								return 5;
							case 4:
								return 2;
							default:
								//1,3
								return 0;
						}
					}
			}
		}
	}
}
