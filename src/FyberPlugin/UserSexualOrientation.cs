/*
 * User sexual orientation values, with unknown last at value three.
 */
namespace FyberPlugin
{
	/// <summary>User's sexual orientation.</summary>
	public enum UserSexualOrientation
	{
		straight = 0,
		bisexual = 1,
		gay = 2,
		unknown = 3,
	}
}
