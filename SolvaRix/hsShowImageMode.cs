/*
 * Three image display modes: normal, dim and bright, numbered 0 to 2.
 */
namespace SolvaRix
{
	public enum hsShowImageMode
	{
		hsShowImageModeNormal = 0,
		hsShowImageModeDim = 1,
		hsShowImageModeBright = 2
	}
}
