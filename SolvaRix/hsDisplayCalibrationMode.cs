/*
 * Three display calibration modes numbered 0 to 2.
 */
namespace SolvaRix
{
	public enum hsDisplayCalibrationMode
	{
		hsDisplayUncalibrated = 0,
		hsDisplayCalibrated = 1,
		hsDisplayUserSelected = 2
	}
}
