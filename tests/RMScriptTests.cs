/*
 * Each test builds an RMScript against the recording RandomMap stub, sets variables and runs Main
 * or calls one Utils method, then checks the recorded StatusText, Log lines and each trigger's
 * condition and effect strings. The stub formats every argument with the invariant culture and
 * joins them with ", ", so the expected strings are exact, as in "Timer(100)". Where the script
 * picks at random, such as a spawn area or a defender unit type, the test accepts any allowed
 * value through Assert.Contains.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class RMScriptTests
{
	/// <summary>
	/// Main reads this path from the scenarioFile variable; each line of the file is NAME X Z, and
	/// the first test expects three areas from it.
	/// </summary>
	private static readonly string Scenario = Path.Combine(AppContext.BaseDirectory, "scenario.txt");

	// The spawn areas A and B and the city area C of stubs/scenario.txt, as trigger locations.
	private static readonly string[] SpawnAreas = { "60,0,340", "340,0,340" };
	private const string CityArea = "200,0,80";

	/// <summary>
	/// Order matters, because the tests compare these element by element with the recorded
	/// SetTechStatus and TechStatusEquals strings. The no-upgrades check expects every tech here
	/// except 2526.
	/// </summary>
	private static readonly int[] EvilTechs = { 1667, 1651, 1652, 1668, 1659, 1660, 1661, 1662, 1663, 1664, 2526 };

	/// <summary>
	/// Variables come as name, value pairs, so an odd count throws IndexOutOfRangeException when it
	/// reads the missing value.
	/// </summary>
	private static RMScript RunMain(params string[] variables)
	{
		RMScript map = new RMScript();
		for (int i = 0; i < variables.Length; i += 2)
			map.Variables[variables[i]] = variables[i + 1];
		map.Main();
		return map;
	}

	private static Trigger Find(RMScript map, string name)
	{
		// Assert.Single fails when no trigger or more than one trigger has the name, so every name
		// looked up this way must be unique.
		return Assert.Single(map.Triggers, t => t.Name == name);
	}

	[Fact]
	public void MainBuildsTheMapWithWavesPopChecksAndProtips()
	{
		RMScript map = RunMain("scenarioFile", Scenario, "playerLevel", "33");

		Assert.Equal("Done.", map.StatusText);
		Assert.Equal("Terrain Greek Inland", map.Log[0]);
		Assert.Equal("Scenario " + Scenario + " (3 areas)", map.Log[1]);

		// The chief's trigger is found by its effect, not its name: the first effect must deploy
		// one chief at either spawn area, and the second must move it to the city with attack-move
		// true.
		Trigger chief = Assert.Single(map.Triggers, t => t.Effects.Any(e => e.Contains("No_Inf_Chief")));
		Assert.Equal(new[] { "Timer(834)" }, chief.Conditions);
		Assert.Contains(SpawnAreas, area => chief.Effects[0].EndsWith(", No_Inf_Chief, " + area + ", 1)"));
		Assert.EndsWith(", " + CityArea + ", true)", chief.Effects[1]);

		Assert.Equal(new[] { "Timer(560)", "PlayerPopulation(1, >=, 20)" }, Find(map, "PopCheck_OnTime_20").Conditions);
		Assert.Equal(new[] { "Timer(564)" }, Find(map, "PopCheck_OutOfTime").Conditions);
		Trigger spawn30 = Find(map, "SpawnOffPop_30");
		Assert.Equal(new[] { "QuestVarCheck(PopVar, >=, 3)" }, spawn30.Conditions);
		// Splitting a string such as "ArmyDeploy(2, 7, No_Cav_WarDog, ..." on ", " puts the unit
		// name third.
		Assert.Equal(new[] { "No_Cav_WarDog", "No_Arc_Bowman", "No_Inf_Axeman" },
			spawn30.Effects.Where(e => e.StartsWith("ArmyDeploy")).Select(e => e.Split(", ")[2]));
		Assert.All(spawn30.Effects.Where(e => e.StartsWith("ArmyDeploy")), e => Assert.EndsWith(", 3)", e));

		Assert.Equal(new[] { "ShowProtip(TIP_B04_Factory_Intro, NPC_CityDefenseFactory)" }, Find(map, "_FACTORY_PROTIP").Effects);
		Trigger select = Find(map, "_FACTORY_SELECT_PROTIP");
		// CreateTrigger defaults runOnce to true, so this trigger has to be made with runOnce
		// false. ShowProtip without a unit name records a single argument.
		Assert.False(select.RunOnce);
		Assert.Equal(new[] { "ShowProtip(TIP_B04_Factory_Upgrades)" }, select.Effects);
	}

	[Fact]
	public void MainWithoutScenarioFileFailsBeforeTheTerrain()
	{
		RMScript map = RunMain("playerLevel", "33");

		Assert.Equal("Failed to load. Invalid scenarioFile.", map.StatusText);
		// An empty Log shows that Main stopped before anything was logged, even the terrain line.
		Assert.Empty(map.Log);
	}

	[Fact]
	public void PlayerLevelIsKeptInRangeAndPicksTheTierAndItsNuggetValues()
	{
		(string level, int tier, string nugget)[] cases = { ("10", 0, "SetNuggetStats(150, 0.18, 0.15)"), ("33", 2, "SetNuggetStats(225, 0.27, 0.27)"), ("50", 4, "SetNuggetStats(700, 0.7, 0.7)") };
		// UtilsGT_PreInit clamps the level and divides its distance from the starting level by the
		// levels per tier. Level 50 must give tier 4, the last entry of the nugget arrays.
		// UtilsGT_Init makes one GT_Tracking trigger per tier with an == check, so exactly one
		// trigger matches each tier.
		foreach (var c in cases)
		{
			RMScript map = RunMain("scenarioFile", Scenario, "playerLevel", c.level);

			Assert.Equal(new[] { "QuestVarSet(GT_PlayerTier, " + c.tier + ")" }, Find(map, "GT_PreInit").Effects);
			Trigger tracking = Assert.Single(map.Triggers, t => t.Conditions.Contains("QuestVarCheck(GT_PlayerTier, ==, " + c.tier + ")"));
			Assert.StartsWith("GT_Tracking", tracking.Name);
			Assert.Equal(new[] { c.nugget }, tracking.Effects);
		}
	}

	[Fact]
	public void SpawnWaveRepeatsAtItsIntervalFromOneArmy()
	{
		RMScript map = new RMScript();
		// The timers are 100 + r × 15 for r = 0, 1, 2, which gives 100, 115 and 130. The army ID
		// is 1 because a new map's army counter starts at 1. With a single target, RandInt(0, 0)
		// always picks the city.
		map.UtilsWA_SpawnWave(100.0f, 2, "No_Arc_Bowman", 4, 3, 15.0f, SpawnAreas.ToList(), new List<string>() { CityArea });

		Assert.Equal(new[] { "Timer(100)", "Timer(115)", "Timer(130)" }, map.Triggers.Select(t => t.Conditions.Single()));
		Assert.All(map.Triggers, t =>
		{
			Assert.True(t.RunOnce);
			Assert.Contains(SpawnAreas, area => t.Effects[0] == "ArmyDeploy(2, 1, No_Arc_Bowman, " + area + ", 4)");
			Assert.Equal("ArmyMove(2, 1, " + CityArea + ", true)", t.Effects[1]);
		});
	}

	[Fact]
	public void FlipModeCoopTrainingCampGivesPlayersOneAndThreeTheEvilTechs()
	{
		RMScript map = new RMScript();
		// With coop on, the loop visits players 1 and 3 (step 2), so there are two triggers. Their
		// names expect the camp counter to start at 1001 on a new map.
		map.UtilsNC_SetUpTrainingCamp(true, true);

		Assert.Equal(2, map.Triggers.Count);
		Assert.Equal(EvilTechs.Select(t => "SetTechStatus(1, " + t + ", 1)"), Find(map, "NC_TrainingCamp1001").Effects);
		Assert.Equal(EvilTechs.Select(t => "SetTechStatus(3, " + t + ", 1)"), Find(map, "NC_TrainingCamp1002").Effects);
	}

	[Fact]
	public void FlipModeCoopObjectivesChainBigVictoryAndCheckEvilUpgrades()
	{
		RMScript map = new RMScript();
		// FireEvent takes the ID that CreateTrigger returned, which is the trigger's 1-based
		// position in Triggers. The check trigger starts inactive and is fired from the set-up
		// trigger.
		map.UtilsNC_GlobalObjectives(true, true, "ATHENS");

		Trigger check = Find(map, "Global_AnyEvil_BigVictory_Check");
		Assert.False(check.Active);
		Assert.Contains("FireEvent(" + check.ID + ")", Find(map, "Global_AnyEvil_BigVictory_SetUp").Effects);
		Assert.Equal(new[] { "QuestVarCheck(BigVictoryHelper, >=, 30)" }, check.Conditions);
		Assert.Equal(new[] { "QuestObjectiveComplete(1, BIG_VICTORY_COMPLETE)" }, check.Effects);

		Assert.Equal(EvilTechs.Where(t => t != 2526).Select(t => "TechStatusEquals(1, " + t + ", 2)"), Find(map, "Global_AnyEvil_NoUpgrades_Check").Conditions);
		Assert.Equal(new[] { "QuestObjectiveComplete(3, ATHENS_EVIL_COOP)" }, Find(map, "Global_AllModes_Evil_Complete").Effects);
	}

	[Fact]
	public void GoodModeObjectivesCheckHeroOnlyAndNeverBehind()
	{
		RMScript map = new RMScript();
		map.UtilsNC_GlobalObjectives(false, false, "ATHENS");

		Assert.Equal(new[] { "PlayerIsBuilding(1, Gr_Inf_Hoplite, >=, 1)", "PlayerIsBuilding(1, Gr_Arc_Toxotes, >=, 1)", "PlayerIsBuilding(1, Gr_Cav_Hippikon, >=, 1)" },
			Find(map, "Global_AnyGood_HeroOnly_Check").Conditions);
		Assert.Equal(new[] { "QuestVarCompare(Team2Score, >, Team1Score)" }, Find(map, "Global_AnyGood_NeverBehind_Check").Conditions);
		Assert.DoesNotContain(map.Triggers, t => t.Name.Contains("Evil"));
	}

	[Fact]
	public void EnemyHeroAbilityTriggersFireEachOther()
	{
		RMScript map = new RMScript();
		map.UtilsCH_SetUpEnemyHeroAbilityTriggers();

		Trigger on = Find(map, "EnemyHeroAbility1On");
		Trigger off = Find(map, "EnemyHeroAbility1Off");
		// Each trigger fires the other as its last effect, so the two keep taking turns.
		Assert.Equal("FireEvent(" + off.ID + ")", on.Effects.Last());
		Assert.Equal("FireEvent(" + on.ID + ")", off.Effects.Last());
	}

	[Fact]
	public void StartingDefendersArePlacedAtEachNodeWithADefendPlan()
	{
		RMScript map = new RMScript();
		// The stub divides meters by 400, so (100, 200) is placed at (0.25, 0.5) and (300, 50) at
		// (0.75, 0.125). Player 2 is even, so the defenders come from the wave unit set of
		// UtilsCH_GetNodeCaptureUnits. Each node gets its own army, numbered 1 and 2.
		map.UtilsCH_PlaceStartingDefendersAtNodes(new List<Vector<int>>() { new Vector<int>(100, 200), new Vector<int>(300, 50) }, 4);

		string[] enemyUnits = { "No_Inf_Spearman", "No_Arc_Bowman", "No_Cav_WarDog" };
		Assert.Contains(enemyUnits, u => map.Log.Contains("Place StartingDefenders0 (" + u + " x 4) player 2 at (0.25, 0.5)"));
		Assert.Contains(enemyUnits, u => map.Log.Contains("Place StartingDefenders1 (" + u + " x 4) player 2 at (0.75, 0.125)"));
		Assert.Equal(2, map.Log.Count(l => l.StartsWith("Army ") && l.EndsWith(" player 2") && l.Contains(" StartingArmy")));
		Assert.Equal(new[] { "AICreateDefendPlan(2, 1, StartingDefend0, 100,0,200, 20, Spray, 20)" }, Find(map, "StartingArmyPlan0").Effects);
		Assert.Equal(new[] { "AICreateDefendPlan(2, 2, StartingDefend1, 300,0,50, 20, Spray, 20)" }, Find(map, "StartingArmyPlan1").Effects);
	}
}
