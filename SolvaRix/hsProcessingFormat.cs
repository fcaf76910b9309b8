/*
 * Two processing formats: native (0) and greyscale (1).
 */
namespace SolvaRix
{
	public enum hsProcessingFormat
	{
		hsProcessingFormatNative = 0,
		hsProcessingFormatGreyScale = 1
	}
}
