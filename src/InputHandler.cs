/*
 * Declares per-frame direction queries that each concrete input handler answers from its own keys.
 */
using UnityEngine;

public abstract class InputHandler : MonoBehaviour
{
	public abstract bool leftPressed();
	public abstract bool rightPressed();
	public abstract bool upPressed();
	public abstract bool downPressed();
	
	public abstract bool leftHold();
	public abstract bool rightHold();
}
