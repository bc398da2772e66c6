// Stand-in for the game's random map API. It records what the script asks for (status text,
// variables, triggers with their conditions and effects, and a log line per map action) and
// runs no game: no trigger is evaluated and no object placement is computed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public class Vector<T>
{
	public T X;
	public T Z;

	public Vector(T x, T z)
	{
		X = x;
		Z = z;
	}
}

public class Class
{
	public string mName;

	public Class(string name)
	{
		mName = name;
	}
}

public class ClassDistanceConstraint
{
	// The caller does not keep the constraint, so it logs itself when made.
	public ClassDistanceConstraint(string name, Class constrainedClass, float minDistance)
	{
		RandomMap.Current.Log.Add("Constraint " + name + ": " + constrainedClass.mName + " at least " + RandomMap.Text(minDistance) + " m apart");
	}
}

public class ObjectDef
{
	public int mID;
	public string mName;
	private List<string> m_Items = new List<string>();

	public ObjectDef(string name)
	{
		mName = name;
		mID = RandomMap.Current.NextObjectID++;
	}

	public void AddItem(string unitName, int count, float clusterDistance)
	{
		m_Items.Add(unitName + " x " + count);
	}

	public void PlaceAtLoc(int player, float xFraction, float zFraction)
	{
		RandomMap.Current.Log.Add("Place " + mName + " (" + string.Join(", ", m_Items) + ") player " + player + " at (" + RandomMap.Text(xFraction) + ", " + RandomMap.Text(zFraction) + ")");
	}
}

public class TerrainData
{
}

public class AnimalCollective
{
}

public class TerrainPickerRegionType
{
}

public enum AIMissionTacticsTypes
{
	Spray
}

public class Trigger
{
	public int ID;
	public string Name;
	public bool Active;
	public bool RunOnce;
	public bool Loop;
	public int Priority;
	public bool Flag6;
	public bool Flag7;
	public List<string> Conditions = new List<string>();
	public List<string> Effects = new List<string>();

	public override string ToString()
	{
		return ID + " " + Name + " (active " + Active + ", runOnce " + RunOnce + ", loop " + Loop + ", priority " + Priority + ", " + Flag6 + ", " + Flag7 + ")";
	}
}

public abstract class RandomMap
{
	// The stand-in map is square, this many meters a side.
	public const int MapSizeMeters = 400;

	// The map being built: ObjectDef and ClassDistanceConstraint are made without one and log to it.
	public static RandomMap Current;

	public string StatusText = "";
	public Dictionary<string, string> Variables = new Dictionary<string, string>();
	public List<Trigger> Triggers = new List<Trigger>();
	public List<string> Log = new List<string>();
	public int NextObjectID = 1;

	private Dictionary<string, Vector<int>> m_Areas = new Dictionary<string, Vector<int>>();
	private Trigger m_CurrentTrigger;
	private int m_NextArmyID = 1;
	private Random m_Random = new Random();

	protected RandomMap()
	{
		Current = this;
	}

	public abstract void Main();

	public static string Text(object value)
	{
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	public void SetStatusText(string text, float time)
	{
		StatusText = text;
	}

	public string VariableGet(string name, string defaultValue)
	{
		string value;
		return Variables.TryGetValue(name, out value) ? value : defaultValue;
	}

	// Both ends are included.
	public int RandInt(int min, int max)
	{
		return m_Random.Next(min, max + 1);
	}

	public void GetTerrain(string name)
	{
		Log.Add("Terrain " + name);
	}

	// The scenario file holds one named area a line: NAME X Z, in meters.
	public void InitializeFromScenario(string file)
	{
		foreach (string line in File.ReadAllLines(file))
		{
			string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 3)
				m_Areas[parts[0]] = new Vector<int>(int.Parse(parts[1]), int.Parse(parts[2]));
		}
		Log.Add("Scenario " + file + " (" + m_Areas.Count + " areas)");
	}

	public Vector<int> GetScenarioAreaLocation(string areaName)
	{
		return m_Areas[areaName];
	}

	public void SetSkipBeautify(bool skip)
	{
		Log.Add("Skip beautify " + skip);
	}

	public void PlaceExternalObjects(Class objectClass, float height)
	{
		Log.Add("External objects " + objectClass.mName + " at height " + Text(height));
	}

	public int CreateArmy(int player, string name)
	{
		int id = m_NextArmyID++;
		Log.Add("Army " + id + " " + name + " player " + player);
		return id;
	}

	public void AddUnitsToArmy(int player, int armyID, int objectDefID)
	{
		Log.Add("Army " + armyID + " player " + player + " gets the units of object " + objectDefID);
	}

