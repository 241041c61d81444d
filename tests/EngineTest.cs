using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine and no saved preferences; the engine is one static world.</summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		MainMenuScriptNew.isSoundOn = false;
		Gym.Register();
	}

	protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

	/// <summary>Loads a scene and runs the frame in which its scripts start.</summary>
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>Starts the gym on the day of that CurrentLevel.</summary>
	protected static GameplayScript StartDay(int level)
	{
		PlayerPrefs.SetInt("CurrentLevel", level);
		Load("VirtualGym");
		return Find<GameplayScript>();
	}

	/// <summary>Gives each GameObject field of the script an object of the field's name.</summary>
	protected static void Objects(object script)
	{
		foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
			field.SetValue(script, global::Gym.Make(field.Name));
	}

	/// <summary>A trigger zone: an object with that tag and a BoxCollider.</summary>
	protected static GameObject Zone(string name, string tag, GameObject parent = null)
	{
		var zone = global::Gym.Make(name, parent, tag: tag);
		zone.AddComponent<BoxCollider>();
		return zone;
	}
}
