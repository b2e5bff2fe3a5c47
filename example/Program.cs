// The host program: does the engine's part of starting the planet and the sun, through the stand-in in stubs/.
using System;
using UnityEngine;

// Builds a planet, loads its cover-height chunks in two batches with an Update after each and
// prints the cover's size each time, then sends a sun 100 FixedUpdate messages and prints its
// rotation; StartTests reads these four lines in that order.
GameObject planetGO = new GameObject("Planet");
Planet planet = planetGO.AddComponent<Planet>();
planet.planetMeshCoverMat = new Material();
planet.planetLineCoverMat = new Material();
planetGO.SendMessage("Update");
PrintCover("At the start");

// Side 0 alone goes first, so the middle print shows a cover that has shrunk but not vanished.
LoadSides(0, 1);
planetGO.SendMessage("Update");
PrintCover("Side 0 loaded");

LoadSides(1, 6);
planetGO.SendMessage("Update");
PrintCover("All loaded");

GameObject sunGO = new GameObject("Sun");
sunGO.AddComponent<SunControl>();
for(int step = 0; step < 100; step++)
{
	sunGO.SendMessage("FixedUpdate");
}
// The quaternion gives an angle from 0 to 360 degrees and a unit axis; a zero turn would give a
// zero axis.
sunGO.transform.rotation.ToAngleAxis(out float angle, out Vector3 axis);
Console.WriteLine(FormattableString.Invariant($"Sun: turned {angle:F2} degrees about {axis} in 100 fixed steps"));

void LoadSides(int from, int to)
{
	int length = planet.YChunkLength(planet.coverHeight);
	for(int side = from; side < to; side++)
	{
		for(int x = 0; x < length; x++)
		{
			for(int z = 0; z < length; z++)
			{
				planet.LoadChunk(new ChunkPos(x, planet.coverHeight, z, (byte)side));
			}
		}
	}
}

void PrintCover(string when)
{
	Mesh mesh = planetGO.transform.Find("_Planet Mesh Cover").gameObject.GetComponent<MeshFilter>().sharedMesh;
	// A null or destroyed mesh converts to false, giving 0 vertices.
	int vertices = mesh ? mesh.vertexCount : 0;
	int points = planetGO.transform.Find("_Planet Line Cover").gameObject.GetComponent<LineRenderer>().positionCount;
	if(vertices == 0 && points == 0)
	{
		Console.WriteLine(when + ": the cover is empty");
	}
	else
	{
		Console.WriteLine($"{when}: the cover mesh has {vertices} vertices, its line {points} points");
	}
}
