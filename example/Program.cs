// The start: plays Unity's part for the "MainMenu" scene through the stand-in host. It builds the
// objects the scene gives MainMenuUiController, runs frames, presses Play as the NGUI button
// would, and runs frames until the next scene loads.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.Reset();
		Host.Scenes = new System.Collections.Generic.List<string> { "MainMenu", "Level", "Tutorial_Level", "CarSelection", "MissionSelection", "LevelSelection", "Car_Upgradation" };
		Host.Open("MainMenu");
		GameObject root = new GameObject("UI Root");
		root.AddComponent<AudioSource>();
		MainMenuUiController menu = root.AddComponent<MainMenuUiController>();
		menu.Load = new GameObject("Load");
		menu.Load.SetActive(false);
		menu.StoreButton = new GameObject("StoreButton");
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		Host.Run(0.5f);
		Console.WriteLine("Store button shown: " + menu.StoreButton.activeSelf);
		Console.WriteLine("Play pressed");
		menu.Play();
		bool loading = false;
		for (int i = 0; i < 600 && Application.loadedLevelName == "MainMenu"; i++)
		{
			Host.Frame();
			if (!loading && menu && menu.Load.activeSelf) Console.WriteLine("Load panel shown at " + Time.time.ToString("0.00") + " s");
			loading = loading || menu && menu.Load.activeSelf;
		}
		Console.WriteLine("Loaded scene \"" + Application.loadedLevelName + "\" at " + Time.time.ToString("0.00") + " s");
	}
}
