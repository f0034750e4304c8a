/*
 * Drives a two-plate display. show makes the top plate full size and has the bottom plate shown on
 * a 0.1 schedule. hide schedules the top plate away at 0 and the bottom at 0.2. setVisible snaps
 * both plates to full or zero size, putting them at z +delta when hidden and -delta when visible.
 */
using UnityEngine;

public class SingleNumber : MonoBehaviour 
{
	public Plate	topPlate;
	public Plate	bottomPlate;
	
	private float	delta = 0.01f;
	
	public void show()
	{
		topPlate.makeSize(1f);
		topPlate.setZ(0f);
		bottomPlate.setZ(0f);
		bottomPlate.makeSize(0f);
		
		bottomPlate.scheduledShow(0.1f);
	}
	
	public void setVisible(bool flag)
	{
		if(!flag)
		{
			topPlate.makeSize(0f);
			bottomPlate.makeSize(0f);
			
			topPlate.setZ(delta);
			bottomPlate.setZ(delta);
		}
		else
		{
			topPlate.makeSize(1f);
			bottomPlate.makeSize(1f);
			
			topPlate.setZ(-delta);
			bottomPlate.setZ(-delta);
		}
	}
	
	public void hide()
	{
		topPlate.scheduledHide(0f);
		topPlate.setZ(-delta);
		bottomPlate.setZ(0f);
		bottomPlate.scheduledHide(0.2f);
	}
	
	// Use this for initialization
	private void Start()
	{
	}
	
	// Update is called once per frame
	private void Update()
	{
	
	}
}
