/*
 * Maps left and right to keyboard letters or numbered Gametel controller keys. A direction is
 * reported when any of its three letters or three Gametel keys is down (hold) or went down this
 * frame (pressed). Up and down always return false, so this handler gives only horizontal
 * navigation.
 */
using UnityEngine;

public class GametelInputHandler : InputHandler
{
    public override bool leftHold()
    {
        return Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.H) || Input.GetKey(KeyCode.J) || Gametel.GetKey(2) || Gametel.GetKey(4) || Gametel.GetKey(5);
    }
    
    public override bool leftPressed()
    {
		return Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.H) || Input.GetKeyDown(KeyCode.J) || Gametel.GetKeyDown(2) || Gametel.GetKeyDown(4) || Gametel.GetKeyDown(5);
    }

    public override bool rightHold()
    {
        return Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.L) || Input.GetKey(KeyCode.K) || Gametel.GetKey(3) || Gametel.GetKey(9) || Gametel.GetKey(10);
    }
    
    public override bool rightPressed()
    {
        return Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.L) || Input.GetKeyDown(KeyCode.K) || Gametel.GetKeyDown(3) || Gametel.GetKeyDown(9) || Gametel.GetKeyDown(10);
    }

    public override bool upPressed()
    {
    	return false;
    }
    
    public override bool downPressed()
    {
    	return false;
    }
}
