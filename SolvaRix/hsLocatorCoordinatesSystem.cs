/*
 * Image is 0 and World 1 implicitly, while Tool is 3; value 2 has no name here.
 */
namespace SolvaRix
{
	public enum hsLocatorCoordinatesSystem
	{
		hsLocatorImage,
		hsLocatorWorld,
		hsLocatorTool = 3
	}
}
