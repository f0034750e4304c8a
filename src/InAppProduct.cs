/// <summary>
/// The star packs of the stars panel; GameEngine's product arrays are indexed by it.
/// </summary>
public enum InAppProduct {
	STARS_SMALL,
	STARS_MEDIUM,
	STARS_LARGE
}
