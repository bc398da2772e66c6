using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
	// The objectives that UtilsNC_GlobalObjectives completes.
	private int nodeCaptureAnyEvilBigVictoryID = 1;
	private int nodeCaptureAnyEvilNoUpgradesID = 2;
	private int nodeCaptureAllCoopEvilID = 3;
	private int nodeCaptureAllNoTowersFallEvilID = 4;
	private int nodeCaptureAnyGoodHeroOnlyID = 5;
	private int nodeCaptureAnyGoodOneTreasuryID = 6;
	private int nodeCaptureAnyGoodNeverBehindID = 7;
	private int nodeCaptureDefendMilestone01ID = 8;

	// The resource node (treasury) building.
	private string nodeCaptureResourceNodeBuilding = "NPC_ResourceNode";

	public void UtilsGT_PreInit()
	{
		// The level is kept within the starting and max levels, so the tier runs 0 to 4, one per
		// entry of the nugget arrays.
		int level = int.Parse(VariableGet("playerLevel", _gtStartingPlayerLevel.ToString()));
		level = Math.Clamp(level, _gtStartingPlayerLevel, _gtMaxPlayerLevel);

		CreateTrigger("GT_PreInit", true, true);
			TriggerEffect_QuestVarSet(_gtPlayerTier, (level - _gtStartingPlayerLevel) / _gtLevelsPerTier);
	}

	public void UtilsGT_Init()
	{
		for (int tier = 0; tier < _gtNuggetHp.Length; tier++)
		{
			CreateTrigger("GT_Tracking" + _gtCurrentTrackingIndex++, true, true);
				TriggerCondition_QuestVarCheck(_gtPlayerTier, "==", tier);
				TriggerEffect_SetNuggetStats(_gtNuggetHp[tier], _gtNuggetMeleeDps[tier], _gtNuggetRangedDps[tier]);
		}
	}

	public void UtilsNC_SetUpPlayers(bool isMapCoop)
	{
		CreateTrigger("NC_SetUpPlayers", true, true);
		for (int player = 1; player <= (isMapCoop ? 4 : 2); player++)
		{
			foreach (int tech in m_TechData_Start)
			{
				TriggerEffect_SetTechStatus(player, tech, m_TechStatusActive);
			}
		}
	}

	public void UtilsNC_SetUpTrainingCamp(bool isFlipMode, bool isMapCoop)
	{
		// In flip mode the player's side is the evil one: the evil no-upgrades objective checks
		// those techs on player 1.
		List<int> techs = isFlipMode ? nodeCaptureEvilTechs : nodeCaptureGoodTechs;

		// Player 1, and player 3 on a coop map.
		for (int player = 1; player <= (isMapCoop ? 3 : 1); player += 2)
		{
			CreateTrigger("NC_TrainingCamp" + m_CurrentCampIndex++, true, true);
			foreach (int tech in techs)
			{
				TriggerEffect_SetTechStatus(player, tech, m_TechStatusObtainable);
			}
		}
	}

	public string UtilsAH_ConvertAreaToTriggerString(string areaName)
	{
		Vector<int> loc = GetScenarioAreaLocation(areaName);
		return GetTriggerLocationString(loc.X, loc.Z);
	}

	public void UtilsWA_SpawnWave(float time, int player, string unitName, int count, int repeats, float interval, List<string> spawnLocations, List<string> targetLocations)
	{
		int group = m_CurrentGroupIndex++;
		int army = CreateArmy(player, "WA_Army" + group);

		// One run-once trigger per repeat, interval seconds apart, each from a spawn picked at random
		// to a target picked at random.
		for (int r = 0; r < repeats; r++)
		{
			CreateTrigger("WA_Wave" + group + "_" + r, true, true);
				TriggerCondition_Timer(time + r * interval);
				TriggerEffect_ArmyDeploy(player, army, unitName, spawnLocations[RandInt(0, spawnLocations.Count - 1)], count);
				TriggerEffect_ArmyMove(player, army, targetLocations[RandInt(0, targetLocations.Count - 1)], "true");
		}
	}

	public Dictionary<string, int> UtilsCH_GetNodeCaptureUnits(int player)
	{
		// Node-capture unit name to the population it takes; cavalry takes 2. The even players (2, 4)
		// field the units the waves send, the odd players (1, 3) the city's.
		if (player % 2 == 0)
		{
			return new Dictionary<string, int>() { { "No_Inf_Spearman", 1 }, { "No_Arc_Bowman", 1 }, { "No_Cav_WarDog", 2 } };
		}
		return new Dictionary<string, int>() { { "Gr_Inf_Hoplite", 1 }, { "Gr_Arc_Toxotes", 1 }, { "Gr_Cav_Hippikon", 2 } };
	}

	public List<string> Core_GetListOfNodeCaptureUnits(int player)
	{
		return new List<string>(UtilsCH_GetNodeCaptureUnits(player).Keys);
	}
}
