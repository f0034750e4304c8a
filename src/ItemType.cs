/// <summary>
/// The kind of a shop item; also the index of its shop tab and of the engine's selected items.
/// </summary>
public enum ItemType {
	PLAYER,
	HAT
}
