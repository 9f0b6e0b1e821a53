/*
 * A tab-delimited record of ID and level content that skips one header line. It is loaded into a
 * table that rebuilds its ID index after loading.
 */
using GFramework;
using UnityEngine;
using FileHelpers;


[IgnoreFirst(1)]
[DelimitedRecord("\t")]
public class LevelContents
{
	public int ID;
	public string LvevelContent;
	
}

public class ConfigCreateLevel : GConfigDataTable<LevelContents>
{
	public ConfigCreateLevel() : base("ConfigCreateLevel") {}
	
	protected override void OnDataLoaded ()
	{
		RebuildIndexField<int>("ID");
	}

	public LevelContents GetLevelContent(int level)
	{
		return FindRecordByIndex<int>("ID", level);
	}
	
	
}
