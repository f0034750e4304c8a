/*
 * Shows one of two child objects to mark an indicator as current or not: true activates current
 * and hides normal, false does the reverse.
 */
using UnityEngine;

public class Dot : MonoBehaviour 
{
	public GameObject	current;
	public GameObject	normal;
	
	public void setCurrent(bool flag)
	{
		if(flag)
		{
			if(!current.activeInHierarchy)
			{
				current.SetActive(true);
			}
			
			if(normal.activeInHierarchy)
			{
				normal.SetActive(false);
			}
		}
		else
		{
			if(current.activeInHierarchy)
			{
				current.SetActive(false);
			}
			
			if(!normal.activeInHierarchy)
			{
				normal.SetActive(true);
			}
		}
	}
}
