// Drives the host example's own scenes with typed commands, as a player would, and keeps what it printed.
using System;
using System.Collections.Generic;
using System.IO;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	public readonly List<string> Lines = new List<string>();
	readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public Play(bool keepData = false, string dataFolder = null)
	{
		if (dataFolder != null) data = dataFolder;
		Engine.DataPath = data;
		Engine.Output = Lines.Add;
		UnityEngine.Random.seed = 1;
		Host.Start();
	}

	public string DataFolder => data;

	public Play Do(params string[] commands)
	{
		foreach (string c in commands) Host.Command(c);
		return this;
	}

	public bool Printed(string line) => Lines.Contains(line);
	public int Count(string line) => Lines.FindAll(l => l == line).Count;
	public void Dispose() => Engine.Output = Console.WriteLine;
}
