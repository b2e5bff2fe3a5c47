/*
 * Drives the sun through fixed steps and runs the whole host program, checking the sun's turn and
 * the four printed lines.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SunTurnsAboutItsForwardAxisEachFixedStep()
	{
		GameObject sunGO = new GameObject("Sun");
		SunControl sun = sunGO.AddComponent<SunControl>();
		//Placed turned, so its own forward axis is not the world's
		sun.transform.rotation = Quaternion.AngleAxis(90f, Vector3.up);
		Vector3 forward = sun.transform.forward;
		Vector3 up = sun.transform.up;
		for(int step = 0; step < 300; step++)
		{
			sunGO.SendMessage("FixedUpdate");
		}

		// Forward is unchanged, so the turn was about the sun's own forward axis, not the world's.
		Assert.True(Vector3.Distance(forward, sun.transform.forward) < 1e-5f);
		Assert.Equal(300 * sun.sunSpeed * Time.deltaTime, Vector3.Angle(up, sun.transform.up), 2);
	}

	[Fact]
	public void HostProgramShowsTheCoverShrinkingAndTheSunTurning()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			// Output is captured by swapping Console.Out, which is restored in finally even if the
			// program throws.
			Assembly.Load("Example").EntryPoint.Invoke(null, new object[]{new string[0]});
		}
		finally
		{
			Console.SetOut(console);
		}
		string[] lines = output.ToString().Split(Environment.NewLine);

		int start = int.Parse(Regex.Match(lines[0], @"(\d+) vertices").Groups[1].Value);
		int sideLoaded = int.Parse(Regex.Match(lines[1], @"(\d+) vertices").Groups[1].Value);
		Assert.InRange(sideLoaded, 1, start - 1);
		Assert.EndsWith("the cover is empty", lines[2]);
		// Invariant formatting keeps the dot in 1.00 whatever the test machine's culture.
		Assert.Contains("turned 1.00 degrees about (0.00, 0.00, 1.00)", lines[3]);
	}
}
