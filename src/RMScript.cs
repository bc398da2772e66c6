using System.Collections.Generic;

public partial class RMScript : RandomMap
{
	// terrain things.
	public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();


	// animal things.
	public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();


	private Class playerGroupingClass = new Class ("player Grouping");

	private string m_PopupTextResourceBonus = "{61954}";
	private int m_CurrentCTTriggerIndex = 1001;
	private int m_CurrentCHTriggerIndex = 1001;
	private int m_TechStatusActive = 2;
	private int m_TechStatusObtainable = 1;

	// These starting techs are attached to all players.  When age ups are mentioned in this script, they refer
	// to the AgeUpTech rather than the Starting Techs.
	private int[] m_TechData_Start = new int[]
	{	
		// Index 0 is reserved to hold space because change age tech can request the new tier of this unit.
		74,		// 0
		113,	// 1
		780, // 2
		833,	// 3
		1916, // 4
		1420, // 5
		1576, // 6
		2364 // 7
	};

	// These are the age up techs for each player.  All players are assumed to have the same techs in this
	// data structure, and they'll set all players to the same tier.  This is/will need to be modified if
	// we find a scenario with different player tiers.
	//                     Spawn barrack            Stable unit           Gatherer              Ship                  Natural Wonder     Economics             Champion Induct          Man O War
	private int[,] m_TechData_Age = new int[,]  {	{0,                     1,                    2 },
													{110,                  111,                  112},
		                                            {773,                  774,                  775 },
		                                            {830,                  831,                  832 },
													{1917,                 1918,                 1919},
	                                                {1483,				   1418,				 1419},
													{1573,                 1574,                 1575},
		                                            {2365,                 2366,                 2367}
												};
	
	// This is the Champion Age upgrade version of the m_TechData_Age above.
	private int[,] m_TechData_ChampionAge = new int[,]  {	{0,                     1498,                 1179},
													{110,                  111,                  112},
		                                            {1777,                 1499,	                 1181},
		                                            {1757,                 1500,                 1180},
													{1917,                 1992,                 1993},
	                                                {1483,				   1501,				 1505},
													{1744,				   1646,				 1648},
		                                            {2365,                 2467,				 2468}
												};
	

	// This is the Dummy Age upgrade version of the m_TechData_Age above.
	private int[,] m_TechData_DummyAge = new int[,]  {	{-1,               -1,                    -1},
														{442,              443,                   444},
														{-1,                -1,                   -1},
														{-1,                -1,                   -1},
														{-1,                -1,                   -1},
														{1484,				   -1,				     -1},
														{-1,				   -1,				     -1},
														{-1,				   -1,				     -1}
													};
	
	///////////////////////////////////////////////////////////////////////////////////////////
	/// GOAT TRAIL PROGRESSION SYSTEM
	///////////////////////////////////////////////////////////////////////////////////////////

	private int _gtCurrentTrackingIndex = 1001;

	private readonly int _gtLevelsPerTier = 5;
	private readonly int _gtMaxPlayerLevel = 40;
	private readonly int _gtStartingPlayerLevel = 20;