	public float XMetersToFraction(int meters)
	{
		return (float)meters / MapSizeMeters;
	}

	public float ZMetersToFraction(int meters)
	{
		return (float)meters / MapSizeMeters;
	}

	public string GetTriggerLocationString(int x, int z)
	{
		return x + ",0," + z;
	}

	// Callers show the meaning of the first four settings; the last two are recorded as given.
	public int CreateTrigger(string name, bool active = true, bool runOnce = true, bool loop = false, int priority = 4, bool flag6 = false, bool flag7 = false)
	{
		m_CurrentTrigger = new Trigger() { ID = Triggers.Count + 1, Name = name, Active = active, RunOnce = runOnce, Loop = loop, Priority = priority, Flag6 = flag6, Flag7 = flag7 };
		Triggers.Add(m_CurrentTrigger);
		return m_CurrentTrigger.ID;
	}

	public void SwitchToTrigger(int id)
	{
		m_CurrentTrigger = Triggers[id - 1];
	}

	private void Condition(string name, params object[] args)
	{
		m_CurrentTrigger.Conditions.Add(name + "(" + string.Join(", ", Array.ConvertAll(args, Text)) + ")");
	}

	private void Effect(string name, params object[] args)
	{
		m_CurrentTrigger.Effects.Add(name + "(" + string.Join(", ", Array.ConvertAll(args, Text)) + ")");
	}

	public void TriggerCondition_QuestVarCheck(string questVar, string op, int value) { Condition("QuestVarCheck", questVar, op, value); }
	public void TriggerCondition_QuestVarCompare(string questVar, string op, string otherQuestVar) { Condition("QuestVarCompare", questVar, op, otherQuestVar); }
	public void TriggerCondition_TechStatusEquals(int player, int tech, int status) { Condition("TechStatusEquals", player, tech, status); }
	public void TriggerCondition_PlayerIsBuilding(int player, string unitName, string op, int count) { Condition("PlayerIsBuilding", player, unitName, op, count); }
	public void TriggerCondition_PlayerUnitCount(int player, string unitName, string op, int count) { Condition("PlayerUnitCount", player, unitName, op, count); }
	public void TriggerCondition_PlayerResourceCount(int player, string resource, string op, float amount) { Condition("PlayerResourceCount", player, resource, op, amount); }
	public void TriggerCondition_PlayerPopulation(int player, string op, int population) { Condition("PlayerPopulation", player, op, population); }
	public void TriggerCondition_Timer(float seconds) { Condition("Timer", seconds); }
	public void TriggerCondition_UnitTypeSelected(string unitName) { Condition("UnitTypeSelected", unitName); }

	public void TriggerEffect_QuestVarSet(string questVar, int value) { Effect("QuestVarSet", questVar, value); }
	public void TriggerEffect_QuestVarCopy(string questVar, string fromQuestVar) { Effect("QuestVarCopy", questVar, fromQuestVar); }
	public void TriggerEffect_QuestVarModify(string questVar, string op, int value) { Effect("QuestVarModify", questVar, op, value); }
	public void TriggerEffect_QuestVarModify2(string questVar, string op, string otherQuestVar) { Effect("QuestVarModify2", questVar, op, otherQuestVar); }
	public void TriggerEffect_QuestObjectiveComplete(int objectiveID, string objectiveName) { Effect("QuestObjectiveComplete", objectiveID, objectiveName); }
	public void TriggerEffect_FireEvent(int triggerID) { Effect("FireEvent", triggerID); }
	public void TriggerEffect_SetTechStatus(int player, int tech, int status) { Effect("SetTechStatus", player, tech, status); }
	public void TriggerEffect_GrantResources(int player, string resource, float amount) { Effect("GrantResources", player, resource, amount); }
	public void TriggerEffect_SetNuggetStats(float hitPoints, float meleeDps, float rangedDps) { Effect("SetNuggetStats", hitPoints, meleeDps, rangedDps); }
	public void TriggerEffect_ArmyDeploy(int player, int armyID, string unitName, string location, int count) { Effect("ArmyDeploy", player, armyID, unitName, location, count); }
	public void TriggerEffect_ArmyMove(int player, int armyID, string location, string attackMove) { Effect("ArmyMove", player, armyID, location, attackMove); }
	public void TriggerEffect_AICreateDefendPlan(int player, int armyID, string planName, string location, float radius, AIMissionTacticsTypes tactics, float engageRange) { Effect("AICreateDefendPlan", player, armyID, planName, location, radius, tactics, engageRange); }

	public void TriggerEffect_ShowProtip(string protip, string unitName = null)
	{
		if (unitName == null)
			Effect("ShowProtip", protip);
		else
			Effect("ShowProtip", protip, unitName);
	}
}
