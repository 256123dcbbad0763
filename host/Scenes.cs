// The host's scene registry: builders marked [Scene] are found by reflection and handed to the engine stand-in.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Marks a static parameterless void method as the builder for the scene called Name;
	/// RegisterAll finds it by reflection.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class SceneAttribute : Attribute
	{
		public readonly string Name;
		public SceneAttribute(string name) { Name = name; }
	}

	public static class Scenes
	{
		/// <summary>
		/// Builder delegates keyed by scene name, filled by RegisterAll and read later by the
		/// chapter aliases.
		/// </summary>
		static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

		/// <summary>
		/// Maps each chapter game key to a builder name; each key is registered as its own scene
		/// that runs that builder.
		/// </summary>
		public static readonly Dictionary<string, string> ChapterGames = new Dictionary<string, string> {
			{ "cap1game1", "FaceMatchNew" }, { "cap1game2", "MemoryGame" }, { "cap1game3", "CavalerDresser" }, { "cap1game4", "Piramida" },
			{ "cap2game1", "FaraonDecor" }, { "cap2game2", "Ghicitoare" }, { "cap2game3", "BubbleMatch" }, { "cap2game4", "WoodPieceCalc" },
			{ "cap3game1", "WoodRotate" }, { "cap3game2", "IceCracker" }, { "cap3game3", "WizzardIceLevelManager" }, { "cap3game4", "FlowLevelManager" },
			{ "cap4game1", "TrainSmoker" }, { "cap4game2", "RollingDown" }, { "cap4game3", "LabirintLevelManager" }, { "cap4game4", "CosGoingUp" },
			{ "cap5game1", "TrainDriverSimulator" }, { "cap5game2", "Fishing" }, { "cap5game3", "WheelFinder" },
			{ "cap6game1", "NoGoodIdeasGame" }, { "cap6game2", "FrigaruieMain" }, { "cap6game3", "SperietoareShooter" }, { "cap6game4", "TissueColor" },
		};

		public static void RegisterAll()
		{
			foreach (Type type in typeof(Scenes).Assembly.GetTypes()) {
				// Only types in the Host namespace or below it count, so a type in a namespace
				// such as HostTools, or in none, is skipped.
				if (type.Namespace == null || !(type.Namespace == "Host" || type.Namespace.StartsWith("Host.")))
					continue;
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					SceneAttribute scene = method.GetCustomAttribute<SceneAttribute>();
					if (scene == null)
						continue;
					// CreateDelegate throws if the method does not match Action, that is, if it
					// takes parameters or returns a value.
					Action build = (Action)Delegate.CreateDelegate(typeof(Action), method);
					// A second builder with the same name replaces the first in Builders.
					Builders[scene.Name] = build;
					Engine.RegisterScene(scene.Name, build);
				}
			}
			foreach (KeyValuePair<string, string> alias in ChapterGames) {
				string game = alias.Value;
				// The builder is looked up only when the alias delegate runs, and a missing one is
				// logged rather than thrown.
				Engine.RegisterScene(alias.Key, () => {
					Action build;
					if (Builders.TryGetValue(game, out build))
						build();
					else
						Debug.LogError("No scene builder for " + game);
				});
			}
		}
	}
}
