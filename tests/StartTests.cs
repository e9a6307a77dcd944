/*
 * Runs the README's sample script through Program.Main and opens every scene in turn, checking the
 * output for errors and unanswered messages.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void ReadmeSampleWalksFromTheMenuToAFinishedLevel1()
	{
		string[] readme = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "../../../../README.md"));
		// Takes the indented block that starts at the line "    frames 1" and trims each line to
		// use as input.
		string sample = string.Join("\n", readme.SkipWhile(line => line != "    frames 1").TakeWhile(line => line.StartsWith("    ")).Select(line => line.Trim()));
		Reset();
		Console.SetIn(new StringReader(sample));
		Program.Main();
		Assert.Equal(0, Count("error"));
		Assert.Contains("text = 00.04", output.ToString());
		Assert.Equal((0, 3, 1), (PlayerPrefs.GetInt("SOUND"), PlayerPrefs.GetInt("StarLevel1"), PlayerPrefs.GetInt("Level2")));
	}

	[Fact]
	public void EverySceneOpensWithoutAnError()
	{
		for (int scene = 0; scene <= 30; scene++)
		{
			Open(scene);
			Run("frames 2");
			// "receiver" is counted to catch any SendMessage logged as having no receiver.
			Assert.Equal(0, Count("receiver"));
		}
	}
}
