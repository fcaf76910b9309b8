/*
 * Five feature selection levels from none (0) to all (4).
 */
namespace SolvaRix
{
	public enum hsModelFeatureSelection
	{
		hsFeatureSelectionNone = 0,
		hsFeatureSelectionLess = 1,
		hsFeatureSelectionNormal = 2,
		hsFeatureSelectionMore = 3,
		hsFeatureSelectionAll = 4
	}
}
