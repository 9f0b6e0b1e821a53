/*
 * User marital status values, numbered from zero to four.
 */
namespace FyberPlugin
{
	/// <summary>User's marital status.</summary>
	public enum UserMaritalStatus
	{
		single = 0,
		relationship = 1,
		married = 2,
		divorced = 3,
		engaged = 4,
	}
}
