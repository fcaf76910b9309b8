/*
 * Two named negative values, -2 for all models and -1 for custom contour parameters.
 */
namespace SolvaRix
{
	public enum hsContourParameters
	{
		hsContourParametersAllModels = -2,
		hsContourParametersCustom = -1
	}
}
