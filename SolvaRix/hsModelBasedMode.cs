/*
 * Two modes: absolute is 0, relative is 1.
 */
namespace SolvaRix
{
	public enum hsModelBasedMode
	{
		hsAbsolute = 0,
		hsRelative = 1
	}
}
