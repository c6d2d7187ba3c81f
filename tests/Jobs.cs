// One short test for each job of ../shared/JOBS.md, through the levels that example/ builds and the clicks it
// passes on; then the rules that the jobs rest on. The engine stand-in is one static state: runs go one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through Game.Start and Game.Do as a player at the console would, then reads the
/// scene back through Player.objects, tags and component fields. Every test calls Game.Start before
/// it acts, most with level 1, where both homes take commands; the computer test uses level 2,
/// where Home2 carries AIMain. Fields such as money, opitInt and the hp values are set directly to
/// reach a state quickly. Time moves only through "wait" commands, so each check on movement,
/// charging or income follows a wait of known length.
/// </summary>
public class Jobs
{
	/// <summary>
	/// Each home is the object tagged "Home" plus its number, so Home(1) and Home(2) are the two
	/// sides of a level.
	/// </summary>
	static PlayerSkripts Home(int n) { return GameObject.FindGameObjectWithTag("Home" + n).GetComponent<PlayerSkripts>(); }

	static void Do(params string[] commands)
	{
		// Game.Do returns null when a command is carried out and a message when it is refused, so
		// any refused command here fails the test at once; tests that expect a refusal call
		// Game.Do themselves and compare the message.
		foreach (string c in commands) Assert.Null(Game.Do(c));
	}

	static UnitController[] Cats(string team)
	{
		// Cats are told apart only by their tag, "Team1" or "Team2", and come back in the order of
		// Player.objects, which the tests treat as the order of purchase.
		return Player.objects.Select(o => o.GetComponent<UnitController>()).Where(u => u != null && u.tag == team).ToArray();
	}

	[Fact]
	public void MenuLoadsLevelsBehindTheLoadingPanelAndQuits()
	{
		Game.Start();
		Do("TwoPlayers");
		// The menu click does not switch level at once: the loading panel is shown first while the
		// level is still 0.
		Assert.True(Player.objects.First(o => o.name == "LoadPanel").activeSelf);
		Assert.Equal(0, Player.level);
		// One short step lets the pending load finish.
		Do("wait 0.02");
		Assert.Equal(1, Player.level);
		Game.Start();
		Do("Battle", "wait 0.02");
		Assert.Equal(2, Player.level);
		Assert.NotNull(Home(2).GetComponent<AIMain>());
		Game.Start();
		Do("Exit");
		Assert.True(Player.quit);
	}

	[Fact]
	public void MenuShowsTheSystemLanguage()
	{
		// Only LANG is changed, and a locale with no known language falls back to english; exactly
		// one "language/" object may be active.
		foreach ((string lang, string shown) in new[] { ("ru_RU.UTF-8", "russian"), ("zh_CN.UTF-8", "chinese"), ("C.UTF-8", "english") })
		{
			Environment.SetEnvironmentVariable("LANG", lang);
			Game.Start();
			Assert.Equal(new[] { "language/" + shown }, Player.objects.Where(o => o.tag.StartsWith("language/") && o.activeInHierarchy).Select(o => o.tag));
		}
	}

	[Fact]
	public void BattleTextsCarryTheLanguageAndFollowTheNumbers()
	{
		Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
		// LANG is read when the level starts: it is Russian here and switched back before the
		// first step, yet the texts stay Russian.
		Game.Start(1);
		Environment.SetEnvironmentVariable("LANG", "C.UTF-8");
		Do("wait 1");
		foreach (PlayerSkripts home in new[] { Home(1), Home(2) })
		{
			Assert.StartsWith("Золото: ", home.moneyGobgText.text);
			// "Золото: " is eight characters, so the number starts at index 8. Gold can grow after
			// the text was last written, so the shown value may trail money by one.
			Assert.InRange(int.Parse(home.moneyGobgText.text.Substring(8)), home.money - 1, home.money);
			Assert.Equal("Опыт: 0", home.opitTextUI.text);
			Assert.Equal("Сила", home.powerGunText.text);
		}
		// Experience is set directly; the text only follows on the next step.
		Home(1).opitInt = 7;
		Do("wait 0.02");
		Assert.Equal("Опыт: 7", Home(1).opitTextUI.text);
	}

