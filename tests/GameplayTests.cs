using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Records each copy that a spawner makes, with the time it came.
public class Spawned : MonoBehaviour {
	/// <summary>
	/// Shared by every test in the process. SpawnTests empties it before each test, and since tests
	/// never run in parallel, copies from two tests never mix.
	/// </summary>
	public static List<Spawned> all = new List<Spawned>();
	public float time;

	/// <summary>
	/// Clone copies fields before it calls Awake, so this overwrites the time copied from the
	/// prefab with the moment the copy is made.
	/// </summary>
	void Awake() {
		time = Time.time;
		all.Add(this);
	}
}

public class PlayerTests : SceneTest {
	// The chicken as the game scene has it, standing on the ground when there is one.
	static playerController Player(float x = 0, float y = -0.5f) {
		GameManager chicken = Chicken(x, y);
		chicken.rigidbody2D.gravityScale = 10;
		chicken.gameObject.AddComponent<Animator>();
		var check = new GameObject("groundCheck");
		// The parent setter keeps the world position, so the offset only becomes relative to the
		// chicken because localPosition is set after parenting.
		check.transform.parent = chicken.transform;
		check.transform.localPosition = new Vector3(0, -0.6f);
		return chicken.gameObject.AddComponent<playerController>();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GroundedPressJumpsWithSoundAndLandsAgain(bool byTrigger) {
		Ground();
		playerController player = Player();
		Animator anim = player.GetComponent<Animator>();
		// Lets the chicken settle on the ground before anything is checked.
		Host.Run(0.2f);
		Assert.True(player.IsGrounded());
		Assert.True(anim.GetBool("Run"));
		// A jump requested from code through the trigger must act like a press of Jump.
		if (byTrigger) player.SetJumpTrigger(true);
		else Host.Press("Jump");
		Host.Run(0.04f);
		// 0.04 s after the press, the speed is jumpSpeed less one 0.02 s step of gravity at scale
		// 10, which is 9.81 × 10 × 0.02 = 1.962.
		Assert.Equal(player.jumpSpeed - 9.81f * 10 * 0.02f, player.rigidbody2D.velocity.y, 3);
		Assert.True(anim.GetBool("Jump"));
		// The trigger is expected back at false once the jump has used it, so one request gives
		// one jump.
		Assert.False(player.GetTriggerJumpValue());
		Assert.True(AudioController.IsPlaying("jump_sfx"));
		// Held, the jump keeps its full speed; released in the air, it is cut to the short one.
		Host.Frame();
		Assert.True(player.rigidbody2D.velocity.y > player.jumpShortSpeed);
		Host.Release("Jump");
		Host.Run(0.04f);
		// A release while rising cuts the speed to jumpShortSpeed, again less one gravity step of
		// 1.962.
		Assert.Equal(player.jumpShortSpeed - 9.81f * 10 * 0.02f, player.rigidbody2D.velocity.y, 3);
		Host.Run(0.1f);
		Assert.False(player.IsGrounded());
		Assert.False(anim.GetBool("Run"));
		// By then the chicken is back at its start height, and no active object remains under the
		// jump sound's name.
		Host.Run(1.2f);
		Assert.True(player.IsGrounded());
		Assert.Equal(-0.5f, player.transform.position.y, 2);
		Assert.Null(GameObject.Find("AudioObject jump_sfx"));
	}

	[Fact]
	public void PressInTheAirDropsAtFallSpeed() {
		// There is no ground, so the chicken at y = 5 is falling when Jump is pressed.
		playerController player = Player(0, 5);
		Host.Run(0.1f);
		Host.Press("Jump");
		Host.Run(0.04f);
		Assert.False(player.IsGrounded());
		// A press in the air sets the vertical speed to -30 and one gravity step follows: -30 −
		// 1.962 = -31.962.
		Assert.Equal(-30 - 9.81f * 10 * 0.02f, player.rigidbody2D.velocity.y, 3);
		Assert.False(player.GetComponent<Animator>().GetBool("Jump"));
	}

	[Fact]
	public void DashPushesRightUpToMaxSpeedAndWithoutItRunsLeft() {
		Ground();
		playerController player = Player(), flying = Player(5, 8);
		Host.Run(0.2f);
		// Without a dash, a grounded chicken runs left at 6 units a second and one in the air
		// drifts at 0.1.
		Assert.Equal(-6, player.rigidbody2D.velocity.x);
		Assert.Equal(-0.1f, flying.rigidbody2D.velocity.x);
		player.ApplyDashForce();
		Host.Run(0.1f);
		// The dash builds the speed up over time: after 0.1 s it is still between -2 and 0, and
		// 0.5 s later it sits at maxSpeed.
		Assert.InRange(player.rigidbody2D.velocity.x, -2, 0);
		Host.Run(0.5f);
		Assert.Equal(player.maxSpeed, player.rigidbody2D.velocity.x);
		player.StopDashForce();
		Host.Frame();
		Assert.Equal(-6, player.rigidbody2D.velocity.x);
	}

	[Fact]
	public void PositionStaysInsideTheBounds() {
		// Placed at (30, 30), the chicken is clamped within one frame into x 10.9..11 and y
		// 10.5..11.
		playerController player = Player(30, 30);
		Host.Frame();
		Assert.InRange(player.transform.position.x, 10.9f, 11);
		Assert.InRange(player.transform.position.y, 10.5f, 11);
	}

	[Fact]
	public void TouchingABodyFiresDeath() {
		Ground();
		playerController player = Player();
		Host.Run(0.2f);
		Assert.False(player.GetComponent<Animator>().GetBool("Death"));
		// A collider tagged body, placed on the chicken, sets Death in the next frame.
		Add<Collider2D>("enemy", player.transform.position.x, -0.5f).tag = "body";
		Host.Frame();
		Assert.True(player.GetComponent<Animator>().GetBool("Death"));
	}
}

public class SpawnTests : SceneTest {
	public SpawnTests() {
		// xUnit makes a new instance for each test, so this clears what the test before it
		// spawned.
		Spawned.all.Clear();
	}

