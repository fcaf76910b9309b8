/*
 * Angle units: radians are 0 and degrees are 1.
 */
namespace SolvaRix
{
	public enum hsUnitsOrientation
	{
		hsRadian = 0,
		hsDegree = 1
	}
}