	[Fact]
	public void GoldGrowsAndTheMineAddsItsOwnUntilDestroyedAndRebuilt()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		int before = home.money;
		Do("wait 10");
		// Ten seconds with a standing mine should bring about 30 gold, about 3 a second.
		Assert.InRange(home.money - before, 29, 31);
		MineSkript mine = home.mine.GetComponent<MineSkript>();
		mine.mineHp = 0;
		before = home.money;
		Do("wait 10");
		// Without the mine the same ten seconds bring about 20, so the mine's share is about 1 a
		// second.
		Assert.InRange(home.money - before, 19, 21);
		Assert.False(home.mineActiv);
		Assert.False(mine.GetComponent<SpriteRenderer>().enabled);
		before = home.money;
		// Rebuilding needs the Build panel open; the mine costs 50 gold and comes back with 200
		// hp, while its sprite returns only on the next step.
		Do("Home1 Build", "Home1 InstMine");
		Assert.Equal(before - 50, home.money);
		Assert.Equal(200, mine.mineHp);
		Do("wait 0.02");
		Assert.True(mine.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void CatsAppearAtTheNextStartPointWithTheirUpgradedDamage()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		home.opitInt = 10;
		// With 10 experience UpCat1 is bought before the cats. The gold left is exactly 0, so it
		// covers these two cats and nothing more.
		Do("Home1 UpCat", "Home1 UpCat1", "Home1 Exit", "Home1 TypeCat", "Home1 Cat1", "Home1 Cat3");
		Assert.Equal(0, home.money);
		Assert.Equal(2, home.numberUnits);
		UnitController[] cats = Cats("Team1");
		Assert.Equal(new[] { "Cat1", "Cat3" }, cats.Select(c => c.tipeCat));
		// Each new cat stands at the next start point, one unit further back: -15.2, then -16.2.
		Assert.Equal(-15.2f, cats[0].transform.position.x, 3);
		Assert.Equal(-16.2f, cats[1].transform.position.x, 3);
		// Both the upgraded Cat1 and the Cat3 are checked for the damage they carry when they
		// appear.
		Assert.Equal(13, cats[0].unitDamage);
		Assert.Equal(15, cats[1].unitDamage);
	}

