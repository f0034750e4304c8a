/// <summary>
/// Told the new state of a SwitchButton.
/// </summary>
public delegate void SwitchOption(bool flag);
