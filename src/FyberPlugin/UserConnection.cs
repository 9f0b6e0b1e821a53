namespace FyberPlugin
{
	/// <summary>User connection type.</summary>
	public enum UserConnection
	{
		wifi = 0,
		three_g = 1,
	}
}
