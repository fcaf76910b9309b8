/*
 * Three graphic output modes from none (0) to matched model (2).
 */
namespace SolvaRix
{
	public enum hsLocatorOutputMode
	{
		hsNoGraphics = 0,
		hsTransformedModel = 1,
		hsMatchedModel = 2
	}
}
