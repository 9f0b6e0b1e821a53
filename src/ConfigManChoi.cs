/*
 * The tab-delimited level record skips one header line, blank lines and lines starting with //.
 * Its table rebuilds an ID index after loading for lookups.
 */
using System;
using GFramework;
using UnityEngine;
using FileHelpers;

[IgnoreFirst(1)]
[IgnoreCommentedLines("//")]
[IgnoreEmptyLines]
[DelimitedRecord("\t")]
public class ManChoi
{
	public int ID;
	public string Name;
	public int Type;
	public int BonusPoint;
	
	public string GameLevelContent;
	public string imageLevel;
	public string winLevel;
}

public class ConfigManChoi : GConfigDataTable<ManChoi>
{
	public ConfigManChoi() : base("ConfigManChoi") {}
	
	protected override void OnDataLoaded ()
	{
		RebuildIndexField<int>("ID");
	}
	
	/// <summary>
	/// Get a ManChoi by its level.
	/// </summary>
	public ManChoi GetManChoi(int level)
	{
		// Searches the ID column, so level must equal a record's ID value, not its row position.
		return FindRecordByIndex<int>("ID", level);
	}
	
	
}
