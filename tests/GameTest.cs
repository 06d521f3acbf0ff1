using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on the example's scenes, from a fresh host and its own data folder, and reads
/// what the game printed.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string DataFolder = Directory.CreateTempSubdirectory("coinpusher").FullName;
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(output);
		Application.persistentDataPath = DataFolder;
		Fresh();
	}

	// As a new run of the program: the prize collection is kept in a static.
	protected static void Fresh()
	{
		Host.Reset();
		new PrizeManager().SetPrizeCollection(null);
		Scenes.Register();
	}

	// "Loading", then MainGame one second in, with its first frames run.
	protected static void StartGame()
	{
		Host.LoadScene("Loading");
		Wait(1.1f);
	}

	protected static void Restart()
	{
		Fresh();
		StartGame();
	}

	protected static void Wait(float seconds)
	{
		for (int frames = (int)Math.Round(seconds * 30); frames > 0; frames--) Host.Frame(1f / 30);
	}

	protected static GameObject Find(string name)
	{
		return Scenes.Find(name);
	}

	protected static T Find<T>(string name)
	{
		return Find(name).GetComponent<T>();
	}

	protected string Output
	{
		get { return output.ToString(); }
	}

	protected static int Coins
	{
		get { return ScoreManager.instance.GetCurCount(); }
	}

	protected static PrizeSubTypelist Prizes(int type)
	{
		return PrizeManager.instance.GetPrizeCollection().SubTypeList[type];
	}

	// A prize made as the game makes them, then pushed into the receiver.
	protected static void CollectPrize(int type, int subType)
	{
		PrizeManager.instance.GenerateTypePrize(type, subType, Vector3.zero, Quaternion.identity);
		Host.Frame(1f / 30);
		Host.Collide(Find("Prize" + type + "_" + subType + "(Clone)"), Find("Receivecoin_Bet"));
		Host.Frame(1f / 30);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(DataFolder, true);
	}
}
