/// <summary>
/// The screens, in the order of GUIController.screens. NONE comes before any screen is shown.
/// </summary>
public enum ScreenType {
	NONE,
	MAIN,
	IN_GAME,
	END_SCREEN,
	SHOP
}
