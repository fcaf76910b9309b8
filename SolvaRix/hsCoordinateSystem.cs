/*
 * Four coordinate systems, image 0 to tool 3.
 */
namespace SolvaRix
{
	public enum hsCoordinateSystem
	{
		hsCoordinateSystemImage = 0,
		hsCoordinateSystemWorld = 1,
		hsCoordinateSystemObject = 2,
		hsCoordinateSystemTool = 3
	}
}
