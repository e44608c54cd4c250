using System;
using System.IO;
using System.Reflection;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty engine with its own save folder.
public abstract class GameTest : IDisposable
{
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(saveFolder);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveFolder);
		Engine.Reset();
		ResetPrefs();
		StoreManager.testPaid = false;
		UnityAdsHelper.testAdReady = false;
	}

	// UserPrefs' statics as a new process has them (arrays copied), set again for each test and restart.
	static readonly FieldInfo[] prefs = typeof(UserPrefs).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] firstPrefs = Array.ConvertAll(prefs, f => Copy(f.GetValue(null)));
	static object Copy(object value) { Array array = value as Array; return array != null ? array.Clone() : value; }
	static void ResetPrefs() { for (int i = 0; i < prefs.Length; i++) prefs[i].SetValue(null, Copy(firstPrefs[i])); }

	// As the host starts the game: the menus scene's Starts open the main menu, whose Starts run next frame.
	protected static void StartGame()
	{
		Application.LoadLevel("MenusScene");
		Engine.Frame();
		Engine.Frame();
	}

	// A new launch on the same save: a fresh engine and fresh UserPrefs statics, as a new process has.
	protected static void Restart()
	{
		Engine.Reset();
		ResetPrefs();
		StartGame();
	}

	// A mission as the menus start it: its number, then LOADING; the loading screen loads the scene.
	protected static void StartMission(int missionNo)
	{
		UserPrefs.currentMissionNo = missionNo;
		GameManager.Instance.ChangeState(GameManager.GameState.LOADING);
		Engine.Run(1);
	}

	protected static void Tap(string path)
	{
		Engine.Starts();
		GameObject target = GameObject.Find(path);
		// A switched-off collider takes no touch.
		Collider collider = target.GetComponent<Collider>();
		if (collider == null || collider.enabled) target.SendMessage("OnClick");
		Engine.Frame();
	}

	// The back key, for one frame.
	protected static void Back()
	{
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
	}

	// The player's shot at that object (or its head), as the host's fire command.
	protected static void Fire(string path, bool head = false)
	{
		Engine.Starts();
		UnityEngine.Object.FindObjectOfType<ShootableWeapon>().Fire(GameObject.Find(path), head);
		Engine.Frame();
	}

	static void Fires(params string[] enemies)
	{
		foreach (string enemy in enemies) Fire(enemy);
	}

	// Both waves (the mission-3 grenade thrower takes two shots), then on from the end screen.
	protected static void WinMission()
	{
		Fires("Zombie1", "Zombie2", "Zombie2");
		Engine.Run(11);
		Fires("Zombie3", "Boss", "Boss", "Boss");
		Engine.Run(15);
		Tap("MissionEndMenu(Clone)/MissionComplete/Continue");
		Engine.Run(2);
	}

	protected static string Label(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(saveFolder, true);
	}
}