	static GameObject Hazard(string tag) {
		GameObject hazard = Host.Prefab("enemy");
		hazard.tag = tag;
		hazard.AddComponent<Spawned>();
		return hazard;
	}

	/// <summary>
	/// dynamic lets one helper drive the different spawner classes, which only need fields named
	/// hazards and spawnValues. A missing field fails at run time. The list returned is the shared
	/// static one.
	/// </summary>
	static List<Spawned> Spawns(dynamic spawner, float seconds, params string[] tags) {
		spawner.hazards = Array.ConvertAll(tags, Hazard);
		spawner.spawnValues = new Vector3(12, 7, 0.5f);
		Host.Run(seconds);
		return Spawned.all;
	}

	// Within a wave copies come spawnWait apart; waves, all of one size, another waveWait apart.
	static void AssertWaves(List<Spawned> spawns, float start, float spawnWait, float waveMin, float waveMax, int sizeMin, int sizeMax) {
		// The first copy must come within 0.05 s of start.
		Assert.InRange(spawns[0].time, start - 0.05f, start + 0.05f);
		int size = 0;
		for (int i = 1; i < spawns.Count; i++) {
			float gap = spawns[i].time - spawns[i - 1].time;
			// A gap shorter than spawnWait + 0.05 lies within a wave and must be within 0.03 of
			// spawnWait. A longer gap is a wave break: spawnWait plus waveMin..waveMax.
			if (gap < spawnWait + 0.05f) {
				Assert.InRange(gap, spawnWait - 0.03f, spawnWait + 0.03f);
				continue;
			}
			Assert.InRange(gap, spawnWait + waveMin - 0.05f, spawnWait + waveMax + 0.05f);
			// The index of the first break fixes the wave size, and every later break must fall on
			// a multiple of it. For example, with copies at 0.02, 1.12 and 2.22 and then a break
			// at i = 3, size is 3 and the next break must come at i = 6.
			if (size == 0) size = i;
			Assert.Equal(0, i % size);
		}
		// If there is no break at all, size stays 0, which fails here for any sizeMin of 1 or
		// more.
		Assert.InRange(size, sizeMin, sizeMax);
	}

	// Each copy at spawnValues' x and z, at its tag's height or, for a tag not listed, the last one.
	static void AssertHeights(List<Spawned> spawns, Func<string, float?> heightOf) {
		float last = 0.8f;
		foreach (Spawned s in spawns) {
			// heightOf gives null for a tag whose height the spawner doesn't set. Such a copy is
			// expected at the previous copy's height, or at 0.8 if it comes first.
			last = heightOf(s.tag) ?? last;
			// Compared as strings, so only the digits that ToString prints have to match.
			Assert.Equal(new Vector3(12, last, 0.5f).ToString(), s.transform.position.ToString());
		}
	}

