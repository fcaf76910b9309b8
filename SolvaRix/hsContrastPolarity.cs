/*
 * Four contrast polarity choices numbered 0 to 3.
 */
namespace SolvaRix
{
	public enum hsContrastPolarity
	{
		hsContrastPolarityNormal = 0,
		hsContrastPolarityReverse = 1,
		hsContrastPolarityNormalAndReverse = 2,
		hsContrastPolarityDontCare = 3
	}
}
