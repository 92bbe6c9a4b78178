using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example anew on a reset scene and save, with every PlayerData row
/// refreshed from that save, and drives it by the example's commands.
/// </summary>
public abstract class ExampleTest
{
	readonly StringWriter output = new StringWriter();

	protected ExampleTest()
	{
		Console.SetOut(output);
		Scene.Reset();
		for (int no = 1; no <= 4; no++) PlayerData.UpdatePlayerData(no);
		Example.Boot();
		Started = Run();
	}

	/// <summary>What the example printed as it started.</summary>
	protected string Started { get; }

	/// <summary>Runs the commands and returns what was printed since the last call.</summary>
	protected string Run(params string[] commands)
	{
		foreach (var command in commands) Example.Run(command);
		var printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}
}
