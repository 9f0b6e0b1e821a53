/// <summary>
/// Holds the game's config tables; Init loads the level table from Resources/ConfigManChoi.
/// </summary>
public class ConfigManager : Singleton<ConfigManager>
{
    public ConfigManChoi configManchoi = new ConfigManChoi();

    public void Init()
    {
        configManchoi.LoadFromAssetPath(configManchoi.GetName());
    }
}
