/*
 * Shared test setup: each test gets fresh temporary files and captured console output, and Press
 * and Back let the scene settle after each action.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time, each on a freshly built scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected readonly string PrefsFile = Path.GetTempFileName();
	protected readonly string FriendsFile = Path.GetTempFileName();
	protected readonly StringWriter Output = new StringWriter();
	protected Scene Scene;

	protected SceneTest()
	{
		// The prefs file is deleted so the scene starts with no saved prefs.
		File.Delete(PrefsFile);
		// Each friends entry is written as id, name, score.
		File.WriteAllLines(FriendsFile, new[] { "me,Sam,1200", "f1,Alex,9800", "f2,Bartholomew Fitzgerald III,15000" });
		Console.SetOut(Output);
		Scene = new Scene(FriendsFile, PrefsFile);
	}

	protected void Press(string button, int number = 1)
	{
		Assert.True(Scene.Tap(button, number), button + " is not showing");
		Scene.Settle();
	}

	protected void Back()
	{
		Scene.Back();
		Scene.Settle();
	}

	protected static void Frame()
	{
		Engine.RunFrames(Time.deltaTime);
	}
}