	[Fact]
	public void SpawnManagementSendsWavesOfTwoToFourAtTheTagsHeights() {
		var spawner = Add<spawnManagement>("spawner");
		spawner.spw_en2 = 1.5f;
		List<Spawned> spawns = Spawns(spawner, 14, "en2", "en6");
		AssertWaves(spawns, 0.02f, 1.1f, 0.3f, 0.43f, 2, 4);
		AssertHeights(spawns, tag => tag == "en2" ? 1.5f : null);
	}

	[Fact]
	public void SpawnManageHardSendsWavesOfTwoToFiveAndRerollsEn5() {
		var spawner = Add<SpawnManage_Hard>("spawner");
		spawner.spw_en1 = 2f;
		List<Spawned> spawns = Spawns(spawner, 14, "en1", "en5", "en6");
		// Here the copies come 0.96 s apart. spw_en5 is read only after the run, so each en5 copy
		// is checked against its final value, which must lie in 0..1.5.
		AssertWaves(spawns, 0.02f, 0.96f, 0.3f, 0.43f, 2, 5);
		Assert.InRange(spawner.spw_en5, 0, 1.5f);
		AssertHeights(spawns, tag => tag == "en1" ? 2f : tag == "en5" ? spawner.spw_en5 : null);
	}

	[Fact]
	public void SpawnManageBigSendsOneAtATimeLowDown() {
		List<Spawned> spawns = Spawns(Add<spawnManage_Big>("spawner"), 26.5f, "big");
		// The first copy comes somewhere between 3.1 and 7.45 s, so the waves are timed from it.
		Assert.InRange(spawns[0].time, 3.1f, 7.45f);
		AssertWaves(spawns, spawns[0].time, 1.1f, 6.1f, 17.4f, 1, 1);
		AssertHeights(spawns, tag => 0.2f);
	}

	[Fact]
	public void SpawnBigGirlHardSendsWavesOfOneOrTwoOnOneRow() {
		List<Spawned> spawns = Spawns(Add<SpawnBigGirl_Hard>("spawner"), 28.5f, "girl");
		Assert.InRange(spawns[0].time, 3.1f, 7.45f);
		AssertWaves(spawns, spawns[0].time, 1.1f, 6.1f, 17.4f, 1, 2);
		// The row comes from the first copy, and every later copy must share it.
		float row = spawns[0].transform.position.y;
		Assert.InRange(row, 0.2f, 0.4f);
		AssertHeights(spawns, tag => row);
	}

	[Fact]
	public void SpawnManageFastSendsWavesOfOneOrTwoWithEn5Higher() {
		List<Spawned> spawns = Spawns(Add<Spawn_Manage_Fast>("spawner"), 28.5f, "en5", "en1");
		Assert.InRange(spawns[0].time, 3.1f, 9.45f);
		AssertWaves(spawns, spawns[0].time, 1.1f, 9.1f, 15.4f, 1, 2);
		AssertHeights(spawns, tag => tag == "en5" ? 2.4f : null);
	}

	[Fact]
	public void SpawnEggDropsOneEggAtARandomXAfterItsStartWait() {
		// Assert.Single fails unless exactly one egg came in 38 s. Its y and z are spawnValues' 7
		// and 0.5.
		List<Spawned> spawns = Spawns(Add<Spawn_Egg>("spawner"), 38, "egg");
		Spawned egg = Assert.Single(spawns);
		Assert.InRange(egg.time, 16.1f, 37.45f);
		Assert.InRange(egg.transform.position.x, -2.8f, 5.3f);
		Assert.Equal(7, egg.transform.position.y);
		Assert.Equal(0.5f, egg.transform.position.z);
	}
}

public class EnemyTests : SceneTest {
	// An enemy as the game has it: pushed left, a body tagged "body", and a head that pays a stomp.
	static GameObject Enemy(float x, float y) {
		GameObject enemy = Add<Rigidbody2D>("enemy", x, y).gameObject;
		enemy.tag = "body";
		enemy.AddComponent<Collider2D>();
		enemy.AddComponent<Renderer>();
		enemy.AddComponent<EnemyMovement>();
		enemy.AddComponent<DestroySpawnedObj>();
		// The head is placed 0.7 above the body before parenting, and parenting keeps that world
		// position. Its 1 × 0.4 collider is what a stomp lands on.
		FallThroughObjs head = Add<FallThroughObjs>("head", x, y + 0.7f);
		head.gameObject.tag = "head";
		head.transform.parent = enemy.transform;
		head.gameObject.AddComponent<Collider2D>().size = new Vector2(1, 0.4f);
		head.gameObject.AddComponent<Renderer>();
		head.Score_Text = Popup();
		return enemy;
	}

