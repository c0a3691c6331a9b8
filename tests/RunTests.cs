/*
 * Drives the game end to end through TestHost's helpers. Boot starts the game, optionally in a
 * given save directory so PlayerPrefs carry over between boots. Cmd sends scripted clicks, keys,
 * touches, waits and dialog answers, and Engine steps frames and gathers logged errors. The
 * private helpers reach into the current PlayerCtrl to place it, hold keys or read its private
 * control flag, so each test can set up a hit, pickup or death and then step frames to watch the
 * game respond. The first group follows whole runs from title to results; the second fixes the
 * rules those runs rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using HutongGames.PlayMaker.Actions;
using Tuner;
using Tuner.Data;
using Tuner.Event;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestHost;

/// <summary>
/// The jobs of a run, each from the title screen through the game's own code and the example's placeholders;
/// then the rules the jobs rest on.
/// </summary>
public class RunTests
{

	/// <summary>Boots and presses Start with the owned first character.</summary>
	static StartUp Play() { StartUp s = Boot(3.6f); Cmd("click StartButton.Begin"); return s; }

	/// <summary>
	/// Re-read on every access, so after a relive or restart it names the new PlayerCtrl; tests
	/// keep an earlier reference in a local to check with NotSame that the player was replaced.
	/// </summary>
	static PlayerCtrl P { get { return PlayerCtrl.Instance; } }

	/// <summary>
	/// Reads the non-public IsCtrl field by reflection on whatever P is at the moment of the call;
	/// a renamed field makes GetField return null and the read throw.
	/// </summary>
	static bool HasControl { get { return (bool)typeof(PlayerCtrl).GetField("IsCtrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(P); } }

	/// <summary>
	/// Looks the child up anywhere under the screen through GUtil and expects a Text on it; used
	/// for the relive countdown and the coin price label.
	/// </summary>
	static string TextOf(GameObject screen, string child) { return GUtil.FindGameObjectInChildren(child, screen.transform).GetComponent<Text>().text; }

	/// <summary>The errors logged, less the game's own LogError lines (the ad SDK's "buck::" trace).</summary>
	static List<string> GameErrors() { return Engine.Errors.Where(e => !e.StartsWith("buck::")).ToList(); }

	/// <summary>Plays that long the way a player keeps level: both keys held while the player is below that height.</summary>
	static void Fly(float seconds, float height)
	{
		// The loop counts simulated seconds in Engine.FrameTime steps, so the number of frames
		// follows the host's frame time rather than a fixed count.
		for (float t = 0f; t < seconds; t += Engine.FrameTime)
		{
			// Height is checked every frame before the keys are set, so the keys switch on below
			// the height and off above it, and the player bobs around that level instead of
			// climbing.
			bool low = P.transform.position.y < height;
			Input.HoldKey(KeyCode.A, low);
			Input.HoldKey(KeyCode.D, low);
			Engine.Step();
		}
		// Releasing both keys after the loop keeps a later Engine.Run from flying on with stale
		// input.
		Input.HoldKey(KeyCode.A, false);
		Input.HoldKey(KeyCode.D, false);
	}

	/// <summary>Sets the player at that point, its container level with it, at rest.</summary>
	static void Put(Vector3 position)
	{
		Transform container = P.moveCtrl.transform;
		// Only the container's z is changed; its own x and y are kept.
		container.position = new Vector3(container.position.x, container.position.y, position.z);
		P.transform.position = position;
		// Zeroing velocity makes the next step start from rest, so whatever happens there comes
		// from the placement and not from carried speed.
		P.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	/// <summary>The player drops into the sea.</summary>
	static void Drown() { Put(new Vector3(0f, -7.3f, P.transform.position.z)); }

	/// <summary>Queues an enemy that far ahead of the player and plays until LevelMgr has placed it.</summary>
	static EnemyCtrl SpawnEnemy(float ahead)
	{
		// The target z is fixed before the 0.6 s run, because the player keeps moving; the match
		// then uses this z within 1 unit, skips dead enemies, and First throws if nothing was
		// placed there.
		float z = P.transform.position.z + ahead;
		LevelMgr.Instance.AddEnemy(z);
		Engine.Run(0.6f);
		return GameObject.FindGameObjectsWithTag("Enemy").Select(go => go.GetComponent<EnemyCtrl>()).First(e => !e.isDead && Mathf.Abs(e.transform.position.z - z) < 1f);
	}

	/// <summary>
	/// Keeps only objects active in the hierarchy that carry T; the array can be empty, and callers
	/// that take First then throw.
	/// </summary>
	static T[] Active<T>() where T : Component { return Engine.Objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray(); }

	// ---- the jobs ----

	[Fact]
	public void AnUnownedCharacterStartsWhileItHasTriesAndWithNoneTheDialogTradesAnAdForThreeTriesAndARestart()
	{
		// A private directory lets the first short Boot write PlayerPrefs that the second Boot,
		// into the same directory, reads back.
		string dir = TempDir();
		Boot(0.1f, dir);
		PlayerPrefs.SetInt("UsingPlayerId", 2);
		PlayerPrefs.SetInt("actor_try2", 1);
		PlayerPrefs.Save();
		StartUp s = Boot(5f, dir);
		// Character 2 is not owned, so everything below rests on its tries alone.
		Assert.Equal(0, PlayerPrefs.GetInt("hasactor2", 0));
		// The select screen, seen while the try is left, shows the character as one to select.
		Cmd("click title_select.select", "wait 1", "click SelectUI.Close", "wait 1.5");

		// Starting spends the single try, 1 to 0, yet play still begins with control.
		Cmd("click StartButton.Begin");
		Assert.True(s.gamingUI.activeSelf);
		Assert.True(HasControl);
		Assert.Equal(0, DataPool.Instance.GetTryNumber(2));

		// A second start with no tries left opens the native dialog instead of play.
		Cmd("click pauseBtn.pause", "click PauseUI.Exit", "wait 1.5", "click StartButton.Begin");
		Assert.NotNull(MobileNativeDialog.Open);
		Assert.False(s.gamingUI.activeSelf);
		// Declining goes to the select screen with the try button shown, not to the prepare
		// screen.
		Cmd("answer no");
		Assert.True(s.selectUI.gameObject.activeSelf);
		Assert.True(s.selectUI.tryActorBtn.gameObject.activeSelf);
		Assert.False(s.prepareUI.gameObject.activeSelf);

		// Accepting the ad sets the tries to 3 and shows the prepare screen; the next start spends
		// one, 3 to 2, and character 2 stays selected.
		Cmd("click SelectUI.Close", "wait 1.5", "click StartButton.Begin", "answer yes", "wait 1.5");
		Assert.Equal(3, DataPool.Instance.GetTryNumber(2));
		Assert.True(s.prepareUI.gameObject.activeSelf);
		Cmd("click StartButton.Begin");
		Assert.True(s.gamingUI.activeSelf);
		Assert.Equal(2, DataPool.Instance.GetTryNumber(2));
		Assert.Equal(2, DataPool.Instance.UsingPlayerId);
		Assert.Empty(GameErrors());
	}

	/// <summary>
	/// Samples the level row id and last style id after each of 13 one-second flights near height
	/// 2, so changes of row and style can be counted afterwards.
	/// </summary>
	[Fact]
	public void PlayJumpsMovesOnScoresTheDistanceAndLaysLevelRowsSceneryEnemiesAndGoldAhead()
	{
		StartUp s = Play();
		Assert.True(HasControl);
		Assert.True(s.gamingUI.activeSelf);
		// Left, right and both touches must raise the fan triggers in that order; filtering on the
		// t_Fan prefix ignores every other trigger.
		Cmd("touch left", "wait 0.2", "touch right", "wait 0.2", "touch both");
		Assert.Equal(new[] { "t_FanRight", "t_FanLeft", "t_FanDouble" }, P.anim.triggers.Where(t => t.StartsWith("t_Fan")));
		Assert.True(P.GetComponent<Rigidbody>().velocity.y > 0f);
		Assert.True(P.airPower.isStart);

		LevelMgr level = LevelMgr.Instance;
		HashSet<int> rows = new HashSet<int>(), styles = new HashSet<int>();
		for (int i = 0; i < 13; i++)
		{
			Fly(1f, 2f);
			rows.Add(level.LevelData.ID);
			styles.Add(level.lastStypeId);
		}
		Assert.False(P.isDead);
		float z = P.transform.position.z;
		Assert.True(P.moveCtrl.transform.position.z > 80f);
		// Score must be at least the player's z over 5, truncated: at z 100 it must be 20 or more.
		Assert.True(DataPool.Instance.Score >= (int)(z / 5f) && DataPool.Instance.Score > 0);
		// The camera glides to its place and then follows 8 behind the player's head.
		Assert.Equal(8f, CameraCtrl.Instance.FocusObject.transform.position.z - CameraCtrl.Instance.transform.position.z, 2);
		// Air below 100 shows that the flight drained it.
		Assert.True(P.airPower.power < 100f);
		Assert.Equal("LEVEL " + DataPool.Instance.LevelNumber, GUtil.FindGameObjectInChildren("leveltxt", s.gamingUI.transform).GetComponent<Text>().text);

		// The level graph walks the rows; each sets the speed and names the row after it.
		Assert.True(rows.Count > 1);
		// Between rows the level graph rests in Thunder, and the loaded next row must be the one
		// the current row names.
		Assert.Equal("Thunder", level.GetComponent<PlayMakerFSM>().ActiveStateName);
		Assert.Equal(level.LevelData.NextLevel, level.NextLevelData.ID);
		Assert.Equal(level.LevelData.Speed, P.moveCtrl.levelFix);
		// Some container piece ahead of the player must hold a FlashHit.
		Assert.Contains(level.container.transform.Cast<Transform>(), piece => piece.position.z > z && piece.GetComponentInChildren<FlashHit>() != null);

		// Scenery follows the style the gates apply: sea, islands, clouds, lighting, big and far fish.
		Assert.True(styles.Count > 1);
		// Prefab names are built from the style row's Light and NearFish fields with the "(Clone)"
		// suffix of an instantiated copy.
		TDStruct.style style = TDRoot.Instance.getTable("style").GetStruct<TDStruct.style>(level.lastStypeId);
		Assert.True(level.sea && level.inland && level.cloud);
		Assert.Equal("lighting" + style.Light + "(Clone)", level.lighting.name);
		Assert.Equal("bigfish" + style.NearFish + "(Clone)", level.bigfish.name);
		Assert.Contains(Engine.Objects, go => go.name.StartsWith("FarFish/FarFish"));
		// Swapped cloud and island models are pooled apart from the passed containers.
		Dictionary<string, List<GameObject>> pooled = (Dictionary<string, List<GameObject>>)typeof(ObjectPool).GetField("cachemap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ObjectPool.Instance);
		// The pool map is read by reflection; in each list every object either has a CloudObject
		// or IsLandObject or none has, so Distinct over that flag yields at most one value.
		Assert.All(pooled.Values, group => Assert.True(group.Select(go => go.GetComponent<CloudObject>() != null || go.GetComponent<IsLandObject>() != null).Distinct().Count() <= 1));

		// Queued enemies appear from the row's list and act through their graph.
		EnemyCtrl[] enemies = GameObject.FindGameObjectsWithTag("Enemy").Select(go => go.GetComponent<EnemyCtrl>()).ToArray();
		Assert.NotEmpty(enemies);
		Assert.All(enemies, e => Assert.Contains(e.GetComponent<PlayMakerFSM>().ActiveStateName, new[] { "Hover", "Chase" }));
		// Every enemy in play has a JumpHeight of exactly -4.
		Assert.All(enemies, e => Assert.Equal(-4f, e.JumpHeight));
		// A piece's enemy marker waits until the player is within its distance.
		CreateEnemy marker = new GameObject("marker").AddComponent<CreateEnemy>();
		// At 150 ahead the marker is still there after a step; at 50 ahead one step destroys it
		// and queues an enemy at its z, so it fires somewhere in between.
		marker.transform.position = new Vector3(0f, 0f, P.transform.position.z + 150f);
		Engine.Step();
		Assert.True(marker != null);
		marker.transform.position = new Vector3(0f, 0f, P.transform.position.z + 50f);
		// The z is taken before the step because the marker is destroyed during it.
		float markerZ = marker.transform.position.z;
		Engine.Step();
		Assert.True(marker == null);
		Assert.Contains(level.enemyCreateInfoList, info => info.Positon.z == markerZ);

		// A gold ball gives gold and fills the air.
		YelloPop ball = Active<YelloPop>().First();
		// Moving a ball onto the player collects it in one step: gold rises by the character's
		// CoinScale, air ends between 99.9 and 100, and the ball is deactivated.
		int gold = DataPool.Instance.Gold;
		ball.transform.position = P.transform.position;
		Engine.Step();
		Assert.Equal(gold + DataPool.Instance.SelectCharacterData.CoinScale, DataPool.Instance.Gold);
		Assert.InRange(P.airPower.power, 99.9f, 100f);
		Assert.False(ball.gameObject.activeSelf);
		Assert.Empty(GameErrors());
	}

	[Fact]
	public void StompsPayAndKillGodPowerKnocksEnemiesAwayAndEachHeadHitCostsABalloonTheLastKills()
	{
		Play();
		Fly(1.5f, 2f);
		int scale = DataPool.Instance.SelectCharacterData.CoinScale;

		// Stomps: each pays the row's coins and score; the last kills, and the dead enemy is carried.
		P.CatchFeetProbability = 1f;
		// CatchFeetProbability is set to 1 just before this enemy is spawned for the stomps.
		EnemyCtrl enemy = SpawnEnemy(10f);
		float placed = enemy.transform.position.z;
		// It hovers, jumping, and once passed chases the player (its graph).
		Fly(6f, 2f);
		Assert.False(enemy.isDead);
		Assert.True(enemy.transform.position.y > -5f);
		// After 6 s the enemy has moved more than 10 beyond where it was placed and is still above
		// -5.
		Assert.True(enemy.transform.position.z > placed + 10f);
		TDStruct.Enemy row = TDRoot.Instance.getTable("Enemy").GetStruct<TDStruct.Enemy>(enemy.EnemyId);
		int stomps = 0;
		// Capped at 5 stomps so an enemy that never dies cannot loop forever; each pass puts the
		// player 2.1 above it and steps once.
		while (enemy && stomps < 5)
		{
			int gold = DataPool.Instance.Gold, score = DataPool.Instance.Score;
			Put(enemy.transform.position + new Vector3(0f, 2.1f, 0f));
			Engine.Step();
			stomps++;
			// Each stomp pays row.G times CoinScale in gold and between row.M and row.M + 3 in
			// score.
			Assert.Equal(gold + row.G * scale, DataPool.Instance.Gold);
			Assert.InRange(DataPool.Instance.Score - score, row.M, row.M + 3);
			// The 0.3 s pause separates one stomp from the next.
			Engine.Run(0.3f);
		}
		// An enemy with Hp 3 takes three stomps, the third destroying it.
		Assert.Equal(row.Hp, stomps);
		Assert.False(enemy);
		// The carried dead enemy is checked through zhengzha, whose ActorId must match the killed
		// row's.
		Assert.Equal(row.ActorId, P.zhengzha.ActorId);

		// The item gives god power (here a short one): a hovering enemy slows to 10 a second (its graph's
		// Enemy_SetSpeed) while the player speeds on at the god speed, so the player catches it up and it flies
		// off dead.
		P.GoldPowerTime = 1f;
		// GoldPowerTime was set to 1 just above, so the power ends inside the 1 s run further
		// down.
		Put(new Vector3(0f, 3f, 60f));
		Engine.Run(0.2f);
		GodPowerItem item = Active<GodPowerItem>().First();
		Put(item.transform.position);
		Engine.Step();
		Assert.True(P.GodPower);
		Assert.False(item.gameObject.activeSelf);
		// The nearest enemy the level laid ahead, hovering.
		enemy = GameObject.FindGameObjectsWithTag("Enemy").Select(go => go.GetComponent<EnemyCtrl>()).Where(e => !e.isDead && e.transform.position.z > P.transform.position.z).OrderBy(e => e.transform.position.z).First();
		float enemyZ = enemy.transform.position.z, playerZ = P.transform.position.z;
		Engine.Run(0.2f);
		// In 0.2 s the enemy moves 1.8 to 2.2, about 10 a second, while the player gains more than
		// 5.
		Assert.InRange(enemy.transform.position.z - enemyZ, 1.8f, 2.2f);
		Assert.True(P.transform.position.z - playerZ > 5f);
		// Starting 2 behind the slowed enemy, the player reaches it within 0.3 s and sends it
		// flying off dead, with no harm to itself.
		Put(enemy.transform.position + new Vector3(0f, 0f, -2f));
		Engine.Run(0.3f);
		Assert.True(enemy.isDead);
		Assert.Contains("t_flp", enemy.anim.triggers);
		Assert.False(P.isDead);
		// Back before the item, so that no other item ahead starts god power again before it ends.
		Put(new Vector3(0f, 3f, 60f));
		// One second after the pickup the short god power has ended.
		Engine.Run(1f);
		Assert.False(P.GodPower);

		// Hits on the player's head: one hp and one balloon each, and the last kills.
		Put(new Vector3(0f, 3f, P.transform.position.z));
		// Back at height 3 at the player's current z, a fresh enemy is spawned 10 ahead for the
		// head hits.
		enemy = SpawnEnemy(10f);
		List<int> balloons = new List<int>();
		// Capped at 4 passes; each pass puts the player 1.9 below the enemy and counts the red
		// balloon objects still active.
		while (!P.isDead && balloons.Count < 4)
		{
			Put(enemy.transform.position + new Vector3(0f, -1.9f, 0f));
			Engine.Step();
			balloons.Add(new[] { P.ball1_red, P.ball2a_red, P.ball2b_red, P.ball3_red }.Count(b => b.activeSelf));
			if (!P.isDead)
			{
				// After n survived hits hp is 3 - n, so 2 after the first and 1 after the second.
				Assert.Equal(3 - balloons.Count, P.hp);
				// The player steps back 4 and up to 3 for 0.1 s so the next placement counts as a
				// new hit.
				Put(new Vector3(0f, 3f, enemy.transform.position.z - 4f));
				Engine.Run(0.1f);
			}
		}
		// Balloons go 2, 1, 0, and the third hit kills.
		Assert.Equal(new[] { 2, 1, 0 }, balloons);
		Assert.Empty(GameErrors());
	}

	[Fact]
	public void TheSeaTheThunderTheGustAndTheBigFishEachKillAndTheReliveScreenFollowsTheSea()
	{
		StartUp s = Play();
		Fly(1f, 2f);
		// A sea death marks the player dead within 2.3 s; the relive screen appears only in the
		// 0.2 s after that.
		Drown();
		Engine.Run(2.3f);
		Assert.True(P.isDead);
		Assert.False(s.reliveUI.activeSelf);
		Engine.Run(0.2f);
		Assert.True(s.reliveUI.activeSelf);

		Cmd("click reliveUI.ReStart", "wait 1.5");
		FlashHit thunder = Active<FlashHit>().First();
		// On touching thunder the player dies at once, its view is hidden and gravity is off until
		// DieAnimationTime has passed.
		Put(thunder.transform.position);
		Engine.Step();
		Assert.True(P.isDead);
		Assert.False(P.ViewObject.activeSelf);
		Assert.False(P.GetComponent<Rigidbody>().useGravity);
		Engine.Run(thunder.DieAnimationTime + 0.1f);
		Assert.True(P.GetComponent<Rigidbody>().useGravity);

		// ReStart is called directly, without the UI, to get a fresh player for the next hazard.
		s.ReStart();
		Engine.Run(1.5f);
		DropHit gust = Active<DropHit>().First();
		// A gust kills and plays the t_flp trigger.
		Put(gust.transform.position);
		Engine.Step();
		Assert.True(P.isDead);
		Assert.Contains("t_flp", P.anim.triggers);

		s.ReStart();
		Engine.Run(1.5f);
		Cmd("click StartButton.Begin");
		// Low at the start of a run, the player is killed within 0.5 s and ends up parented under
		// a BigFish.
		Put(new Vector3(0f, -6f, 10f));
		Engine.Run(0.5f);
		Assert.True(P.isDead);
		Assert.NotNull(P.transform.parent.GetComponent<BigFish>());
		Assert.Empty(GameErrors());
	}

	[Fact]
	public void ACoinOrAnAdReliveGivesANewPlayerGodPowerAndControlAfterThreeTwoOne()
	{
		StartUp s = Play();
		Fly(3f, 2f);
		Drown();
		Engine.Run(2.5f);
		int score = DataPool.Instance.Score, gold = DataPool.Instance.Gold;
		// The relive countdown reads 9 at 2.5 s after drowning and 8 about a second later.
		Assert.Equal("9", TextOf(s.reliveUI, "time"));
		Engine.Run(1.1f);
		Assert.Equal("8", TextOf(s.reliveUI, "time"));
		// The coin price is the score divided by 3 with integer division, so a score of 25 costs
		// 8.
		Assert.Equal((score / 3).ToString(), TextOf(s.reliveUI, "Btn_Coin_txt"));

		PlayerCtrl dead = P;
		Cmd("click reliveUI.CoinRelive");
		// A coin relive takes exactly that price and replaces the PlayerCtrl with a live one in
		// god power.
		Assert.Equal(gold - score / 3, DataPool.Instance.Gold);
		Assert.NotSame(dead, P);
		Assert.True(P.GodPower && P.reliveGodPower && !P.isDead);
		Assert.False(s.reliveUI.activeSelf);
		// Game time stays stopped at 0 while the 3, 2, 1 count runs; the count still advances
		// under Engine.Run.
		Assert.Equal(0f, Time.timeScale);
		Text count = s.returngameUI.GetComponent<ReturnGameUI>().time;
		Assert.Equal("3", count.text);
		Engine.Run(1.1f);
		Assert.Equal("2", count.text);
		Engine.Run(1f);
		Assert.Equal("1", count.text);
		Engine.Run(1f);
		// About three seconds later the count screen closes, time scale is back at 1 and control
		// returns.
		Assert.False(s.returngameUI.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(HasControl);

		// The next run relives for an ad.
		Cmd("click pauseBtn.pause", "click PauseUI.Exit", "wait 1.5", "click StartButton.Begin");
		Fly(1f, 2f);
		Drown();
		Engine.Run(2.5f);
		dead = P;
		gold = DataPool.Instance.Gold;
		// An ad relive replaces the player the same way but leaves gold untouched.
		Cmd("click reliveUI.AdRelive", "wait 0.1");
		Assert.NotSame(dead, P);
		Assert.True(P.GodPower && P.reliveGodPower);
		Assert.Equal(gold, DataPool.Instance.Gold);
		Assert.True(s.returngameUI.activeSelf);
		Engine.Run(3.1f);
		Assert.True(HasControl);
		Assert.Empty(GameErrors());
	}

	[Fact]
	public void ResultsComeAtTheCountdownsEndShowScoreAgainstBestTheOptionAndTrialAndRestartSavesTheBest()
	{
		string dir = TempDir();
		// A private directory lets the saved best be checked again after a later reboot.
		StartUp s = Boot(3.6f, dir);
		Cmd("click StartButton.Begin");
		Fly(2f, 2f);
		Drown();
		// The 2.5 s death delay plus a 10.1 s wait lets the relive offer run out untouched, which
		// leads to the results.
		Engine.Run(2.5f + 10.1f);
		Assert.False(s.reliveUI.activeSelf);
		ClearingUI results = s.clearingUI;
		Assert.True(results.gameObject.activeSelf);
		int score = DataPool.Instance.Score;
		// The first run's score is the best, so the top panel shows it.
		Assert.True(results.isTop.gameObject.activeSelf);
		Assert.Equal(score.ToString(), results.is_toptxt.text);
		Engine.Run(0.8f);
		// On the first death the option is free gold and the capsule is hidden; the trial shows
		// the actor prefab for TryId.
		Assert.Same(results.func_freegold.gameObject, results.function);
		Assert.True(results.func_freegold.gameObject.activeSelf);
		Assert.False(results.func_thomas.gameObject.activeSelf);
		Assert.Equal("actor" + results.TryId + "(Clone)", results.tryview.ActorCotainer.GetChild(0).name);
		Engine.Run(0.8f);

		PlayerCtrl old = P;
		Cmd("click ExitGameBtn.ReStart");
		Assert.True(s.curtain.activeSelf);
		// Restart stores the best before the curtain's 1.5 s has run.
		Assert.Equal(score, DataPool.Instance.Top);
		Engine.Run(1.5f);
		// After the curtain there is a new player, the prepare screen and a score of 0.
		Assert.NotSame(old, P);
		Assert.True(s.prepareUI.gameObject.activeSelf);
		Assert.False(results.gameObject.activeSelf);
		Assert.Equal(0, DataPool.Instance.Score);

		// A lower score on the next run shows the best, and the second death's option is the capsule.
		Cmd("click StartButton.Begin");
		// A run drowned at once scores less, so the not-top panel ends with the stored best.
		Drown();
		Engine.Run(2.5f);
		Cmd("click reliveUI.closeReliveUI", "wait 0.8");
		Assert.True(results.notTop.gameObject.activeSelf);
		Assert.EndsWith(" " + score, results.not_toptxt.text);
		// On the second death the option is the capsule.
		Assert.Same(results.func_thomas.gameObject, results.function);

		// Shutting down and booting into the same directory shows that the best was written to
		// PlayerPrefs.
		Engine.Shutdown();
		Boot(0.1f, dir);
		Assert.Equal(score, DataPool.Instance.Top);
		Assert.Empty(GameErrors());
	}

	[Fact]
	public void PauseStopsGameTimeFromTheButtonTheBackKeyOrLostFocusContinueCountsInRealTimeAndExitGoesToTheTitle()
	{
		StartUp s = Play();
		Fly(1f, 2f);
		Cmd("click pauseBtn.pause");
		Assert.True(s.pauseUI.activeSelf);
		Assert.False(HasControl);
		// While paused, one second of Engine.Run leaves Time.time unchanged.
		float time = Time.time;
		Engine.Run(1f);
		Assert.Equal(time, Time.time);

		Cmd("click PauseUI.Continue");
		Assert.True(s.returngameUI.activeSelf);
		// Continue starts the count: time scale is still 0 at 2.9 s and 1 by 3.1 s.
		Engine.Run(2.9f);
		Assert.Equal(0f, Time.timeScale);
		Engine.Run(0.2f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(HasControl);

		// Escape during play pauses; a second Escape continues, and the 3.1 s wait covers the
		// count.
		Cmd("key Escape");
		Assert.True(s.pauseUI.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Cmd("key Escape", "wait 3.1");
		Assert.True(HasControl);
		// Losing focus pauses the same way.
		Cmd("focus off");
		Assert.True(s.pauseUI.activeSelf);
		Assert.Equal(0f, Time.timeScale);

		PlayerCtrl old = P;
		Cmd("focus on", "click PauseUI.Exit");
		// Exit puts time scale back to 1 at once, and after 1.5 s there is a new player, score 0
		// and the prepare screen.
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(1.5f);
		Assert.NotSame(old, P);
		Assert.Equal(0, DataPool.Instance.Score);
		Assert.True(s.prepareUI.gameObject.activeSelf);
		Assert.False(s.gamingUI.activeSelf || s.pauseUI.activeSelf);
		Assert.Empty(GameErrors());
	}

	// ---- the rules they rest on ----

	[Fact]
	public void AReliveCostsAThirdOfTheScoreOnceAndOnlyGodModeOffersOneAfterTheFirst()
	{
		StartUp s = Play();
		reliveUI relive = s.reliveUI.GetComponent<reliveUI>();
		// Score 10 gives a price of 10 / 3 = 3, one more than the 2 gold held.
		DataPool.Instance.Score = 10;
		DataPool.Instance.setGold(2);
		Drown();
		Engine.Run(2.5f);
		Assert.Equal("3", TextOf(s.reliveUI, "Btn_Coin_txt"));

		// Short of gold: the shop opens instead, and closing it brings the offer back.
		Cmd("click reliveUI.CoinRelive");
		// Short of gold, the shop opens instead, and no gold is taken.
		Assert.True(s.buyGoldUI.activeSelf);
		Assert.False(s.reliveUI.activeSelf || s.gamingUI.activeSelf);
		Assert.Equal(2, DataPool.Instance.Gold);
		Cmd("click buygold_Close.Close");
		Assert.True(s.reliveUI.activeSelf && s.gamingUI.activeSelf);

		// With exactly 3 gold the relive leaves 0.
		DataPool.Instance.setGold(3);
		Cmd("click reliveUI.CoinRelive", "wait 3.1");
		Assert.Equal(0, DataPool.Instance.Gold);
		Assert.False(P.isDead);

		// God mode offers a relive after every death, and still charges once.
		s.IsGodMode = true;
		// A second death after a relive still gets an offer here, priced at the current score over
		// 3.
		Drown();
		Engine.Run(2.5f);
		Assert.True(s.reliveUI.activeSelf);
		DataPool.Instance.setGold(100);
		Cmd("click reliveUI.CoinRelive", "wait 3.1");
		Assert.Equal(100 - DataPool.Instance.Score / 3, DataPool.Instance.Gold);
		Assert.False(P.isDead);

		// Without it, a death after a relive goes straight to the results.
		s.IsGodMode = false;
		// This death follows a relive, and without god mode it skips the offer.
		Drown();
		Engine.Run(2.5f);
		Assert.False(s.reliveUI.activeSelf);
		Assert.True(s.clearingUI.gameObject.activeSelf);
		Assert.Empty(GameErrors());
	}

	[Fact]
	public void TheResultsOptionIsFreeGoldFirstTheCapsuleSecondThenADrawThatOffersTheCapsuleOnlyToAHundredGold()
	{
		StartUp s = Boot(5.5f);
		ClearingUI results = s.clearingUI;
		// Sets DieCount and gold, then draws 60 times and keeps the distinct options, so the
		// options of a random draw all show up with high likelihood.
		Func<int, int, HashSet<GameObject>> draws = (dieCount, gold) =>
		{
			DataPool.Instance.DieCount = dieCount;
			DataPool.Instance.setGold(gold);
			HashSet<GameObject> picked = new HashSet<GameObject>();
			for (int i = 0; i < 60; i++)
			{
				results.ResetFunction();
				picked.Add(results.function);
			}
			return picked;
		};
		// Die count 0 gives only free gold; 1 gives only the capsule.
		Assert.Equal(new[] { results.func_freegold.gameObject }, draws(0, 0));
		Assert.Equal(new[] { results.func_thomas.gameObject }, draws(1, 0));

		GameObject[] poor = { results.func_freegold.gameObject, results.func_ad.gameObject, results.func_try.gameObject, results.func_thomasgold.gameObject };
		// Sorted by name because a HashSet has no fixed order; with 99 gold the draw covers
		// exactly these four options.
		Assert.Equal(poor.OrderBy(g => g.name), draws(2, 99).OrderBy(g => g.name));
		// At 100 gold the plain capsule can be drawn and the gold capsule cannot.
		HashSet<GameObject> rich = draws(5, 100);
		Assert.Contains(results.func_thomas.gameObject, rich);
		Assert.DoesNotContain(results.func_thomasgold.gameObject, rich);

		// The free gift waits for its interval; the trial needs a character not owned.
		DataPool.Instance.LastAwardTime(DateTime.Now);
		// Marking ids 2 to 24 as owned leaves no character for a trial.
		for (int id = 2; id <= 24; id++) PlayerPrefs.SetInt("hasactor" + id, 1);
		// With the award time just set, the timed gift replaces free gold, the trial drops out and
		// TryId stays 0.
		HashSet<GameObject> later = draws(2, 0);
		Assert.Contains(results.func_freetime.gameObject, later);
		Assert.DoesNotContain(results.func_freegold.gameObject, later);
		Assert.DoesNotContain(results.func_try.gameObject, later);
		Assert.Equal(0, results.TryId);
	}

	[Fact]
	public void TheEnemyTagListRepeatsPerNumberTrueThenIntervalFalseCutAtOneLessThanTheCount()
	{
		Level_Thunder thunder = new Level_Thunder();
		// Renders the list as T and F, or null when no list comes back.
		Func<int, int, int, string> tags = (max, per, interval) =>
			thunder.CreateEnemyTagList(max, per, interval) is List<bool> list ? string.Concat(list.Select(b => b ? "T" : "F")) : null;
		// max 6, per 2, interval 1 repeats TTF cut to 6 - 1 = 5 entries, TTFTT; per 1, interval 2
		// repeats TFF to 6 entries; per 0 gives null; max 1 gives an empty list.
		Assert.Equal("TTFTT", tags(6, 2, 1));
		Assert.Equal("TFFTFF", tags(7, 1, 2));
		Assert.Equal("TTTT", tags(5, 2, 0));
		Assert.Equal("TT", tags(3, 5, 1));
		Assert.Equal("", tags(1, 2, 1));
		Assert.Null(tags(6, 0, 1));
	}

	[Fact]
	public void EachLevelRowNamesTheNextSetsTheSpeedAndAnEnemyRowPassesStraightOn()
	{
		Boot(3.6f);
		LevelMgr level = LevelMgr.Instance;
		PlayMakerFSM fsm = level.GetComponent<PlayMakerFSM>();
		TDTable table = TDRoot.Instance.getTable("level" + DataPool.Instance.LevelTypeId);
		// Play starts on row 1.
		Assert.Equal(1, level.LevelData.ID);
		for (int step = 0; step < 4; step++)
		{
			TDStruct.level row = level.LevelData;
			Assert.Equal(row.NextLevel, level.NextLevelData.ID);
			Assert.Equal(row.NextLevel, DataPool.Instance.levelId);
			Assert.Equal(row.Speed, P.moveCtrl.levelFix);
			// The current row is never a Type 2 row.
			Assert.NotEqual(2, row.Type);

			// The event moves the graph to the row the current row names.
			fsm.SendEvent("ToTunder");
			Engine.Step();
			TDStruct.level next = table.GetStruct<TDStruct.level>(row.NextLevel);
			// A Type 2 row is passed straight on: if row 2 is Type 2 and names 3, the level lands
			// on row 3.
			int expected = next.Type == 2 ? next.NextLevel : next.ID;
			Assert.Equal(expected, level.LevelData.ID);
			Assert.Equal("Thunder", fsm.ActiveStateName);
		}
	}

	[Fact]
	public void AirRefillsLowOnTheStartGroundUpToAHundredAndDrainsInFlightDownToNothing()
	{
		Boot(3.6f);
		AirPower air = P.airPower;
		// On the start ground air rises about 20 a second, 50 to about 70, and two more seconds
		// cap it at exactly 100.
		air.power = 50f;
		Engine.Run(1f);
		Assert.InRange(air.power, 69f, 71f);
		Engine.Run(2f);
		Assert.Equal(100f, air.power);

		Cmd("click StartButton.Begin", "touch both");
		Put(new Vector3(0f, 3f, 10f));
		// In flight 0.5 drains to exactly 0 within a second and does not go below it.
		air.power = 0.5f;
		Engine.Run(1f);
		Assert.Equal(0f, air.power);
	}

	[Fact]
	public void TheBackKeyClosesTheTopmostInOrderPauseReliveResultsLanguageSettingsThenPausesPlayOrAsksToExit()
	{
		StartUp s = Boot(2f);
		Cmd("key Escape");
		// Escape in the first 2 s after boot does nothing; 1.6 s later it opens the exit dialog.
		Assert.False(s.ExitUI.activeSelf);
		Engine.Run(1.6f);
		Cmd("key Escape");
		Assert.True(s.ExitUI.activeSelf);
		Cmd("click Exit.Close");

		// With both open, language closes first and then settings.
		s.SettingUI.SetActive(true);
		s.languageUI.SetActive(true);
		Cmd("key Escape");
		Assert.False(s.languageUI.activeSelf);
		Assert.True(s.SettingUI.activeSelf);
		Cmd("key Escape");
		Assert.False(s.SettingUI.activeSelf);

		Cmd("click StartButton.Begin", "key Escape");
		Assert.True(s.pauseUI.activeSelf);
		// With relive over pause, Escape closes pause and starts the return count while relive
		// stays open.
		s.reliveUI.SetActive(true);
		Cmd("key Escape");
		Assert.False(s.pauseUI.activeSelf);
		Assert.True(s.returngameUI.activeSelf && s.reliveUI.activeSelf);
		// The next Escape closes relive and shows the results; the one after brings the curtain,
		// and 4 s later the prepare screen.
		Cmd("key Escape");
		Assert.False(s.reliveUI.activeSelf);
		Assert.True(s.clearingUI.gameObject.activeSelf);
		Cmd("key Escape");
		Assert.True(s.curtain.activeSelf);
		Engine.Run(4f);
		Assert.True(s.prepareUI.gameObject.activeSelf);
		Assert.False(s.clearingUI.gameObject.activeSelf);
	}
}
