using System;

//A chunk of maxChunkSize by maxChunkSize blocks at one height on one side; equal when all four parts are
public struct ChunkPos : IEquatable<ChunkPos>
{
	public int x;
	public int y;
	public int z;
	public byte side;

	public ChunkPos(int x, int y, int z, byte side)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.side = side;
	}

	public bool Equals(ChunkPos other)
	{
		return x == other.x && y == other.y && z == other.z && side == other.side;
	}

	public override bool Equals(object other)
	{
		return other is ChunkPos && Equals((ChunkPos)other);
	}

	public override int GetHashCode()
	{
		return HashCode.Combine(x, y, z, side);
	}
}
