/*
 * Answers input queries from the arrow keys. The pressed methods use GetKeyDown, which is true
 * only in the frame a key goes down, while the hold methods use GetKey, which is true for every
 * frame it stays down.
 */
using UnityEngine;

public class KeyboardInputHandler : InputHandler
{
	public override bool leftPressed()
	{
		return Input.GetKeyDown(KeyCode.LeftArrow);
	}
	
    public override bool leftHold()
    {
        return Input.GetKey(KeyCode.LeftArrow);
    }
	
	public override bool rightPressed()
	{
		return Input.GetKeyDown(KeyCode.RightArrow);
	}

    public override bool rightHold()
    {
        return Input.GetKey(KeyCode.RightArrow);
    }
    
    public override bool upPressed()
	{
		return Input.GetKeyDown(KeyCode.UpArrow);
	}
	
	public override bool downPressed()
	{
		return Input.GetKeyDown(KeyCode.DownArrow);
	}
}
