/*
 * Selects outline (0) or detail (1) edge paths in the editor methods.
 */
namespace SolvaRix
{
	public enum hsModelScene
	{
		hsModelSceneOutline = 0,
		hsModelSceneDetail = 1
	}
}
