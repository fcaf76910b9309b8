/*
 * Nine length units numbered 0 to 8; the last is the calibration unit.
 */
namespace SolvaRix
{
	public enum hsUnitsLength
	{
		hsMeter = 0,
		hsCentimeter = 1,
		hsMillimeter = 2,
		hsMicron = 3,
		hsYard = 4,
		hsFoot = 5,
		hsInch = 6,
		hsMil = 7,
		hsCalibrationUnit = 8
	}
}
