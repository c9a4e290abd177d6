/*
 * Drives the game scene end to end with xUnit: each test enters a level with Play.ToGame, or
 * through the menu, then moves objects with Play.Move, calls scene methods by name with Play.Click
 * and advances game time with Host.Run or Host.Step. Results are read from the scene, from the
 * static Player_ counters on Leveltarget, from its Levelcompletecount and from PlayerPrefs.
 * Mission tests first walk the player onto a mission trigger with Take. The completion count only
 * rises once a counter has reached its mission's target and about two seconds have passed. Every
 * test ends with Play.NoExceptions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using M = Showmissionnow.Missiontype;

public class GameTests
{
	/// <summary>
	/// Shorthand for the Leveltarget.obj instance, which the tests read for the completion count,
	/// the dropped-cash container and the per-mission assigned flags.
	/// </summary>
	static Leveltarget Level => Leveltarget.obj;
	static Vector3 Pos(string name) => Play.Find(name).transform.position;
	/// <summary>
	/// Moves the player onto the trigger named "Mission_" plus the enum member, so a trigger must
	/// be named exactly after its member; y is forced to 0, so the trigger's height plays no part.
	/// </summary>
	static void Take(M type) { Vector3 p = Pos("Mission_" + type); Play.Move("Player", p.x, 0, p.z); }
	/// <summary>
	/// Calls the named method the given number of times in one frame; a count of zero calls
	/// nothing.
	/// </summary>
	static void Hit(string name, string method, int times) { for (int i = 0; i < times; i++) Play.Click(name, method); }
	/// <summary>
	/// Uses activeInHierarchy, so an object under an inactive parent counts as inactive here,
	/// unlike the activeSelf check in MenuTests.
	/// </summary>
	static bool Active(string name) => Play.Find(name).activeInHierarchy;
	static void Near(Vector3 a, Vector3 b) => Assert.True(Vector3.Distance(a, b) < 0.01f, a + " is not " + b);
	/// <summary>
	/// Steps at most 900 frames and then asserts once more, so a condition that never holds fails
	/// the test instead of hanging it. The per-step distances checked below (2f / 30, 5f / 30)
	/// treat one step as a thirtieth of a second, so 900 steps is about thirty seconds.
	/// </summary>
	static void Until(System.Func<bool> done) { for (int i = 0; i < 900 && !done(); i++) Host.Step(); Assert.True(done()); }

	[Fact]
	public void LevelStartPutsThePlayerAtItsStartHandsUnlockedWeaponsAndCyclesHelp()
	{
		Play.ToGame();
		Assert.True(Active("Level1"));
		Assert.False(Active("Level2"));
		Assert.Equal(Pos("Playerpos"), Pos("Player"));
		// The start marker is only a placement point; its renderer must be off once the player
		// stands on it.
		Assert.False(Play.Get<Renderer>("Playerpos").enabled);
		// No weapon is handed out at first; after 1.5 s only the pistol is, because only the first
		// gun is unlocked by default.
		Assert.Empty(PlayerBehaviour.Instance._Allweapons);
		Host.Run(1.5f);
		Assert.Equal(new[] { "Pistol" }, PlayerBehaviour.Instance._Allweapons.Select(w => w.name));
		// Help texts take turns: Help1 first, Help2 two seconds later, and after four more seconds
		// the whole HelpTexts parent is hidden.
		Assert.True(Active("Help1"));
		Assert.False(Active("Help2"));
		Host.Run(2);
		Assert.True(Active("Help2"));
		Assert.False(Active("Help1"));
		Host.Run(4);
		Assert.False(Active("HelpTexts"));
		Play.NoExceptions();
	}

	[Fact]
	public void FinishingLevel2sReachMissionOpensLevelCompleteAndUnlocksLevel3()
	{
		Play.ToMenu();
		Play.Click("Menu_UI", "LoadLevelSelection");
		Host.Run(0.5f);
		// The video unlocks level 2, which must happen before the level 2 button is clicked, or
		// the locked level would be ignored.
		Play.Click("LevelSelection", "Watchvideoclicked");
		Host.Run(0.5f);
		Play.Click("LevelSelection", "Levelbtnclicked", "2");
		Host.Run(0.5f);
		Play.Click("UpgradePage", "Gotomaingame");
		Host.Run(0.1f);
		Assert.True(Active("Level2"));
		Assert.False(Active("Level1"));
		Assert.Equal(new Vector3(-5, 0, 0), Pos("Player"));
		// The reach point stays hidden until its mission is assigned by the trigger at (0, 0, 10);
		// the double space in the mission text is part of the expected string.
		Assert.False(Active("Reachpoint2"));
		Play.Move("Player", 0, 0, 10);
		Assert.Equal("Reach  destination", Play.Text("Missiontext"));
		Assert.True(Active("Reachpoint2"));
		// Reaching (0, 0, 60) hides the reach point at once, but the complete page only opens two
		// seconds later.
		Play.Move("Player", 0, 0, 60);
		Assert.False(Active("Reachpoint2"));
		Assert.False(Active("LevelComplete"));
		Host.Run(2);
		Assert.True(Active("Missioncomplete"));
		Assert.True(Active("LevelComplete"));
		// Finishing level 2 writes a '1' at the third place of the twenty-character unlock string
		// and raises LevelsUnlock to 3.
		Assert.Equal("11100000000000000000", PlayerPrefs.GetString(StoreManager.Levelsunlocknew));
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.LevelsUnlock));
		Play.NoExceptions();
	}

	[Fact]
	public void ShotsLowerTheHealthBarDeathOpensTheFailPageAndResumeRestoresHealthAndUi()
	{
		Play.ToGame();
		Checkplayerhealth player = Checkplayerhealth.obj;
		Play.Move("Player", 5, 0, 0);
		Play.Click("Gangster1", "Reducehealth");
		// Two frames of fire take 20 health; the bar's fill is health divided by 100, so 80 gives
		// 0.8 and 100 gives 1.
		Host.Step(2);
		Assert.Equal(80, player.Playerhealth);
		Assert.Equal(0.8f, Play.Get<UnityEngine.UI.Image>("Health").fillAmount, 3);
		// Three more seconds of fire kill the player: ragdoll on, fail page shown, pause button
		// and health bar hidden, and the gangster stops shooting.
		Host.Run(3);
		Assert.True(player.Isdead);
		Assert.True(PlayerBehaviour.Instance.Isragdoll);
		Assert.True(Active("LevelFail"));
		Assert.Equal("You died too soon!", Play.Text("Failtext"));
		Assert.False(Active("Pause"));
		Assert.False(Active("Healthbar"));
		Assert.False(Play.Get<AIshoot>("Gangster1").IsShooting);
		// The free resume here goes through a rewarded video, which shows up as the logged open
		// callback, and one step later the player is alive with the fail page gone.
		Play.Click("LevelFail", "Freeresumeclicked");
		Host.Step();
		Assert.True(Play.Logged("HandleRewardBasedVideoOpened"));
		Assert.False(Active("LevelFail"));
		Assert.False(player.Isdead);
		// A hit straight after the resume does not kill the player again; health is back to 100
		// five seconds later.
		Play.Click("Player", "Checkhealth");
		Assert.False(player.Isdead);
		Host.Run(5);
		Assert.Equal(100, player.Playerhealth);
		Assert.Equal(1, Play.Get<UnityEngine.UI.Image>("Health").fillAmount);
		Assert.True(Active("Pause"));
		Assert.True(Active("Healthbar"));
		Assert.False(LevelFail.Instance.Islevelfail);
		Play.NoExceptions();
	}

	[Fact]
	public void TouchingCashTheSuitcaseAndTheReachPointCountsTheirMissions()
	{
		Play.ToGame();
		Take(M.TotalCashcollected);
		Take(M.TotalObjectsTransported);
		Take(M.TotalReachpointsreached);
		// Destroying the ATM drops cash; walking the player onto it at (25, 0, -20) adds the
		// drop's value to the collected total and shows it as "+value".
		Play.Click("ATM", "Destroyimmediatly");
		Play.Move("Player", 25, 0, -20);
		Assert.Equal(Leveltarget.Player_Assigncashnow, Leveltarget.Player_TotalCashcollected);
		Assert.Equal("+" + Leveltarget.Player_Assigncashnow, Play.Text("Collectedcash"));
		Assert.True(Active("Collectedcash"));
		// The suitcase and the reach point are picked up by walking onto them, which counts them
		// and hides the suitcase.
		Play.Move("Player", -10, 0, -20);
		Assert.Equal(1, Leveltarget.Player_TotalObjectsTransported);
		Assert.False(Active("Suitcase"));
		Play.Move("Player", 0, 0, -30);
		Assert.Equal(1, Leveltarget.Player_Totalreachpoints);
		Host.Run(2);
		// All three taken missions count as complete two seconds after the last pickup, by which
		// time the cash label is hidden again.
		Assert.Equal(3, Level.Levelcompletecount);
		Assert.False(Active("Collectedcash"));
		Play.NoExceptions();
	}

	[Fact]
	public void GangstersIdleWalkShootAndRunHurtThePlayerAndWhenKilledAreCountedAndDisabled()
	{
		Play.ToGame();
		Take(M.TotalAIplayerskilled);
		AIshoot g1 = Play.Get<AIshoot>("Gangster1"), g2 = Play.Get<AIshoot>("Gangster2");
		Assert.Equal(AIshoot.Enemystate.Idle, g1._enemystate);
		// A living gangster keeps its ragdoll bodies kinematic; killing it turns them loose.
		Assert.True(g1.Allragdolls[0].isKinematic);
		Vector3 start = Pos("Gangster1");
		// A gangster stays Idle at first and has switched to Walk, with its Walk trigger set and
		// its position changed, after 3.5 s.
		Host.Run(3.5f);
		Assert.Equal(AIshoot.Enemystate.Walk, g1._enemystate);
		Assert.Equal("Walk", g1._Thisanim.lastTrigger);
		Assert.NotEqual(start, Pos("Gangster1"));
		// Killing Gangster2 makes Gangster1 start shooting in the same frame; two frames later one
		// shot has taken 10 health.
		Play.Click("Gangster2", "Destroyimmediatly");
		Assert.True(g2.Isdead);
		Assert.False(g2.Allragdolls[0].isKinematic);
		Assert.Equal(1, Leveltarget.Player_TotalAIplayerskilled);
		Assert.True(g1.IsShooting);
		Host.Step(2);
		Assert.Equal(AIshoot.Enemystate.Shoot, g1._enemystate);
		Assert.Equal(90, Checkplayerhealth.obj.Playerhealth);
		Host.Run(2);
		// One kill is not enough here: the count only reaches 1 after the second gangster dies, so
		// this mission needs both.
		Assert.Equal(0, Level.Levelcompletecount);
		// Shoottimer is counted from the start of shooting; after the 2 frames and 2 s already
		// run, subtracting 1.8 s lands just past it, where the gangster switches to Run.
		Host.Run(g1.Shoottimer - 1.8f);
		Assert.Equal(AIshoot.Enemystate.Run, g1._enemystate);
		start = Pos("Gangster1");
		Host.Step();
		// Running moves 5 units a second, so one thirtieth-of-a-second step covers 5 / 30 ≈ 0.167.
		Assert.Equal(5f / 30, Vector3.Distance(start, Pos("Gangster1")), 3);
		Play.Click("Gangster1", "Reducehealth");
		// A hit takes 5 from a gangster's health, 100 to 95.
		Assert.Equal(95, g1.Healthvalue);
		Play.Click("Gangster1", "Destroyimmediatly");
		Assert.Equal(2, Leveltarget.Player_TotalAIplayerskilled);
		Host.Run(2);
		Assert.Equal(1, Level.Levelcompletecount);
		// A killed gangster stays in the scene for a while after the mission counts it and is
		// disabled within three more seconds.
		Assert.True(Active("Gangster1"));
		Host.Run(3);
		Assert.False(Active("Gangster1") || Active("Gangster2"));
		// Once dead, an enemy stays Dead when the player dies and when S is pressed.
		Play.Click("Player", "Destroyplayerimmediatly");
		Host.Step();
		Assert.Equal(AIshoot.Enemystate.Dead, g1._enemystate);
		Host.PressKey(KeyCode.S);
		Host.Step();
		Assert.Equal(AIshoot.Enemystate.Dead, g2._enemystate);
		Play.NoExceptions();
	}

	[Fact]
	public void CopsShootBackTheChasingCopFollowsAndFiresNearThePlayerAndKilledCopsCount()
	{
		Play.ToGame();
		Take(M.TotalAIcopskilled);
		// Putting the player at (-25, 0, 5) places it near the cops, so hurting Cop1 starts the
		// chase cop shooting.
		Play.Move("Player", -25, 0, 5);
		Copshoot chase = Play.Get<Copshoot>("ChaseCop");
		Assert.True(chase.Allragdolls[0].isKinematic);
		Play.Click("Cop1", "Reducehealth");
		Assert.True(chase.IsShooting);
		Host.Step(2);
		Assert.Equal(90, Checkplayerhealth.obj.Playerhealth);
		Assert.Equal(Copshoot.Enemystate.Run, chase._enemystate);
		// The chase cop runs toward the player, and within 1.5 s it is under 10 units away and has
		// switched to Shoot.
		Host.Run(1.5f);
		Assert.True(Vector3.Distance(Pos("ChaseCop"), Pos("Player")) < 10);
		Assert.Equal(Copshoot.Enemystate.Shoot, chase._enemystate);
		Assert.Equal("Shoot", chase._Thisanim.lastTrigger);
		Play.Click("Cop1", "Destroyimmediatly");
		Play.Click("ChaseCop", "Destroyimmediatly");
		// Both cops count toward one mission, which completes two seconds after the second kill.
		Assert.Equal(2, Leveltarget.Player_TotalAIcopskilled);
		Host.Run(2);
		Assert.Equal(1, Level.Levelcompletecount);
		Host.Run(3);
		Assert.False(Active("Cop1"));
		Assert.False(Active("ChaseCop"));
		Play.Click("Player", "Destroyplayerimmediatly");
		Host.Step();
		Assert.Equal(Copshoot.Enemystate.Dead, chase._enemystate);
		Host.PressKey(KeyCode.S);
		Host.Step();
		Assert.Equal(Copshoot.Enemystate.Dead, Play.Get<Copshoot>("Cop1")._enemystate);
		Play.NoExceptions();
	}

	[Fact]
	public void ChopperPatrolsAndHitShootsBackSmokesBurnsFallsAndIsCounted()
	{
		Play.ToGame();
		Take(M.TotalChoppersdestroyed);
		Choppergun c = Play.Get<Choppergun>("Chopper");
		Vector3 start = Pos("Chopper");
		// The chopper moves 2 units a second while patrolling, 2 / 30 per step, and S leaves it
		// patrolling.
		Until(() => Pos("Chopper") != start);
		Assert.Equal(Choppergun.Chopperstatus.Patrol, c._state);
		Assert.Equal(2f / 30, Vector3.Distance(start, Pos("Chopper")), 3);
		Host.PressKey(KeyCode.S);
		Host.Step();
		Assert.Equal(Choppergun.Chopperstatus.Patrol, c._state);
		// The first hit switches the chopper to Shoot, turns on its Lookset1 object and costs the
		// player 10 health in two frames.
		Play.Click("Chopper", "Checkhealth");
		Host.Step(2);
		Assert.Equal(Choppergun.Chopperstatus.Shoot, c._state);
		Assert.True(c._Lookset1.activeSelf);
		Assert.Equal(90, Checkplayerhealth.obj.Playerhealth);
		// Hits add up: 10 in all show smoke, 15 show fire, and 20 kill it, with an explosion and a
		// Rigidbody added so it falls.
		Hit("Chopper", "Checkhealth", 9);
		Assert.True(c._smokeobj.activeSelf);
		Assert.False(c._Fireobj.activeSelf);
		Hit("Chopper", "Checkhealth", 5);
		Assert.True(c._Fireobj.activeSelf);
		Assert.False(c.Isdead);
		Hit("Chopper", "Checkhealth", 5);
		Assert.True(c.Isdead);
		Assert.True(c._Explosionobj.activeSelf);
		Assert.NotNull(c.GetComponent<Rigidbody>());
		Assert.Equal(1, Leveltarget.Player_TotalChoppersdestroyed);
		// Six seconds after the kill the mission is counted and the explosion, smoke and fire are
		// all turned off.
		Host.Run(6);
		Assert.Equal(1, Level.Levelcompletecount);
		Assert.False(c._Explosionobj.activeSelf || c._smokeobj.activeSelf || c._Fireobj.activeSelf);
		Play.NoExceptions();
	}

	[Fact]
	public void PedestriansSpawnOnPathsUpToTheMaximumTurnAtObstaclesRunWhenHurtAndKilledCountAndDropCash()
	{
		Play.ToGame();
		Take(M.TotalPersonskilled);
		Take(M.TotalCopskilled);
		// After 6 s four pedestrians exist; Person(Clone) and CopPerson(Clone) are the first
		// walker and cop found.
		Host.Run(6);
		Assert.Equal(4, Pathmanager.Noofpersonscreated);
		GameObject walker = Play.Find("Person(Clone)"), cop = Play.Find("CopPerson(Clone)");
		AImove move = walker.GetComponent<AImove>();
		Transform next = move.Path.transform.GetChild(1);
		// A walker starts on its path's first child with count 1, the index of the next waypoint,
		// faces that waypoint and walks with Forward at 0.5.
		Assert.Equal(move.Path.transform.GetChild(0).position, walker.transform.position);
		Assert.Equal(1, move.count);
		Near((next.position - walker.transform.position).normalized, walker.transform.forward);
		Assert.Equal(0.5f, move._Thisanim.GetFloat("Forward"));
		// Placing the walker on waypoint 1 advances count to 2 within half a second.
		walker.transform.position = next.position;
		Host.Run(0.5f);
		Assert.Equal(2, move.count);
		// The car is put 1.7 units ahead and 1.6 units to the side; the walker turns 25 degrees
		// away within half a second.
		Vector3 p = walker.transform.position + walker.transform.forward * 1.7f + Vector3.Cross(walker.transform.forward, Vector3.up) * 1.6f;
		float angle = walker.transform.eulerAngles.y;
		Play.Move("Car_Target", p.x, 0, p.z);
		Host.Run(0.5f);
		Assert.Equal(angle + 25, walker.transform.eulerAngles.y, 2);
		Play.Move("Car_Target", -30, 0, 15);
		// A plain collider 2 units ahead and 1 up counts as an obstacle too and turns the walker a
		// further 25 degrees, 50 in all.
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>();
		wall.transform.position = walker.transform.position + Vector3.up + walker.transform.forward * 2;
		Host.Run(0.5f);
		Assert.Equal(angle + 50, walker.transform.eulerAngles.y, 2);
		Object.Destroy(wall);
		// A first hit makes the walker run with Forward at 1; a second turns its ragdoll loose.
		Play.Click("Person(Clone)", "Checkhealth");
		Host.Run(0.5f);
		Assert.Equal(1f, move._Thisanim.GetFloat("Forward"));
		Play.Click("Person(Clone)", "Checkhealth");
		Assert.False(walker.GetComponentInChildren<Rigidbody>().isKinematic);
		Play.Click("CopPerson(Clone)", "Destroyimmediatlynow");
		Assert.Equal(1, Leveltarget.Player_TotalPersonskilled);
		Assert.Equal(1, Leveltarget.Player_TotalCopskilled);
		// Each kill drops a cash object: the first sits where the walker died and both are active;
		// Assigncashnow holds the last kill's value, here the cop's.
		Assert.Equal(walker.transform.position, Level._Cashobjcontainer[0].transform.position);
		Assert.True(Level._Cashobjcontainer[0].activeSelf && Level._Cashobjcontainer[1].activeSelf);
		Assert.Equal(cop.GetComponent<CheckAIplayer>().Assigncashnow, Leveltarget.Player_Assigncashnow);
		Host.Run(2);
		Assert.Equal(2, Level.Levelcompletecount);
		Host.Run(3);
		// Both bodies are destroyed five seconds after the kills; quitting and re-entering level 1
		// spawns pedestrians again.
		Assert.True(walker == null && cop == null);
		Play.Click("UIcontrols(Clone)", "Quitgame");
		Host.Run(0.5f);
		Play.Enter(1);
		Host.Run(3);
		Assert.NotNull(Host.Find("Person(Clone)"));
		Play.NoExceptions();
	}

	[Fact]
	public void ShotVehiclesSmokeBurnAndWreckAndCountTheRobbedCarDeliveredCountsAndThePlayersCarHitsWallsAndRunsPeopleDown()
	{
		Play.ToGame();
		foreach (M m in new[] { M.TotalVechilcedestroyed, M.TotalSpecificVehilcesdestroyed, M.TotalVechilcesTransported, M.TotalPersonkilledbyvechilce, M.TotalCopskilledbyvechilce }) Take(m);
		Checkvehicledestination car = Play.Get<Checkvehicledestination>("Car_Target");
		// Vehicle damage adds up per hit: 5 hits smoke, 8 catch fire, 10 wreck the car, whose
		// wheel is unparented and given a Rigidbody.
		Hit("Car_Target", "Checkhealth", 5);
		Assert.True(car._Smokeobj.activeSelf);
		Assert.False(car._Fireobj.activeSelf);
		Hit("Car_Target", "Checkhealth", 3);
		Assert.True(car._Fireobj.activeSelf);
		Hit("Car_Target", "Checkhealth", 2);
		Assert.True(car.Isdestroyed);
		Assert.Null(Play.Find("Wheel1").transform.parent);
		Assert.NotNull(Play.Find("Wheel1").GetComponent<Rigidbody>());
		// Wrecking the bike unparents its front wheel and rider and turns the rider's ragdoll
		// loose.
		Play.Click("Bike", "Destroyimmediatlynow");
		Assert.Null(Play.Find("FrontWheel").transform.parent);
		Assert.Null(Play.Find("Rider").transform.parent);
		Assert.False(Play.Get<Rigidbody>("Limb").isKinematic);
		// Both wrecks count as destroyed vehicles after 1.5 s; the specific-vehicle count follows
		// half a second later.
		Host.Run(1.5f);
		Assert.Equal(2, Leveltarget.Player_TotalVechilcedestroyed);
		Host.Run(0.5f);
		Assert.Equal(1, Leveltarget.Player_TotalSpecificVehilcesdestroyed);
		// Driving the robbed car to (50, 0, 15) delivers it and turns off the drop point's
		// collider, so it cannot be delivered twice.
		Play.Move("Car_Rob", 50, 0, 15);
		Assert.Equal(1, Leveltarget.Player_TotalVechilcesTransported);
		Assert.False(Play.Get<Collider>("Droppoint").enabled);
		// The player's car hitting the wall at (15, 0, -23) loses 10 health, and its bar shows
		// 0.9.
		Play.Move("Car_Player", 15, 0, -23);
		Assert.Equal(90, Play.Get<Checkvehicledestination>("Car_Player").Vehiclehealth);
		Assert.Equal(0.9f, Play.Get<UnityEngine.UI.Image>("VehicleHealth").fillAmount, 3);
		Host.Run(3);
		CheckAIplayer walker = Play.Get<CheckAIplayer>("Person(Clone)"), cop = Play.Get<CheckAIplayer>("CopPerson(Clone)");
		// Running people down with the player's car counts only in the by-vehicle counters, not in
		// the ordinary kill counts.
		Play.Move("Person(Clone)", 10, 0, 45);
		Play.Move("CopPerson(Clone)", -10, 0, 45);
		Play.Move("Car_Player", 10, 0, 45);
		Play.Move("Car_Player", -10, 0, 45);
		Assert.True(walker.Isdead && cop.Isdead);
		Assert.Equal(1, Leveltarget.Player_TotalPersonkilledbyvechilce);
		Assert.Equal(1, Leveltarget.Player_TotalCopskilledbyvechilce);
		Assert.Equal(0, Leveltarget.Player_TotalPersonskilled + Leveltarget.Player_TotalCopskilled);
		Host.Run(2);
		// All five vehicle missions complete two seconds later, and the target car's wreck is
		// hidden after four more seconds.
		Assert.Equal(5, Level.Levelcompletecount);
		Host.Run(4);
		Assert.False(Active("Car_Target"));
		Play.NoExceptions();
	}

	[Fact]
	public void DestroyedAtmBlastsDropsCashAndCounts()
	{
		Play.ToGame();
		Take(M.TotalMachinesdestroyed);
		Machine atm = Play.Get<Machine>("ATM");
		// The ATM takes five hits: four leave it standing and the fifth destroys it.
		Hit("ATM", "Checkhealth", 4);
		Assert.False(atm.Isdestroyed);
		Play.Click("ATM", "Checkhealth");
		Assert.True(atm.Isdestroyed);
		// Destruction shows the blast, turns off the ATM's collider and lets the notes fall with
		// their colliders on.
		Assert.True(Active("Blast"));
		Assert.False(atm.GetComponent<Collider>().enabled);
		Assert.True(Play.Get<Collider>("Note1").enabled);
		Assert.False(Play.Get<Rigidbody>("Note2").isKinematic);
		Assert.Equal(1, Leveltarget.Player_TotalMachinesdestroyed);
		Assert.True(Level._Cashobjcontainer[0].activeSelf);
		Assert.Equal(Pos("ATM"), Level._Cashobjcontainer[0].transform.position);
		// The cash dropped at the ATM is worth 10, 20 or 30.
		Assert.Contains(Leveltarget.Player_Assigncashnow, new[] { 10, 20, 30 });
		Host.Run(2);
		Assert.Equal(1, Level.Levelcompletecount);
		Assert.True(Active("Missioncomplete"));
		Play.NoExceptions();
	}

	[Fact]
	public void TimeBombThrownAheadWithTAndExplodedWithBDestroysTheCarAndPeopleNearIt()
	{
		Play.ToGame();
		Host.Run(2);
		// With the player at (-33, 0, 10), T throws a bomb that lands 6.6 units ahead, at (-33, 0,
		// 16.6).
		Play.Move("Player", -33, 0, 10);
		Play.Move("Person(Clone)", -36, 0, 18);
		CheckAIplayer walker = Play.Get<CheckAIplayer>("Person(Clone)");
		Host.PressKey(KeyCode.T);
		Host.Step();
		GameObject bomb = Play.Find("Timebomb(Clone)");
		Near(new Vector3(-33, 0, 16.6f), bomb.transform.position);
		// B blows the bomb: the target car and the walker moved beside it are destroyed, the bike
		// further off is not, and the bomb shows its particle with its renderer off.
		Host.PressKey(KeyCode.B);
		Host.Step();
		Assert.True(Play.Get<Checkvehicledestination>("Car_Target").Isdestroyed);
		Assert.True(walker.Isdead);
		Assert.False(Play.Get<Checkvehicledestination>("Bike").Isdestroyed);
		Assert.True(bomb.GetComponent<Checkparent>().Particle.activeSelf);
		Assert.False(bomb.GetComponent<Renderer>().enabled);
		// Two seconds after the blast the bomb object is destroyed.
		Host.Run(2);
		Assert.True(bomb == null);
		Play.NoExceptions();
	}

	[Fact]
	public void ThePlayerTouchingACoinAddsItsCoins()
	{
		Play.ToGame();
		GameObject coin = Play.Find("Coin");
		// A car touching the coin adds nothing; the player touching it adds 100 coins and destroys
		// it.
		Play.Move("Car_Target", 10, 0, 0);
		Assert.Equal(100, StoreManager.SHOWCOINS());
		Play.Move("Player", 10, 0, 0);
		Assert.Equal(200, StoreManager.SHOWCOINS());
		Assert.True(coin == null);
		Play.NoExceptions();
	}

	[Fact]
	public void CamfollowOrbitsWithADragOnlyWhileThePlayersControllerIsOnAndResetsBehindItsTargetAndSmoothFollowFollowsTheCar()
	{
		Play.ToGame();
		Transform cam = Play.Find("Main Camera").transform;
		// With the player's Controller off, a drag leaves the camera at its rest place (0, 2, -5).
		Play.Get<Controller>("Player").enabled = false;
		Host.Touch(60, 0);
		Host.Step(3);
		Near(new Vector3(0, 2, -5), cam.position);
		Play.Get<Controller>("Player").enabled = true;
		// With the Controller on, the drag orbits the camera to 45 degrees of yaw, keeping the
		// offset (0, 0.3, -5) turned by that yaw around Shoottarget.
		Host.Touch(60, 0);
		Host.Step(3);
		Vector3 offset = Quaternion.Euler(0, 45, 0) * new Vector3(0, 0.3f, -5);
		Near(Pos("Shoottarget") + offset, cam.position);
		Assert.Equal(45, cam.eulerAngles.y, 1);
		Play.Move("Player", 0, 0, 1);
		// After the player moves, Enableisreset brings the camera back to the same offset within
		// 0.3 s.
		Play.Click("Main Camera", "Enableisreset");
		Host.Run(0.3f);
		Assert.True(Vector3.Distance(Pos("Shoottarget") + offset, cam.position) < 0.05f);
		// A further drag of 20 with count 2 turns the yaw from 45 to 75.
		Host.Touch(20, 0, 2);
		Host.Step(3);
		Assert.Equal(75, cam.eulerAngles.y, 1);
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>();
		// The wall is on layer 12 and sits 3 units from the target along the camera line; the mask
		// ~4095 clears layers 0 to 11, so the linecast only hits layers 12 and above.
		wall.layer = 12;
		wall.transform.position = Pos("Shoottarget") + Quaternion.Euler(0, 75, 0) * new Vector3(0, 0.3f, -3);
		Physics.Linecast(Pos("Shoottarget"), cam.position, out RaycastHit hit, ~4095);
		Host.Touch(0, 0);
		Host.Step(3);
		// With the wall between them, the camera's distance shrinks to where the line from the
		// target hits the wall.
		Assert.Equal(hit.distance, Play.Get<Camfollow>("Main Camera").distance, 1);
		Object.Destroy(wall);
		// The vehicle camera sits 10 units behind and 5 above the car at (15, 0, 30), looking
		// along (0, -5, 10).
		Play.Move("Car_Player", 15, 0, 30);
		Near(new Vector3(15, 5, 20), Pos("VehicleCamera"));
		Near(new Vector3(0, -5, 10).normalized, Play.Find("VehicleCamera").transform.forward);
		// After the car turns to 90 degrees of yaw, the vehicle camera settles 10 units behind it
		// on the -x side within three seconds.
		Play.Find("Car_Player").transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Run(3);
		Near(new Vector3(5, 5, 30), Pos("VehicleCamera"));
		Play.NoExceptions();
	}

	[Fact]
	public void EffectsHideAfterTheirTimeAndTheRagdollSwitches()
	{
		Play.ToGame();
		// A gun effect turned on hides itself after about 0.2 s.
		Play.Click("Guneffect1", "SetActive", "true");
		Host.Run(0.1f);
		Assert.True(Active("Guneffect1"));
		Host.Run(0.1f);
		Assert.False(Active("Guneffect1"));
		// Hurting the player shows the hit particle, which hides and is unparented after 1.1 s.
		Play.Click("Player", "Checkhealth");
		Assert.True(Active("Hitparticle"));
		Host.Run(1.1f);
		Assert.False(Active("Hitparticle"));
		Assert.Null(Play.Find("Hitparticle").transform.parent);
		Rigidbody limb = Play.Get<Rigidbody>("Limb");
		Assert.True(limb.isKinematic);
		Assert.False(Play.Get<Collider>("Limb").enabled);
		// Ragdollstateis with false turns the ragdoll on: limbs stop being kinematic and their
		// colliders are enabled.
		Play.Click("Rider", "Ragdollstateis", "false");
		Assert.False(limb.isKinematic);
		Assert.True(Play.Get<Collider>("Limb").enabled);
		Play.NoExceptions();
	}

	[Theory]
	[InlineData(1, "Kill 1 person|Shoot 1 Cop|Kill 1 person using Vehicle|Kill 1 Cop using Vehicle |Destroy 1 vehicle |Destroy 1 ATM |Destroy  these target 1 vehicle |Demolish the 1 chopper |Kill 1 gangster |Kill 1 Cop |Collect 1  suitcase|Earn 1 Cash|Collect 1  target |Transport 1  vehicle to location|Reach  destination")]
	[InlineData(2, "Kill 2 persons|Shoot 2 Cops|Kill 2 People using Vehicle|Kill 2 Cops using Vehicle|Destroy 2 vehicles|Destroy 2 ATMs|Destroy  these target 2 vehicles|Demolish the 2 choppers|Kill 2 gangsters|Kill 2 Cops|Collect 2 suitcases|Earn 2 Cash|Collect 2 targets|Transport 2 vehicles to location|Reach  destination")]
	public void EachMissionTriggerAssignsItsMissionWithASingularOrPluralText(int count, string texts)
	{
		Play.ToGame();
		// Every Leveltarget field whose name starts with "Total" is set to count by reflection, so
		// each target is 1 or 2 and the mission text picks its singular or plural form.
		foreach (FieldInfo f in typeof(Leveltarget).GetFields().Where(f => f.Name.StartsWith("Total"))) f.SetValue(Level, count);
		// Mission triggers are taken in hierarchy order and the shown text is read after each.
		List<string> shown = Level.GetComponentsInChildren<Showmissionnow>().Select(m => { Take(m._Missiotypeobj); return Play.Text("Missiontext"); }).ToList();
		// Mission 11 is assigned by a direct call; its text goes in at index 10 so the list lines
		// up with the expected order.
		Play.Click("Level1", "Assignmissiondetalis", "11");
		shown.Insert(10, Play.Text("Missiontext"));
		Assert.Equal(texts.Split('|'), shown);
		Assert.All(Level.Missionassigned, a => Assert.Equal(1, a));
		// Every mission ends up assigned, and fourteen are counted as the level's target.
		Assert.Equal(14, Level.Targetlevelcompletecount);
		Play.NoExceptions();
	}

	[Fact]
	public void SecondHitsOnTheDeadAndKillsAfterAFinishedMissionCountNothing()
	{
		Play.ToGame();
		Take(M.TotalPersonskilled);
		Host.Run(3);
		// A second call on something already dead or destroyed counts nothing: every kill counter
		// stays at 1, and a hit on the dead player leaves its health as it was.
		Play.Click("Person(Clone)", "Destroyimmediatlynow");
		Play.Click("Person(Clone)", "Checkhealth");
		Play.Click("Car_Target", "Destroyimmediatlynow");
		Play.Click("Car_Target", "Checkhealth");
		Hit("Chopper", "Checkhealth", 21);
		Play.Click("Gangster1", "Destroyimmediatly");
		Play.Click("Gangster1", "Reducehealth");
		Play.Click("Cop1", "Destroyimmediatly");
		Play.Click("Cop1", "Reducehealth");
		Play.Click("Player", "Destroyplayerimmediatly");
		int health = Checkplayerhealth.obj.Playerhealth;
		Play.Click("Player", "Checkhealth");
		Assert.Equal(health, Checkplayerhealth.obj.Playerhealth);
		Host.Run(2);
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] { Leveltarget.Player_TotalPersonskilled, Leveltarget.Player_TotalVechilcedestroyed, Leveltarget.Player_TotalSpecificVehilcesdestroyed,
			Leveltarget.Player_TotalChoppersdestroyed, Leveltarget.Player_TotalAIplayerskilled, Leveltarget.Player_TotalAIcopskilled });
		// Only the person mission was taken, so the count is 1; a further cop kill afterwards adds
		// nothing.
		Assert.Equal(1, Level.Levelcompletecount);
		Play.Click("CopPerson(Clone)", "Destroyimmediatlynow");
		Host.Run(2);
		Assert.Equal(1, Level.Levelcompletecount);
		Play.NoExceptions();
	}

	[Fact]
	public void WhenThePlayerDiesShootersStopAndAFinishedMissionShowsNoCompletePopup()
	{
		Play.ToGame();
		Take(M.TotalReachpointsreached);
		Play.Click("Chopper", "Checkhealth");
		Play.Click("Cop1", "Reducehealth");
		Host.Step(2);
		// The reach mission completes, yet with the player killed the complete popup stays hidden.
		Play.Move("Player", 0, 0, -30);
		Play.Click("Player", "Destroyplayerimmediatly");
		Host.Run(2);
		Assert.Equal(1, Level.Levelcompletecount);
		Assert.False(Play.Find("Missioncomplete").activeSelf);
		// Once the player is dead, the chopper goes back to Patrol, stops shooting and hides
		// Lookset1; the cops stop shooting and Cop1 is Idle.
		Choppergun chopper = Play.Get<Choppergun>("Chopper");
		Assert.Equal(Choppergun.Chopperstatus.Patrol, chopper._state);
		Assert.False(chopper.Isshooting || chopper._Lookset1.activeSelf);
		Assert.False(Play.Get<Copshoot>("Cop1").IsShooting || Play.Get<Copshoot>("ChaseCop").IsShooting);
		Assert.Equal(Copshoot.Enemystate.Idle, Play.Get<Copshoot>("Cop1")._enemystate);
		Play.NoExceptions();
	}

	[Fact]
	public void OnlyThePlayerTakesMissionsOnlyThePlayersCarIsHurtByWallsAndAWreckedRobbedCarDeliversNothing()
	{
		Play.ToGame();
		// A car on a mission trigger does not take the mission: the trigger stays active and
		// nothing is assigned.
		Play.Move("Car_Target", Pos("Mission_TotalPersonskilled").x, 0, -10);
		Assert.True(Active("Mission_TotalPersonskilled"));
		Assert.Equal(0, Level.Missionassigned[0]);
		// Walls only hurt the player's car; the target car keeps its 100 health.
		Play.Move("Car_Target", 15, 0, -23);
		Assert.Equal(100, Play.Get<Checkvehicledestination>("Car_Target").Vehiclehealth);
		// Wrecking the robbed car logs a failed mission, and moving the wreck onto the drop point
		// delivers nothing and leaves the drop point's collider on.
		Play.Click("Car_Rob", "Destroyimmediatlynow");
		Assert.True(Play.Logged("Mission failed..."));
		Play.Move("Car_Rob", 50, 0, 15);
		Assert.Equal(0, Leveltarget.Player_TotalVechilcesTransported);
		Assert.True(Play.Get<Collider>("Droppoint").enabled);
		Play.NoExceptions();
	}

	[Fact]
	public void BlowingTheBombWithBLeavesThePlayersCarAloneAndAResumeAfterDyingInItPutsTheVehicleCameraBack()
	{
		Play.ToGame();
		Checkvehicledestination car = Play.Get<Checkvehicledestination>("Car_Player");
		// B with no bomb thrown leaves the player's car its vehicle status and full health.
		Host.PressKey(KeyCode.B);
		Host.Step();
		Assert.Equal(VehicleStatus.Player, car._AIvehicleref.vehicleStatus);
		Assert.Equal(100, car.Vehiclehealth);
		Assert.False(Checkplayerhealth.obj.Isdeadinvehilce);
		// The dead-in-vehicle flag is set by hand; resuming clears it, puts the vehicle camera
		// back under CameraParent and turns it off.
		Checkplayerhealth.obj.Isdeadinvehilce = true;
		Play.Click("Player", "Destroyplayerimmediatly");
		Play.Click("LevelFail", "Resumeplayernow");
		Assert.False(Checkplayerhealth.obj.Isdeadinvehilce);
		Assert.Equal(Play.Find("CameraParent").transform, Play.Find("VehicleCamera").transform.parent);
		Assert.False(Play.Get<Camera>("VehicleCamera").enabled);
		Play.NoExceptions();
	}

	[Fact]
	public void ABoughtFreeResumeResumesWithoutAVideo()
	{
		Play.ToGame();
		// With the free-resumes flag stored as "true", the free resume needs no video: no video
		// callback is logged.
		PlayerPrefs.SetString(StoreManager.freeResumesPurchased, "true");
		Play.Click("Player", "Destroyplayerimmediatly");
		Play.Click("LevelFail", "Freeresumeclicked");
		Assert.False(Active("LevelFail"));
		Assert.False(Checkplayerhealth.obj.Isdead);
		Assert.False(Play.Logged("HandleRewardBasedVideoOpened"));
		Play.NoExceptions();
	}
}
