// Stand-in for the Gametel game pad's plug-in: its buttons, as the host feeds them (UnityEngine.Engine.pad).
using UnityEngine;

public static class Gametel
{
	internal static Buttons buttons = new Buttons();

	public static bool GetKey(int button) => buttons.held(button);

	public static bool GetKeyDown(int button) => buttons.down(button);
}
