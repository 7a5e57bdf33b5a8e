using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scene in an empty engine and drives it with the example's commands.</summary>
static class Game
{
	public static void New(System.Action prefs = null)
	{
		Engine.Reset();
		prefs?.Invoke();
		Program.实时 = false;
		Scene.Build();
		Engine.Frame();
	}
	public static void Run(string line) => Program.Run(line);
	public static void Play() => Run("click -300 590");
	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	public static int Count(string name) => Engine.Live().Count(g => g.name == name);
	public static Vector3 At(string name) => GameObject.Find(name).transform.position;
	/// <summary>Sets the score, then spawns an enemy onto the plane.</summary>
	public static void Die(int score = 1500)
	{
		Run("text 游戏记录 " + score);
		var p = At("飞机");
		Run(System.FormattableString.Invariant($"spawn 敌机 {p.x} {p.y}"));
		Run("frames 3");
	}
}
