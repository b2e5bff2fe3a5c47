public class ChunkBuilder
{
	//The two triangles of a quad, keeping the order of its corners
	public static int[] QuadTris(int v0, int v1, int v2, int v3)
	{
		return new int[]{v0, v1, v2, v0, v2, v3};
	}
}
