/*
 * Builds a scene from ground, chicken, enemy and egg prefabs and their spawners, with both prefab
 * kinds sharing one score popup. Then it steps the host one 0.02-second frame at a time, pressing
 * Jump just before the frame nearest each requested time, and prints a status line every 50
 * frames. BuildScene returns the GameManager it adds last to the chicken, and Main reads its score
 * from that. Enemy and egg counts come from a fresh search of live objects at each printed second.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Plays the host's part, as Unity would: builds the game scene from the project's own components,
// then runs the stand-in engine's frame loop. Arguments: the seconds to play (30 when none is
// given), then the seconds at which the Jump button is pressed.
class Program {
	static void Main(string[] args) {
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 30;
		var jumps = new List<float>();
		for (int i = 1; i < args.Length; i++) jumps.Add(float.Parse(args[i], CultureInfo.InvariantCulture));
		GameManager chicken = BuildScene();
		// The frame count is seconds / 0.02, rounded. For example, 30 s gives 1500 frames and 1.01
		// s gives 51.
		for (int frame = 1; frame <= Math.Round(seconds / 0.02f); frame++) {
			// The press must come before Frame, because Host.Press only makes GetButtonDown true
			// on the next frame. The 0.01 tolerance is half a frame, so a jump at 1.5 s matches
			// only frame 75 (75 × 0.02 = 1.5).
			if (jumps.Exists(j => Math.Abs(j - frame * 0.02f) < 0.01f)) Host.Press("Jump");
			Host.Frame();
			// Every 50 frames is 50 × 0.02 = 1 s, so frame / 50 is the whole second just reached.
			if (frame % 50 == 0) {
				Console.WriteLine("{0,3}s  chicken {1}  score {2}  enemies {3}  eggs {4}", frame / 50, chicken.transform.position,
					chicken.score, UnityEngine.Object.FindObjectsOfType<EnemyMovement>().Length, UnityEngine.Object.FindObjectsOfType<DropEgg>().Length);
			}
		}
	}

	static GameObject Make(GameObject g, float x, float y, string tag = "Untagged") {
		g.transform.position = new Vector3(x, y);
		g.tag = tag;
		return g;
	}

	static Collider2D Box(GameObject g, float width, float height, bool isTrigger = false) {
		Collider2D box = g.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = isTrigger;
		return box;
	}

	static GameManager BuildScene() {
		Make(new GameObject("Main Camera"), 0, 0, "MainCamera").AddComponent<Camera>();
		new GameObject("scene").AddComponent<SceneController>();
		GameObject backdrop = new GameObject("backdrop");
		backdrop.AddComponent<Renderer>();
		backdrop.AddComponent<backgroundScroll>();

		// The ground box is 1 high at y = −1.5, so its top is at −1.0. The chicken's 1-high box at
		// −0.5 has its bottom at −1.0, so the chicken starts resting on it.
		GameObject ground = Make(new GameObject("ground"), 0, -1.5f, "ground");
		ground.layer = LayerMask.NameToLayer("ground");
		Box(ground, 40, 1);

		GameObject chicken = Make(new GameObject("chicken"), 0, -0.5f, "Player");
		chicken.AddComponent<Rigidbody2D>().gravityScale = 5;
		Box(chicken, 1, 1);
		chicken.AddComponent<Animator>();
		// The position is set in world space before parenting, so groundCheck lies 0.1 below the
		// chicken's bottom edge, just inside the ground's top.
		Make(new GameObject("groundCheck"), 0, -1.1f).transform.parent = chicken.transform;
		// This second box is a trigger, so overlaps with it raise OnTriggerEnter2D. The solid box
		// raises OnCollisionEnter2D, so the chicken gets both kinds of message.
		Box(chicken, 1, 1, true);
		GameObject splat = Host.Prefab("splat");
		splat.AddComponent<destroySplat>();
		chicken.AddComponent<triggerSplat>().splatPrefab = splat.transform;
		chicken.AddComponent<playerController>();

		GameObject popup = Host.Prefab("popup");
		popup.AddComponent<GUIText>();
		popup.AddComponent<AddtoScore_Popup>();

		// The enemy is a prefab, so it gets no calls and is not found until it is copied in. Its
		// head, parented below, shares the enemy's Rigidbody2D through attachedRigidbody, so head
		// and body never report contacts with each other.
		GameObject enemy = Make(Host.Prefab("enemy"), 0, 0, "body");
		enemy.AddComponent<Rigidbody2D>();
		Box(enemy, 1, 1);
		enemy.AddComponent<EnemyMovement>();
		enemy.AddComponent<DestroySpawnedObj>();
		GameObject head = Make(new GameObject("head"), 0, 0.7f, "head");
		head.transform.parent = enemy.transform;
		Box(head, 1, 0.4f);
		head.AddComponent<FallThroughObjs>().Score_Text = popup.transform;
		spawnManagement enemies = new GameObject("enemy spawner").AddComponent<spawnManagement>();
		enemies.hazards = new[] { enemy };
		enemies.spawnValues = new Vector3(12, 0, 0);

		GameObject egg = Host.Prefab("egg");
		Box(egg, 0.5f, 0.6f);
		egg.AddComponent<DropEgg>();
		egg.AddComponent<EggBonus>().Score_Text = popup.transform;
		Spawn_Egg eggs = new GameObject("egg spawner").AddComponent<Spawn_Egg>();
		eggs.hazards = new[] { egg };
		eggs.spawnValues = new Vector3(0, 6, 0);
		return chicken.AddComponent<GameManager>();
	}
}
