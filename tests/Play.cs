// Drives the example host as a player does: a fresh save folder, then the host's own commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Play
{
	public static void Start ()
	{
		Environment.SetEnvironmentVariable ("GAME_DATA_DIR", Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N")));
		UnityEngine.Random.Source = new System.Random (7);
		Program.Start ();
	}

	public static void Do (params string[] commands)
	{
		foreach (var c in commands)
			Assert.Null (Program.Command (c));
	}

	public static string Text (string name)
	{
		return Program.Texts ().Where (t => t.gameObject.name == name).Select (t => t.text).FirstOrDefault ();
	}

	public static int Count (string name)
	{
		return int.Parse (Text (name));
	}

	public static SQL Sql { get { return GameObject.Find ("Main Camera").GetComponent<SQL> (); } }

	public static string Value (string sql)
	{
		return Sql.Query (sql, 1) [0];
	}

	public static bool Shown (string canvas)
	{
		return GameObject.Find (canvas).GetComponent<Canvas> ().enabled;
	}

	/// <summary>A new game with a named player, standing in the game scene on day 1.</summary>
	public static void NewGame ()
	{
		Start ();
		Do ("press NewGame", "type namefield Bob", "press StartGame", "wait 2");
	}

	/// <summary>From the game back to the menu, the save changed by the given SQL, then continue.</summary>
	public static void Continue (params string[] save)
	{
		Do ("press PauseMenuEnter", "press MainMenu", "wait 0.1");
		foreach (var s in save)
			Sql.NonQuery (s);
		Do ("press Continue", "wait 2");
	}

	/// <summary>Waits until the day's wave is over and the night's countdown shows.</summary>
	public static void Night ()
	{
		for (int i = 0; i < 60 && Text ("infotext") == null; i++)
			Do ("wait 2");
		Assert.NotNull (Text ("infotext"));
		Do ("wait 2");
	}
}
