/*
 * Two-state toggle that shows onButton or offButton and reports the new state to the SwitchOption
 * handler. That handler is given to init, which must run before handleOn or handleOff.
 */
using UnityEngine;

public class SwitchButton : MonoBehaviour 
{
	public GameObject 		onButton;
	public GameObject 		offButton;
	
	protected SwitchOption	switchHandler;
	protected bool			switchedOn=true;
	
	public void init(bool ison,SwitchOption switchH)
	{
		switchHandler = switchH;
		setState(ison);
	}
	
	protected void setState(bool ison)
	{
		switchedOn = ison;
		
		onButton.SetActive(switchedOn);
		offButton.SetActive(!switchedOn);
	}
	
	public void handleOff()
	{
		setState(false);
		// The handler is called even when the state did not change.
		switchHandler(switchedOn);
	}
	
	public void handleOn()
	{
		setState(true);
		switchHandler(switchedOn);
	}
}
