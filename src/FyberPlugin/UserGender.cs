/*
 * User gender values: male, female or other, numbered zero to two.
 */
namespace FyberPlugin
{
	/// <summary>User's gender.</summary>
	public enum UserGender
	{
		male = 0,
		female = 1,
		other = 2,
	}
}
