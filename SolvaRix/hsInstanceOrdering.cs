/*
 * Fifteen instance ordering keys numbered 0 to 14. Values 9 to 14 are Precise counterparts of
 * orderings 1 to 4, 6 and 7.
 */
namespace SolvaRix
{
	public enum hsInstanceOrdering
	{
		hsEvidence = 0,
		hsLeftToRight = 1,
		hsRightToLeft = 2,
		hsTopToBottom = 3,
		hsBottomToTop = 4,
		hsQuality = 5,
		hsDistanceImage = 6,
		hsDistanceWorld = 7,
		hsShadingConsistency = 8,
		hsLeftToRightPrecise = 9,
		hsRightToLeftPrecise = 10,
		hsTopToBottomPrecise = 11,
		hsBottomToTopPrecise = 12,
		hsDistanceImagePrecise = 13,
		hsDistanceWorldPrecise = 14
	}
}
