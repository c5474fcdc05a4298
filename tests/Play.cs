// Test helpers: load one of the example's scenes on a fresh engine and act as the player would.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected Play()
	{
		Engine.Reset();
		Scenes.Register();
		Application.isEditor = false;
	}

	// Scripts' exceptions are reported by the engine, not thrown: a job that hit one fails here.
	public virtual void Dispose()
	{
		Assert.Empty(Engine.Errors);
	}

	protected static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Frame(Scenes.Step);
	}

	protected static void Wait(float seconds)
	{
		for (int i = 0; i < Mathf.RoundToInt(seconds / Scenes.Step); i++) Engine.Frame(Scenes.Step);
	}

	protected static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go, "no active object " + name);
		return go;
	}

	protected static void Send(string name, string method, object value = null)
	{
		if (value == null) Find(name).SendMessage(method);
		else Find(name).SendMessage(method, value);
		Engine.Frame(Scenes.Step);
	}

	protected static void Slide(string name, float value)
	{
		Find(name).GetComponent<Slider>().value = value;
		Engine.Frame(Scenes.Step);
	}

	protected static string Label(string name)
	{
		GameObject go = Find(name);
		UILabel label = go.GetComponent<UILabel>();
		return label ? label.text : go.GetComponent<Text>().text;
	}

	// Game scene: after the intro, at the first station.
	protected static void StartGame()
	{
		Load("game");
		Wait(7f);
	}

	protected static void Doors()
	{
		Send("Train(Clone)", "SwitchDoors");
	}

	// Serves the current station (doors open, passengers board, doors close) and drives to the next one.
	protected static void ServeAndDrive(float throttle = 0.5f)
	{
		Doors();
		Wait(15f);
		Doors();
		Slide("ThrottleSlider", throttle);
		Wait(45f);
	}
}