	[Fact]
	public void ExperienceBuysUpgradesOfThatKind()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		home.opitInt = 40;
		Do("Home1 UpCat", "Home1 UpCat3", "Home1 UpCat2");
		// Each bought upgrade raises its own slot of upCat from 1 to 1.3: UpCat3 sets index 2 and
		// UpCat2 sets index 1. Here 40 experience falls to 5.
		Assert.Equal(new[] { 1f, 1.3f, 1.3f, 1f, 1f }, home.upCat);
		Assert.Equal(5, home.opitInt);
		Assert.Equal("LevelUp", home.source.clip.name);
	}

	[Fact]
	public void PanelsOpenInPlaceOfTheMainButtonsAndExitGoesBack()
	{
		Game.Start(1);
		// A button inside a closed panel is refused with a message and buys nothing.
		Assert.Equal("'Home1 Cat1' is not shown", Game.Do("Home1 Cat1"));
		Assert.Equal(0, Home(1).numberUnits);
		foreach ((string open, string panel) in new[] { ("TypeCat", "Home1TypeCat"), ("UpCat", "Home1UpCat"), ("Build", "Home1Build") })
		{
			Do("Home1 " + open);
			Assert.True(Player.objects.First(o => o.name == panel).activeSelf);
			Assert.False(Player.objects.First(o => o.name == "Home1Buttons").activeSelf);
			// While a panel is open the main buttons are hidden, so their commands are refused as
			// well.
			Assert.Equal("'Home1 AttackButton' is not shown", Game.Do("Home1 AttackButton"));
			Do("Home1 Exit");
			Assert.False(Player.objects.First(o => o.name == panel).activeSelf);
			Assert.True(Player.objects.First(o => o.name == "Home1Buttons").activeSelf);
		}
		// Level 1 has only two homes; a Home3 button is reported as missing from the level.
		Assert.Equal("no button 'Home3 Cat1' in level 1", Game.Do("Home3 Cat1"));
	}

	[Fact]
	public void GatesOpenShutFallAndAreRebuilt()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		VorotaSkript gates = home.Vorota.GetComponent<VorotaSkript>();
		// The gate needs a short wait to swing: open means the openDoor object is shown and the
		// collider is off, so cats can pass.
		Do("Home1 VorotaButton", "wait 0.1");
		Assert.True(gates.openDoor.activeSelf);
		Assert.False(gates.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal("Gates", home.source.clip.name);
		Assert.True(home.source.isPlaying);
		Do("Home1 VorotaButton", "wait 0.1");
		Assert.False(gates.openDoor.activeSelf);
		Assert.True(gates.GetComponent<BoxCollider2D>().enabled);
		// At zero hp the gate falls after one step, losing both its collider and its sprite;
		// rebuilding costs 40 gold and gives 500 hp.
		gates.vorotaHp = 0;
		Do("wait 0.1");
		Assert.False(gates.GetComponent<BoxCollider2D>().enabled);
		Assert.False(gates.GetComponent<SpriteRenderer>().enabled);
		int before = home.money;
		Do("Home1 Build", "Home1 InstGates", "wait 0.02");
		Assert.Equal(500, gates.vorotaHp);
		Assert.Equal(before - 40, home.money);
		Assert.True(gates.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void CatsKeepBackInDefenceThenMarchFightAndPay()
	{
		Game.Start(1);
		Do("Home1 TypeCat", "Home1 Cat3", "Home1 Exit", "Home2 TypeCat", "Home2 Cat1", "Home2 Exit", "wait 3");
		UnitController ours = Cats("Team1")[0], theirs = Cats("Team2")[0];
		// Before the attack order the cat holds its start point, -15.2, checked to whole units
		// only.
		Assert.Equal(-15.2f, ours.transform.position.x, 0);
		Do("Home1 AttackButton", "Home1 VorotaButton", "Home2 AttackButton", "Home2 VorotaButton");
		// The fight is bounded at 60 simulated seconds, so a stalled fight fails the asserts
		// instead of hanging.
		for (int i = 0; i < 60 && theirs.unitHp > 0; i++) Do("wait 1");
		Assert.True(theirs.unitHp <= 0);
		Assert.True(ours.unitHp > 0);
		// Killing the enemy cat is expected to pay 10 experience.
		Assert.Equal(10, Home(1).opitInt);
		Do("wait 3");
		// A destroyed object compares equal to null, which shows the dead cat has been removed.
		Assert.True(theirs == null);
		Assert.True(ours.transform.position.x > 0);
		float reached = ours.transform.position.x;
		// Setting act to "def" directly turns the cat back toward its own side.
		Home(1).act = "def";
		Do("wait 1");
		Assert.True(ours.transform.position.x < reached);
	}

	[Fact]
	public void SpearCatStopsAndThrowsASpearThatHurtsAnEnemyCat()
	{
		Game.Start(1);
		Do("Home1 TypeCat", "Home1 Cat2", "Home1 Exit", "Home2 TypeCat", "Home2 Cat3", "Home2 Exit");
		Do("Home1 AttackButton", "Home1 VorotaButton", "Home2 AttackButton", "Home2 VorotaButton");
		UnitController thrower = Cats("Team1")[0], target = Cats("Team2")[0];
		bool thrown = false;
		// The loop stops at the first hit, since 150 is the target's full hp; each step also
		// records whether a spear exists at that moment.
		for (int i = 0; i < 300 && target.unitHp == 150; i++)
		{
			Do("wait 0.1");
			thrown |= Player.objects.Any(o => o.GetComponent<Spear2Skript>() != null);
		}
		Assert.True(thrown);
		// One spear takes 40 hp, 150 to 110, and the thrower must still be more than 1.2 units
		// away, so it threw from a distance.
		Assert.Equal(110, target.unitHp);
		Assert.True(target.transform.position.x - thrower.transform.position.x > 1.2f);
		Do("wait 1");
		Assert.DoesNotContain(Player.objects, o => o.GetComponent<Spear2Skript>() != null);
	}

	[Fact]
	public void ArcherIsBoughtOnceShootsArrowsAtAnEnemyCatAndCanBeBoughtAgain()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		home.money = 100;
		// The second ArcherKat is refused because the archer already stands, so 100 gold falls
		// only to 50.
		Do("Home1 TypeCat", "Home1 ArcherKat", "Home1 ArcherKat", "Home2 TypeCat", "Home2 Cat3", "Home2 Exit", "Home2 AttackButton", "Home2 VorotaButton");
		Assert.Equal(50, home.money);
		UnitController target = Cats("Team2")[0];
		bool shot = false;
		for (int i = 0; i < 60 && target.unitHp == 150; i++)
		{
			Do("wait 1");
			shot |= Player.objects.Any(o => o.GetComponent<ArrowSkript>() != null);
		}
		Assert.True(shot);
		// One arrow takes 25 hp, 150 to 125.
		Assert.Equal(125, target.unitHp);
		// Moving the target to x 0 puts it out of the archer's reach: its hp must not change and
		// no arrow may remain.
		target.transform.position = new Vector3(0, target.transform.position.y, 0);
		Do("wait 3");
		Assert.Equal(125, target.unitHp);
		Assert.DoesNotContain(Player.objects, o => o.GetComponent<ArrowSkript>() != null);
		ArcherSkript archer = home.Archer.GetComponent<ArcherSkript>();
		// A fallen archer clears archerActiv after one step, and buying again costs 50 and
		// restores 100 hp.
		archer.archerHp = 0;
		Do("wait 0.02");
		Assert.False(archer.GetComponent<SpriteRenderer>().enabled);
		Assert.False(home.archerActiv);
		int before = home.money;
		Do("Home1 ArcherKat");
		Assert.Equal(before - 50, home.money);
		Assert.Equal(100, archer.archerHp);
	}

	[Fact]
	public void KingCatIsOneAtATimeHitsEnemyCatsAndPaysWhenKilled()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		home.money = 120;
		// The second KingKat is refused while the king lives, so 120 gold falls to 60.
		Do("Home1 TypeCat", "Home1 KingKat", "Home1 KingKat", "Home2 TypeCat", "Home2 Cat1", "Home2 Exit", "Home2 AttackButton", "Home2 VorotaButton");
		Assert.Equal(60, home.money);
		KingSkript king = Player.objects.Single(o => o.GetComponent<KingSkript>() != null).GetComponent<KingSkript>();
		Assert.Equal(-9.5f, king.transform.position.x);
		UnitController target = Cats("Team2")[0];
		for (int i = 0; i < 60 && target.unitHp > 0; i++) Do("wait 1");
		Assert.True(target.unitHp <= 0);
		Assert.True(king.kingHp > 0);
		int before = Home(2).money;
		king.kingHp = 0;
		Do("wait 0.02");
		Assert.True(king == null);
		// The king's death pays the other side about 20; the extra 1 allows for income during the
		// step.
		Assert.InRange(Home(2).money - before, 20, 21);
		before = home.money;
		Do("Home1 KingKat");
		Assert.Equal(before - 60, home.money);
		Assert.True(home.CatKingActiv);
	}

	[Fact]
	public void CatapultChargesSwingsFiresAndIsRebuilt()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1), enemy = Home(2);
		// Whizbang is hidden until the catapult has charged, which ten seconds are enough for.
		Assert.Equal("'Home1 Whizbang' is not shown", Game.Do("Home1 Whizbang"));
		Do("wait 10");
		Assert.True(home.GunPanel.activeSelf);
		float[] power = new float[40];
		for (int i = 0; i < power.Length; i++)
		{
			Do("wait 0.1");
			power[i] = home.SliderGunForce.value;
		}
		// Over four seconds the force swings back and forth, so both ends are seen: a low end
		// between 4 and 5 and a high end between 10 and 11.
		Assert.InRange(power.Min(), 4, 5);
		Assert.InRange(power.Max(), 10, 11);
		while (home.currentForce < 10.95f) Do("wait 0.02");
		int money = home.money, opit = home.opitInt;
		Do("Home1 Whizbang", "wait 3");
		// After a shot the home's currentSlider stands at 30.
		Assert.Equal(30, home.currentSlider, 0);
		Assert.True(enemy.katapultSkript.katapultHp <= 0);
		Assert.False(enemy.katapultSkript.GetComponent<SpriteRenderer>().enabled);
		// The enemy catapult is knocked down by this shot, and its charge slider drops to 0.
		Assert.Equal(0, enemy.gunSlider.value);
		// The hit pays 20 experience and between 38 and 40 gold over these three seconds.
		Assert.Equal(opit + 20, home.opitInt);
		Assert.InRange(home.money - money, 38, 40);
		Do("Home2 Build", "Home2 InstKatapult", "wait 1");
		// A rebuilt catapult has 100 hp and starts charging again.
		Assert.Equal(100, enemy.katapultSkript.katapultHp);
		Assert.True(enemy.gunSlider.value > 0);
	}

	[Fact]
	public void CatsStopInTheQueueAndFreeTheirPlaceWhenTheyLeaveTheCastle()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		Do("Home1 TypeCat", "Home1 Cat1", "Home1 Exit", "wait 1");
		UnitController cat = Cats("Team1")[0];
		// A cat waiting in the castle does not move and still counts in numberUnits.
		Assert.False(cat.motion);
		Assert.Equal(1, home.numberUnits);
		Do("Home1 AttackButton", "Home1 VorotaButton", "wait 4");
		Assert.True(cat.motion);
		Assert.Equal(0, home.numberUnits);
		// Once it leaves the castle, past x -13, its place is freed and the count drops to 0.
		Assert.True(cat.transform.position.x > -13);
	}

	[Fact]
	public void ComputerBuysOpensAndShutsItsGatesUpgradesAndFires()
	{
		Game.Start(2);
		PlayerSkripts ai = Home(2);
		// In level 2 the computer starts with its archer bought.
		Assert.Equal(100, ai.Archer.GetComponent<ArcherSkript>().archerHp);
		// The computer's mine is knocked down before the run, so rebuilding it can be checked at
		// the end.
		ai.mine.GetComponent<MineSkript>().mineHp = 0;
		Do("Home1 TypeCat", "Home1 Cat1", "Home1 Cat2", "Home1 Exit", "Home1 AttackButton", "Home1 VorotaButton");
		bool opened = false, shut = false, fired = false;
		int cats = 0;
		for (int i = 0; i < 600; i++)
		{
			// After 60 simulated seconds the computer's catapult is knocked down too;
			// katapultActiv at the end shows it was rebuilt.
			if (i == 300) ai.katapultSkript.katapultHp = 0;
			Do("wait 0.2");
			// Shut counts only after an opening has been seen, so both flags together mean open
			// and then shut.
			shut |= opened && !ai.vorotaOpen;
			opened |= ai.vorotaOpen;
			fired |= Player.objects.Any(o => o.GetComponent<whizbangSkript>() != null);
			// The most Team2 cats seen at any one time must be at least 2.
			cats = Math.Max(cats, Cats("Team2").Length);
		}
		Assert.True(cats >= 2);
		Assert.True(opened && shut);
		Assert.True(fired);
		Assert.Equal(200, ai.mine.GetComponent<MineSkript>().mineHp);
		Assert.True(ai.katapultActiv);
		Assert.True(ai.upCat[0] > 1);
	}

	[Fact]
	public void CloudsAppearDriftAndVanishAtTheSkyEdge()
	{
		Game.Start();
		Do("wait 10");
		GameObject cloud = Player.objects.First(o => o.GetComponent<OblakoSkript>() != null);
		// Within ten seconds a cloud of one of the two kinds appears and drifts to the right.
		Assert.Contains(cloud.name, new[] { "Cloud1", "Cloud2" });
		float x = cloud.transform.position.x;
		Do("wait 1");
		Assert.True(cloud.transform.position.x > x);
		Do("wait 30");
		Assert.True(cloud == null);
		// After thirty more seconds that cloud is gone, and no remaining cloud is at or past x 14.
		Assert.All(Player.objects.Where(o => o.GetComponent<OblakoSkript>() != null), o => Assert.True(o.transform.position.x < 14));
	}

	[Fact]
	public void MusicPlaysThePlaylistInTurnAndStartsOver()
	{
		Game.Start();
		AudioSource source = Player.objects.First(o => o.name == "Music").GetComponent<AudioSource>();
		Assert.Equal("Track1", source.clip.name);
		// Track1 gives way to Track2 within 21 seconds, and within 15 more the list starts over
		// with Track1 still playing.
		Do("wait 21");
		Assert.Equal("Track2", source.clip.name);
		Do("wait 15");
		Assert.Equal("Track1", source.clip.name);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void FinishRestoresTimeAndLoadsTheMenu()
	{
		Game.Start(1);
		// Time is frozen first to show that Finish sets timeScale back to 1 before the menu loads.
		Time.timeScale = 0;
		Do("Finish", "wait 0.02");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Player.level);
	}

	[Fact]
	public void DistancePointLogsTheDistanceToItsMarker()
	{
		// Standard error is captured only while the level starts and is restored before the
		// assert, so a failure still prints normally.
		TextWriter error = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		Game.Start(1);
		Console.SetError(error);
		// The log must hold a line that is exactly "6".
		Assert.Contains("6", log.ToString().Split(Environment.NewLine));
	}

	[Fact]
	public void TooLittleGoldOrExperienceBuysNothing()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		home.money = 10;
		home.mine.GetComponent<MineSkript>().mineHp = 0;
		home.katapultSkript.katapultHp = 0;
		home.Vorota.GetComponent<VorotaSkript>().vorotaHp = 0;
		// One step first lets the zeroed buildings fall. Every purchase is then tried with 10 gold
		// and 0 experience.
		Do("wait 0.02", "Home1 TypeCat", "Home1 Cat1", "Home1 ArcherKat", "Home1 KingKat", "Home1 Exit", "Home1 UpCat", "Home1 UpCat1", "Home1 Exit");
		Do("Home1 Build", "Home1 InstKatapult", "Home1 InstGates", "Home1 InstMine");
		Assert.Equal(10, home.money);
		Assert.Equal(0, home.numberUnits);
		// In level 1 the archer starts unbought at 0 hp and must stay so.
		Assert.Equal(0, home.Archer.GetComponent<ArcherSkript>().archerHp);
		Assert.False(home.CatKingActiv);
		Assert.Equal(1, home.upCat[0]);
		Assert.Equal(0, home.mine.GetComponent<MineSkript>().mineHp);
		Assert.Equal(0, home.Vorota.GetComponent<VorotaSkript>().vorotaHp);
		Assert.False(home.katapultActiv);
	}

	[Fact]
	public void TheFifthCatIsRefused()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		home.money = 1000;
		// Five Cat1 clicks buy only four: 80 gold leaves 920, so each Cat1 costs 20 and the fifth
		// is refused.
		Do("Home1 TypeCat", "Home1 Cat1", "Home1 Cat1", "Home1 Cat1", "Home1 Cat1", "Home1 Cat1");
		Assert.Equal(4, home.numberUnits);
		Assert.Equal(920, home.money);
		Assert.Equal(4, Cats("Team1").Length);
	}

	[Fact]
	public void WhatStandsIsNotBoughtAgain()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		home.money = 1000;
		Do("Home1 Build", "Home1 InstGates", "Home1 InstKatapult", "Home1 InstMine", "Home1 Exit", "Home1 TypeCat", "Home1 KingKat", "Home1 KingKat", "Home1 ArcherKat", "Home1 ArcherKat");
		// Gates, catapult and mine still stand and cost nothing; only the king and the archer are
		// charged, once each.
		Assert.Equal(1000 - 60 - 50, home.money);
		Assert.Single(Player.objects, o => o.GetComponent<KingSkript>() != null);
	}

	[Fact]
	public void UpgradesStopAtTheirCap()
	{
		Game.Start(1);
		PlayerSkripts home = Home(1);
		// UpCat1 is tried first with no experience and must buy nothing.
		Do("Home1 UpCat", "Home1 UpCat1");
		home.opitInt = 1000;
		Do("Home1 UpCat5", "Home1 UpCat1", "Home1 UpCat1", "Home1 UpCat1", "Home1 UpCat1");
		// 1.9 is three steps of 0.3 above 1, so the fourth UpCat1 is refused at the cap. Four
		// upgrades are bought in all, for 60 experience.
		Assert.Equal(1.9f, home.upCat[0], 4);
		Assert.Equal(1.3f, home.upCat[4], 4);
		Assert.Equal(940, home.opitInt);
	}
}
