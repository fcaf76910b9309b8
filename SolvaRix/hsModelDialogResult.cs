/*
 * Named values start at 1, so the default of 0 matches neither OK nor Cancel.
 */
namespace SolvaRix
{
	public enum hsModelDialogResult
	{
		hsResultOK = 1,
		hsResultCancel = 2
	}
}