	[Fact]
	public void EnemyMovementKeepsBuildingItsLeftwardSpeed() {
		Add<GameManager>("chicken");
		GameObject enemy = Enemy(0, 0);
		// With gravity off only the horizontal speed moves: -0.7 after one second and -1.4 after
		// two, a steady 0.7 a second.
		enemy.rigidbody2D.gravityScale = 0;
		Host.Run(1);
		Assert.Equal(-0.7f, enemy.rigidbody2D.velocity.x, 3);
		Host.Run(1);
		Assert.Equal(-1.4f, enemy.rigidbody2D.velocity.x, 3);
	}

	[Fact]
	public void DestroySpawnedObjRemovesWhatIsPastTheLeftOrBelowTheBottom() {
		// The limits lie between -14.1 and -13.9 on x and between -10.1 and -9.9 on y. left and
		// low go within one frame and seen stays.
		DestroySpawnedObj left = Add<DestroySpawnedObj>("left", -14.1f, 0), low = Add<DestroySpawnedObj>("low", 0, -10.1f), seen = Add<DestroySpawnedObj>("seen", -13.9f, -9.9f);
		Host.Frame();
		Assert.True(left == null);
		Assert.True(low == null);
		Assert.False(seen == null);
	}

	[Fact]
	public void StompPaysTenBouncesAndThrowsTheEnemyOut() {
		MainCamera();
		Ground();
		GameObject enemy = Enemy(0, -0.5f);
		GameManager chicken = Chicken(0, 3);
		// The chicken falls from y = 3 onto the head at -0.5 + 0.7 = 0.2. Until stops on the first
		// frame that pays.
		Until(() => chicken.score > 0, 2);
		Assert.Equal(10, chicken.score);
		Assert.NotNull(GameObject.Find("popup(Clone)"));
		Assert.True(AudioController.IsPlaying("headbonus_sfx"));
		Assert.Equal(20, chicken.rigidbody2D.velocity.y, 3);
		Assert.False(enemy.GetComponent<EnemyMovement>().enabled);
		Assert.Equal(16, enemy.rigidbody2D.velocity.y, 3);
		Assert.Equal(3, enemy.rigidbody2D.gravityScale);
		Assert.All(enemy.GetComponentsInChildren<Collider2D>(), c => Assert.False(c.enabled));
		Assert.All(enemy.GetComponentsInChildren<Renderer>(), r => Assert.Equal("death", r.sortingLayerName));
		// Three seconds later the enemy is gone and the score is still 10, so the stomp paid once.
		Host.Run(3);
		Assert.True(enemy == null);
		Assert.Equal(10, chicken.score);
	}

	[Fact]
	public void ContactWithAnythingButThePlayerPaysNothing() {
		MainCamera();
		Ground();
		GameObject enemy = Enemy(0, -0.5f);
		GameManager chicken = Chicken(-8, -0.5f);
		// The chicken stands far off at x = -8, so only the crate lands on the head. The crate has
		// a body and a collider but no Player tag.
		Add<Rigidbody2D>("crate", 0, 3).gameObject.AddComponent<Collider2D>();
		Host.Run(1);
		Assert.Equal(0, chicken.score);
		Assert.True(enemy.GetComponent<EnemyMovement>().enabled);
		Assert.Null(GameObject.Find("popup(Clone)"));
	}
}

public class EggTests : SceneTest {
	static EggBonus Egg(float x, float y) {
		EggBonus egg = Add<EggBonus>("egg", x, y);
		egg.gameObject.AddComponent<Collider2D>();
		egg.gameObject.AddComponent<DropEgg>();
		egg.Score_Text = Popup();
		return egg;
	}

	[Fact]
	public void EggEasesDownAndIsGoneSixSecondsAfterItStarted() {
		// Kept far from the egg so that nothing collects it.
		Add<GameManager>("chicken", -8, 0);
		EggBonus egg = Egg(2, 4);
		Host.Run(0.5f);
		Assert.InRange(egg.transform.position.y, 1, 1.5f);
		Host.Run(1.1f);
		// The egg fell from y = 4 and now rests at (2, -1.34). It still exists at 5.9 s and is
		// gone by 6.1 s.
		Assert.Equal(new Vector3(2, -1.34f).ToString(), egg.transform.position.ToString());
		Host.Run(4.3f);
		Assert.False(egg == null);
		Host.Run(0.2f);
		Assert.True(egg == null);
	}

