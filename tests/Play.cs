// Drives the host example's own scenes with typed commands, as a player would, and keeps what it
// printed. Each Play is a new session: the game's static fields start as they do when it launches.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	static readonly List<KeyValuePair<FieldInfo, object>> launch = new List<KeyValuePair<FieldInfo, object>>();
	public readonly List<string> Lines = new List<string>();
	public readonly string DataFolder;

	static Play()
	{
		foreach (Type t in typeof(gameResources).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsLiteral && !t.ContainsGenericParameters) launch.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
	}

	/// <summary>A new session; the data folder of an earlier one is passed for a restart.</summary>
	public Play(string dataFolder = null)
	{
		foreach (var f in launch) f.Key.SetValue(null, f.Value);
		DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Engine.DataPath = DataFolder;
		Engine.Output = Lines.Add;
		UnityEngine.Random.seed = 1;
		Host.Start();
	}

	public Play Do(params string[] commands)
	{
		foreach (string c in commands) Host.Command(c);
		return this;
	}

	/// <summary>The menu, once the capsule has stopped playing.</summary>
	public Play Menu() => Do("wait 7");

	/// <summary>A run after the tutorial, once the camera has flown in.</summary>
	public Play Run()
	{
		gameResources.StartDistance = 501;
		return Do("load GamePlayLowPolygons", "wait 5");
	}

	/// <summary>Waits until the professor has run to z, as "wait" does, a frame at a time.</summary>
	public Play To(float z)
	{
		for (int i = 0; i < 6000 && Professor.position.z < z; i++) Do("wait 0.0167");
		return this;
	}

	public bool Printed(string line) => Lines.Contains(line);
	public int Count(string line) => Lines.FindAll(l => l == line).Count;
	public static GameObject Find(string path) => GameObject.Find(path);
	public static T Get<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();
	public static bool Active(string path) => GameObject.Find(path) != null;
	public static Transform Professor => GameObject.Find("professor").transform;
}