	private readonly float[] _gtNuggetHp 			= { 150.0f, 180.0f, 225.0f, 450.0f, 700.0f };
	private readonly float[] _gtNuggetMeleeDps 		= { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
	private readonly float[] _gtNuggetRangedDps 	= { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };

	private readonly string _gtPlayerTier 			= "GT_PlayerTier";

	private int m_CurrentCampIndex = 1001;

	private int m_CurrentGroupIndex = 1001;

    private int m_CurrentForceCompleteIndex = 1;	

	private int m_CurrentObjectIndex = 1;
	private int m_CurrentAreaIndex = 1;

	private int m_MaxPopAllowed = 180;

    public Class mClassVillages = new Class ("Class Villages");

	private int resourceNodeGoldTrickle = 5;
	private int nodeCaptureTime = 5;
	private int nodeNeutralTime = 3;
	private int nodeCaptureSize = 16;

	public List<int> victoryNodeBuildingIDs = new List<int>();
	public List<int> resourceNodeBuildingIDs = new List<int>();

	private int nodeCaptureIDToIgnore = -1;

	private List<int> nodeCaptureGoodTechs = new List<int>()
	{
		1665,
		1644,
		1645,
		1666,
		1653,
		1654,
		1655,
		1656,
		1657,
		1658,
		2526
	};

	private List<int> nodeCaptureEvilTechs = new List<int>()
	{
		1667,
		1651,
		1652,
		1668,
		1659,
		1660,
		1661,
		1662,
		1663,
		1664,
		2526
	};

	private int nodeCaptureCurrentQuestID = -1;

	private string currentNodeLoc = "";

	public void UtilsNC_GlobalObjectives(bool isFlipMode, bool isMapCoop, string cityName)
	{
		if (isFlipMode == true)
		{
			// The check trigger is created inactive and only starts when SetUp fires it, after
			// BigVictoryHelper holds Team1Score minus Team2Score. A 30-point lead is needed, so 45
			// to 15 passes and 44 to 15 does not.
			int bigVictory_CheckID = CreateTrigger("Global_AnyEvil_BigVictory_Check", false, false);
			CreateTrigger("Global_AnyEvil_BigVictory_SetUp", true, false);
				TriggerCondition_QuestVarCheck("Team1Won", "==", 1);
				TriggerEffect_QuestVarCopy("BigVictoryHelper", "Team1Score");
				TriggerEffect_QuestVarModify2("BigVictoryHelper", "-", "Team2Score");
				TriggerEffect_FireEvent(bigVictory_CheckID);

			// SwitchToTrigger sends the conditions and effects that follow to the check trigger,
			// not to the trigger created last.
			SwitchToTrigger(bigVictory_CheckID);
				TriggerCondition_QuestVarCheck("BigVictoryHelper", ">=", 30);
				TriggerEffect_QuestObjectiveComplete(nodeCaptureAnyEvilBigVictoryID, "BIG_VICTORY_COMPLETE");


			CreateTrigger("Global_AnyEvil_NoUpgrades_Check", true, false, false, 2, false, true);
			
			foreach (int tech in nodeCaptureEvilTechs)
			{
				// Tech 2526 is in both the good and evil lists and is left out of this check, so
				// having it does not fail the no-upgrades goal.
				if (tech != 2526)
				{
					// These conditions are all added to one trigger, so the goal only fails when
					// every listed evil tech is active on player 1 together.
					TriggerCondition_TechStatusEquals(1, tech, m_TechStatusActive);
				}
			}
			TriggerEffect_QuestVarSet("Global_AnyEvil_NoUpgrades_Fail", 1);

			CreateTrigger("Global_AnyEvil_NoUpgrades_Complete");
				TriggerCondition_QuestVarCheck("Team1Won", "==", 1);
				TriggerCondition_QuestVarCheck("Global_AnyEvil_NoUpgrades_Fail", "==", 0);
				TriggerEffect_QuestObjectiveComplete(nodeCaptureAnyEvilNoUpgradesID, "NO_UPGRADES_COMPLETE");
				
			if (isMapCoop == true)
			{
				CreateTrigger("Global_AllModes_Evil_Complete");
					TriggerCondition_QuestVarCheck("Team1Won", "==", 1);
					TriggerEffect_QuestObjectiveComplete(nodeCaptureAllCoopEvilID, cityName + "_EVIL_COOP");
			}
				
			CreateTrigger("Global_AllNoTowersFall_Evil_Complete");
				TriggerCondition_QuestVarCheck("Team1Won", "==", 1);
				TriggerCondition_QuestVarCheck("NoTowersLostFail", "==", 0);
				TriggerEffect_QuestObjectiveComplete(nodeCaptureAllNoTowersFallEvilID, cityName + "_EVIL_NOTOWERSFALL");
		}
		else
		{
			CreateTrigger("Global_AnyGood_HeroOnly_Check", true, false, false, 2, false, true);
			
			// One PlayerIsBuilding condition is added per node-capture unit, all on one trigger.
			// The hero-only fail flag only gets set while player 1 is building every one of those
			// units at once.
			foreach (string unit in UtilsCH_GetNodeCaptureUnits(1).Keys)
			{
				TriggerCondition_PlayerIsBuilding(1, unit, ">=", 1);
			}
			TriggerEffect_QuestVarSet("Global_AnyGood_HeroOnly_Fail", 1);

			CreateTrigger("Global_AnyGood_HeroOnly_Complete");
				TriggerCondition_QuestVarCheck("Team1Won", "==", 1);
				TriggerCondition_QuestVarCheck("Global_AnyGood_HeroOnly_Fail", "==", 0);
				TriggerEffect_QuestObjectiveComplete(nodeCaptureAnyGoodHeroOnlyID, "HERO_ONLY_COMPLETE");


			CreateTrigger("Global_AnyGood_OneTreasury_Check", true, false);
				// Owning more than one resource node building counts as a fail, so holding exactly
				// one treasury keeps the goal open. Once the flag is set to 1, nothing shown
				// clears it.
				TriggerCondition_PlayerUnitCount(4, nodeCaptureResourceNodeBuilding, ">", 1);
				TriggerEffect_QuestVarSet("Global_AnyGood_OneTreasury_Fail", 1);				   
    		
			CreateTrigger("Global_AnyGood_OneTreasury_Complete");
				TriggerCondition_QuestVarCheck("Team1Won", "==", 1);
				TriggerCondition_QuestVarCheck("Global_AnyGood_OneTreasury_Fail", "==", 0);
				TriggerEffect_QuestObjectiveComplete(nodeCaptureAnyGoodOneTreasuryID, "ONE_TREASURY_COMPLETE");


			CreateTrigger("Global_AnyGood_NeverBehind_Check");
				// Team 2 being ahead even once marks the never-behind goal as failed for the rest
				// of the match. A tie does not count as behind.
				TriggerCondition_QuestVarCompare("Team2Score", ">", "Team1Score");
				TriggerEffect_QuestVarSet("Global_AnyGood_NeverBehind_Fail", 1);	

			CreateTrigger("Global_AnyGood_NeverBehind_Complete");
				TriggerCondition_QuestVarCheck("Team1Won", "==", 1);
				TriggerCondition_QuestVarCheck("Global_AnyGood_NeverBehind_Fail", "==", 0);			
				TriggerEffect_QuestObjectiveComplete(nodeCaptureAnyGoodNeverBehindID, "NEVER_BEHIND_COMPLETE");

			CreateTrigger("Global_DefendMilestone01_Increment");
				TriggerCondition_QuestVarCheck("Team1Won", "==", 1);
				TriggerEffect_QuestObjectiveComplete(nodeCaptureDefendMilestone01ID, "DEFENSE_COMPLETE");
		}
	}

	public void UtilsCH_SetUpEnemyHeroAbilityTriggers()
	{
		// The on and off triggers fire each other to make a loop. Player 2 having exactly 1 stone
		// turns tech 1647 on, then after 8 seconds it is turned off and that stone is taken away.
		// Any other stone amount stops the loop.
		int on = CreateTrigger("EnemyHeroAbility1On", true, false, false, 3, false, false);
		int off = CreateTrigger("EnemyHeroAbility1Off", false, false, false, 3, false, false);
		SwitchToTrigger(on);
			TriggerCondition_PlayerResourceCount(2, "stone", "==", 1.0f);
			TriggerEffect_SetTechStatus(2, 1647, m_TechStatusActive);
			TriggerEffect_FireEvent(off);

		SwitchToTrigger(off);
			TriggerCondition_Timer(8.0f);
			TriggerEffect_SetTechStatus(2, 1647, 0);
			TriggerEffect_GrantResources(2, "stone", -1);
			TriggerEffect_FireEvent(on);

	}

	public void UtilsCH_PlaceStartingDefendersAtNodes(List<Vector<int>> startingLocs, int numUnits)
	{
		List<string> defenders = Core_GetListOfNodeCaptureUnits(2);

		for (int i = 0; i < startingLocs.Count; i++)
		{
			ObjectDef nodeDefenders = new ObjectDef("StartingDefenders" + i);
				// RandInt(0, 2) picks an index into defenders, so the list needs enough entries
				// for the range RandInt returns. The pick is made once per location while the map
				// is built.
				nodeDefenders.AddItem(defenders[RandInt(0, 2)], numUnits, 3.0f);

			int defenderArmy = CreateArmy(2, "StartingArmy" + i);
				// Location X and Z are given in meters and are turned into map fractions before
				// placement.
				nodeDefenders.PlaceAtLoc(2, XMetersToFraction(startingLocs[i].X), ZMetersToFraction(startingLocs[i].Z));
				AddUnitsToArmy(2, defenderArmy, nodeDefenders.mID);

			CreateTrigger("StartingArmyPlan" + i, true, true);
				TriggerEffect_AICreateDefendPlan(2, defenderArmy, "StartingDefend" + i,
                 GetTriggerLocationString(startingLocs[i].X, startingLocs[i].Z), 20.0f, AIMissionTacticsTypes.Spray, 20.0f);
		}
	}

	public override void Main()
	{
		// Safety check: we need the initialization support stuff turned on before using any of the systems in the Utils.
		UtilsGT_PreInit();

		// Setup a temporary blank message
		SetStatusText("", 0.01f);

		// An empty or missing scenarioFile stops the script before any terrain or player setup.
		// The status text is the only thing shown.
		string file = VariableGet("scenarioFile", "");
		if (string.IsNullOrEmpty(file))
		{
			// no scenario, write "Failed" text and quit
			SetStatusText("Failed to load. Invalid scenarioFile.", 1.0f);
			return;
		}

		// The start of the map.
		GetTerrain("Greek Inland");

		// Load scenario info (player locations)
		InitializeFromScenario(file);

		SetSkipBeautify(true);

		// External Objects
		Class questTargets = new Class("questTargets");
        // The constraint is built against questTargets and the instance is not kept.
        // PlaceExternalObjects then puts objects of that class 30 meters or more apart.
        new ClassDistanceConstraint("quest target constraint", questTargets, 30.0f);
		PlaceExternalObjects(questTargets, 0.0f);

		// Set up the tools.
		UtilsGT_Init();

		// Set up the Player Stuff
		UtilsNC_SetUpPlayers(false);
		// The players need to be set up before the training camp, and PostInitSetup runs last,
		// after both.
		UtilsNC_SetUpTrainingCamp(false, false);

		// The end of the script; things that don't really fit anywhere else.
		PostInitSetup();

		SetStatusText("Done.", 1.0f);
	}

	private void PostInitSetup()
	{
		CreateTrigger("FakeResourceNodes", true, false, true, 4, false, false);
			TriggerCondition_Timer(5.0f);
			// Each time the 5-second timer fires, Player1GoldTrickle goes up by 10, standing in
			// for income from resource nodes.
			TriggerEffect_QuestVarModify("Player1GoldTrickle", "+", 10);

		// 
		// Set up waves to attack the city
		//
		// List of target locations
		List<string> TargetLocs = new List<string>();
		TargetLocs.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_C"));

		// List of spawn locations
		List<string> SpawnLocs = new List<string>();
		SpawnLocs.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_A"));
		SpawnLocs.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_B"));		

		// Create a unit spawn army for each unit type we might take advantage of later on.
		int Team2CavalryArmy = CreateArmy(2, "P2_CavArmy");
		int Team2ArcherArmy = CreateArmy(2, "P2_ArcArmy");
		int Team2InfantryArmy = CreateArmy(2, "P2_InfArmy");

		// List of spawn armies
		List<int> ArmyIDs = new List<int>() { Team2CavalryArmy, Team2ArcherArmy, Team2InfantryArmy };

		// List of matching unit names
		List<string> ArmyUnits = new List<string>() { "No_Cav_WarDog", "No_Arc_Bowman", "No_Inf_Axeman" };

		// The arguments after the unit name are treated as count, repeats and interval. Waves that
		// share a time, such as the ones at 560, 720, 800 and 810 seconds, go out together.
		UtilsWA_SpawnWave(0.0f, 2, "No_Inf_Spearman", 2, 3, 20.0f, SpawnLocs, TargetLocs);		
		UtilsWA_SpawnWave(20.0f, 2, "No_Inf_Spearman", 1, 2, 20.0f, SpawnLocs, TargetLocs);

		// ARCHERS INTRODUCED
		UtilsWA_SpawnWave(60.0f, 2, "No_Arc_Bowman", 4, 3, 17.0f, SpawnLocs, TargetLocs);
		// CAV INTRODUCED
		UtilsWA_SpawnWave(130.0f, 2, "No_Cav_WarDog", 4, 3, 17.0f, SpawnLocs, TargetLocs);
		
		// ARCHERS SECOND WAVE
		UtilsWA_SpawnWave(180.0f, 2, "No_Arc_Bowman", 4, 3, 15.0f, SpawnLocs, TargetLocs);
		// DOGS SECOND WAVE
		UtilsWA_SpawnWave(240.0f, 2, "No_Cav_WarDog", 5, 3, 15.0f, SpawnLocs, TargetLocs);
		
		// AXEMEN INTRODUCED
		UtilsWA_SpawnWave(290.0f, 2, "No_Inf_Axeman", 5, 3, 13.0f, SpawnLocs, TargetLocs);
		// DOGS THIRD WAVE
		UtilsWA_SpawnWave(350.0f, 2, "No_Cav_WarDog", 4, 3, 13.0f, SpawnLocs, TargetLocs);	    
		
		//Final Countdown Area_AB
		UtilsWA_SpawnWave(360.0f, 2, "No_Inf_Axeman", 3, 2, 15.0f, SpawnLocs, TargetLocs);
		UtilsWA_SpawnWave(365.0f, 2, "No_Arc_Bowman", 3, 2, 15.0f, SpawnLocs, TargetLocs);
		UtilsWA_SpawnWave(370.0f, 2, "No_Cav_WarDog", 3, 2, 15.0f, SpawnLocs, TargetLocs);
		
		// ARCHERS THIRD WAVE
		UtilsWA_SpawnWave(410.0f, 2, "No_Arc_Bowman", 5, 3, 13.0f, SpawnLocs, TargetLocs);
		// AXEMEN SECOND WAVE
		UtilsWA_SpawnWave(470.0f, 2, "No_Inf_Axeman", 6, 3, 13.0f, SpawnLocs, TargetLocs);
		// DOGS FOURTH WAVE
		UtilsWA_SpawnWave(520.0f, 2, "No_Cav_WarDog", 5, 3, 13.0f, SpawnLocs, TargetLocs);
		

		// ULFS
		UtilsWA_SpawnWave(560.0f, 2, "No_Inf_Ulfhednar", 6, 2, 20.0f, SpawnLocs, TargetLocs);
		
		
		
		// Conditional WAVES - Spawn extra units if Player 1 has reached pop 10, 20 or 30 by the wave time
		float WaveOffsetTime = 560.0f;
		// Only TargetLocs[0] is passed, so the extra pop-based units all head for the first target
		// area, even if more targets are added to the list.
		ConditionalWaveSpawn(WaveOffsetTime, ArmyUnits, ArmyIDs, SpawnLocs, TargetLocs[0]);		

		// These one-unit waves with no interval go out at the same time as the pop check, so a
		// small push arrives at 560 seconds whatever the player's population.
		UtilsWA_SpawnWave(560.0f, 2, "No_Cav_WarDog", 1, 1, 0.0f, SpawnLocs, TargetLocs);
		UtilsWA_SpawnWave(560.0f, 2, "No_Inf_Axeman", 1, 1, 0.0f, SpawnLocs, TargetLocs);
		UtilsWA_SpawnWave(560.0f, 2, "No_Arc_Bowman", 1, 1, 0.0f, SpawnLocs, TargetLocs);
		
		// AXEMEN THIRD WAVE
		UtilsWA_SpawnWave(590.0f, 2, "No_Inf_Axeman", 7, 2, 13.0f, SpawnLocs, TargetLocs);
		// DOGS FIFTH WAVE
		UtilsWA_SpawnWave(600.0f, 2, "No_Cav_WarDog", 6, 2, 0.0f, SpawnLocs, TargetLocs);
		
		
		// ARCHERS FOURTH WAVE
		UtilsWA_SpawnWave(640.0f, 2, "No_Arc_Bowman", 5, 2, 13.0f, SpawnLocs, TargetLocs);
		// DOGS SIXTH WAVE
		UtilsWA_SpawnWave(690.0f, 2, "No_Cav_WarDog", 4, 1, 0.0f, SpawnLocs, TargetLocs);
		
		// AXEMEN AND ARCHERS FIFTH WAVE
		UtilsWA_SpawnWave(720.0f, 2, "No_Arc_Bowman", 5, 2, 10.0f, SpawnLocs, TargetLocs);
		UtilsWA_SpawnWave(720.0f, 2, "No_Inf_Axeman", 6, 2, 10.0f, SpawnLocs, TargetLocs);
		
		// AXEMEN SIXTH WAVE
		UtilsWA_SpawnWave(750.0f, 2, "No_Inf_Axeman", 6, 2, 10.0f, SpawnLocs, TargetLocs);
		
		// ULFHEDNARS FINAL CHALLENGE + 1 OF EACH
		UtilsWA_SpawnWave(800.0f, 2, "No_Inf_Ulfhednar", 5, 1, 0.0f, SpawnLocs, TargetLocs);
		UtilsWA_SpawnWave(800.0f, 2, "No_Arc_Bowman", 5, 1, 0.0f, SpawnLocs, TargetLocs);		
		UtilsWA_SpawnWave(810.0f, 2, "No_Cav_WarDog", 7, 1, 0.0f, SpawnLocs, TargetLocs);
		
		// ARCHERS FIFTH WAVE
		UtilsWA_SpawnWave(810.0f, 2, "No_Arc_Bowman", 3, 5, 15.0f, SpawnLocs, TargetLocs);
		
		// DOGS SEVENTH WAVE
		UtilsWA_SpawnWave(815.0f, 2, "No_Cav_WarDog", 4, 5, 15.0f, SpawnLocs, TargetLocs);
		
		// ULFHEDNARS SECOND WAVE
		UtilsWA_SpawnWave(820.0f, 2, "No_Inf_Ulfhednar", 3, 5, 8.0f, SpawnLocs, TargetLocs);	
		
		// KABOOOM!
		UtilsWA_SpawnWave(834.0f, 2, "No_Inf_Chief", 1, 1, 0.0f, SpawnLocs, TargetLocs);		

		// Protip - Factory
		CreateTrigger("_FACTORY_PROTIP", true, true);
			TriggerEffect_ShowProtip("TIP_B04_Factory_Intro", "NPC_CityDefenseFactory");

		// Protip - Factory Upgrades
		CreateTrigger("_FACTORY_SELECT_PROTIP", true, false, false, 4, false, false);
			// This trigger does not fire just once, so the upgrade protip can show again each time
			// the factory is selected.
			TriggerCondition_UnitTypeSelected("NPC_CityDefenseFactory");	    
			TriggerEffect_ShowProtip("TIP_B04_Factory_Upgrades");
		
	}

	private void ConditionalWaveSpawn(float fDelay, List<string> UnitNames, List<int> ArmyID, List<string> SpawnLocations, string TargetLocation)
	{
		// Set up a pop counter var that we're going to use to determine how many units get spawned per wave.
		CreateTrigger("_QVar_PopSetup", true, true, false, 4, false, false);
			// PopVar starts at -1 so none of the SpawnOffPop triggers, which need at least 1, can
			// fire before the timed pop check runs.
			TriggerEffect_QuestVarSet("PopVar", -1);

		// 10 Pop
		CreateTrigger("PopCheck_OnTime_10", true, true, false, 4, false, false);
			// The three pop checks share one timer, so PopVar ends at the highest threshold met
			// when it fires. With 25 pop, the 10 and 20 checks pass and PopVar ends at 2, assuming
			// the checks run in the order they were created.
			TriggerCondition_Timer(fDelay);
			TriggerCondition_PlayerPopulation(1, ">=", 10);
			TriggerEffect_QuestVarSet("PopVar", 1);

		// 20 Pop
		CreateTrigger("PopCheck_OnTime_20", true, true, false, 4, false, false);
			TriggerCondition_Timer(fDelay);
			TriggerCondition_PlayerPopulation(1, ">=", 20);
			TriggerEffect_QuestVarSet("PopVar", 2);

		// 30 Pop
		CreateTrigger("PopCheck_OnTime_30", true, true, false, 4, false, false);
			TriggerCondition_Timer(fDelay);
			TriggerCondition_PlayerPopulation(1, ">=", 30);
			TriggerEffect_QuestVarSet("PopVar", 3);		

		//Set this up so the spawn doesn't happen 
		CreateTrigger("PopCheck_OutOfTime", true, true, false, 4, false, false);
			// Four seconds after fDelay this sets PopVar to -5, below every spawn threshold, so a
			// population reached after the window can no longer cause extra spawns.
			TriggerCondition_Timer(fDelay + 4);
			TriggerEffect_QuestVarSet("PopVar", -5);
		
		// Based on the value of PopVar - spawn additional units for each pop threshold reached
			      
		// 10 Pop						   
		CreateTrigger("SpawnOffPop_10", true, true, false, 4, false, false);
			// These triggers check PopVar, not the population itself, so the extra spawns only
			// depend on the snapshot taken inside the fDelay window.
			TriggerCondition_QuestVarCheck("PopVar", ">=", 1);			
			// 10 Pop
			for (int i = 0; i < ArmyID.Count; i++)
			{
				// RandInt(0,1) is drawn here while the script builds the trigger, not when it
				// fires, so each army keeps one fixed spawn area from the two in SpawnLocations.
				// It assumes SpawnLocations holds at least two entries and that ArmyID and
				// UnitNames line up index for index.
				int SpawnIndex = RandInt(0,1);    			   				
				TriggerEffect_ArmyDeploy(2, ArmyID[i], UnitNames[i], SpawnLocations[SpawnIndex], 1);
				TriggerEffect_ArmyMove(2, ArmyID[i], TargetLocation, "true");			
			}
			
		// 20 Pop
		CreateTrigger("SpawnOffPop_20", true, true, false, 4, false, false);
			// The spawn triggers add up. At PopVar 3, all three fire and each army gets 1 + 2 + 3
			// = 6 extra units, sent to the single TargetLocation.
			TriggerCondition_QuestVarCheck("PopVar", ">=", 2);			
			for (int i = 0; i < ArmyID.Count; i++)
			{
				int SpawnIndex = RandInt(0,1);    			   				
				TriggerEffect_ArmyDeploy(2, ArmyID[i], UnitNames[i], SpawnLocations[SpawnIndex], 2);
				TriggerEffect_ArmyMove(2, ArmyID[i], TargetLocation, "true");			
			}
			
		// 30 Pop
		CreateTrigger("SpawnOffPop_30", true, true, false, 4, false, false);
			TriggerCondition_QuestVarCheck("PopVar", ">=", 3);			
			for (int i = 0; i < ArmyID.Count; i++)
			{
				int SpawnIndex = RandInt(0,1);    			   				
				TriggerEffect_ArmyDeploy(2, ArmyID[i], UnitNames[i], SpawnLocations[SpawnIndex], 3);
				TriggerEffect_ArmyMove(2, ArmyID[i], TargetLocation, "true");			
			}

	}
}
