/*
 * Seven contrast threshold modes numbered 0 to 6: three adaptive sensitivities, one fixed value,
 * and three variants named after models.
 */
namespace SolvaRix
{
	public enum hsContrastThresholdMode
	{
		hsContrastThresholdAdaptiveLowSensitivity = 0,
		hsContrastThresholdAdaptiveNormalSensitivity = 1,
		hsContrastThresholdAdaptiveHighSensitivity = 2,
		hsContrastThresholdFixedValue = 3,
		hsContrastThresholdModelsMode = 4,
		hsContrastThresholdModelsValue = 5,
		hsContrastThresholdModelsValueAndMode = 6
	}
}
