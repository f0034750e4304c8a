/// <summary>
/// In the order of ItemsGridObject.stateObjects.
/// </summary>
public enum GridItemState {
	LOCKED,
	LOCKED_SELECTED,
	UNLOCKED,
	UNLOCKED_SELECTED
}