	[Fact]
	public void PlayerCollectsTheEggForFifty() {
		MainCamera();
		GameManager chicken = Chicken(2, 4);
		// Chicken and egg share (2, 4) with gravity off, so they overlap from the first frame.
		chicken.rigidbody2D.gravityScale = 0;
		EggBonus egg = Egg(2, 4);
		Host.Run(0.1f);
		Assert.Equal(50, chicken.score);
		Assert.True(egg == null);
		Assert.NotNull(GameObject.Find("popup(Clone)"));
		Assert.True(AudioController.IsPlaying("headbonus_sfx"));
	}
}

public class EffectTests : SceneTest {
	[Fact]
	public void PopupSizesToTheScreenRisesFadesAndGoes() {
		Screen.width = 1280;
		Screen.height = 720;
		AddtoScore_Popup popup = Add<AddtoScore_Popup>("popup", 0.5f, 0.5f);
		popup.gameObject.AddComponent<GUIText>();
		Host.Run(2.5f);
		Assert.Equal(40, popup.guiText.fontSize);
		// Starting from y = 0.5, the popup rises to 1. Its alpha is cos(t·π/10) at t = 2.48, one
		// 0.02 s frame short of the run, which is about 0.71. It still exists at 5 s and is gone
		// by 5.1 s.
		Assert.Equal(1, popup.transform.position.y, 3);
		Assert.Equal(Math.Cos(2.48 * Math.PI / 10), popup.guiText.material.color.a, 3);
		Host.Run(2.5f);
		Assert.False(popup == null);
		Host.Run(0.1f);
		Assert.True(popup == null);
	}

	[Theory]
	[InlineData("ground", true)]
	[InlineData("head", true)]
	[InlineData("body", false)]
	public void SplatFallsBelowTheChickenOnGroundOrHeadForOneSecond(string tag, bool splats) {
		GameManager chicken = Chicken(1, 2);
		chicken.rigidbody2D.gravityScale = 0;
		chicken.gameObject.AddComponent<Collider2D>().isTrigger = true;
		GameObject splat = Host.Prefab("splat");
		splat.AddComponent<destroySplat>();
		chicken.gameObject.AddComponent<triggerSplat>().splatPrefab = splat.transform;
		Add<Collider2D>("box", 1, 1.5f).tag = tag;
		Host.Frame();
		// Found by the name a copy's root gets: the prefab's name plus (Clone).
		GameObject made = GameObject.Find("splat(Clone)");
		Assert.Equal(splats, made != null);
		if (!splats) return;
		// The splat lies 0.4 below the chicken at z = -5, and it lasts between 0.98 and 1.02 s.
		Assert.Equal(new Vector3(1, 1.6f, -5).ToString(), made.transform.position.ToString());
		Host.Run(0.98f);
		Assert.False(made == null);
		Host.Run(0.04f);
		Assert.True(made == null);
	}

	[Fact]
	public void BackdropScrollsAndWrapsAtOne() {
		backgroundScroll backdrop = Add<Renderer>("backdrop").gameObject.AddComponent<backgroundScroll>();
		// 0.4 a second for 3 s gives an offset of 1.2, which wraps to 0.2.
		backdrop.scrollSpeed = 0.4f;
		Host.Run(3);
		Assert.Equal(0.2f, backdrop.renderer.material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void RenderForegroundUsesTheForegroundLayer() {
		Renderer renderer = Add<Renderer>("front");
		renderer.gameObject.AddComponent<RenderForeground>();
		Host.Frame();
		Assert.Equal("foreground", renderer.sortingLayerName);
	}

	/// <summary>
	/// The frame length sets the rate: 0.02 s frames give 50 FPS, 0.05 s give 20 and 0.2 s give 5.
	/// </summary>
	[Theory]
	[InlineData(0.02f, "50.00 FPS", "green")]
	[InlineData(0.05f, "20.00 FPS", "yellow")]
	[InlineData(0.2f, "5.00 FPS", "red")]
	public void FpsCounterWritesTheRateInItsColour(float frameLength, string text, string colour) {
		GUIText counter = Add<GUIText>("fps");
		counter.gameObject.AddComponent<HUDFPS>();
		Host.Run(1.2f, frameLength);
		Assert.Equal(text, counter.text);
		// The colour is read by name from Color's static property, such as Color.green.
		Assert.Equal(typeof(Color).GetProperty(colour).GetValue(null), counter.material.color);
	}

	[Fact]
	public void FpsCounterTurnsOffWithoutAGuiTextAndTheFrameRateIsCapped() {
		HUDFPS counter = Add<HUDFPS>("fps");
		counter.gameObject.AddComponent<SceneController>();
		Host.Frame();
		Assert.False(counter.enabled);
		Assert.Equal(60, Application.targetFrameRate);
	}
}
