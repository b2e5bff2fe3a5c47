//A block on the planet: x and z across a side of the cube-sphere, y its height
public struct BlockPos
{
	public int x;
	public int y;
	public int z;
	public byte side;

	public BlockPos(int x, int y, int z, byte side)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.side = side;
	}
}
