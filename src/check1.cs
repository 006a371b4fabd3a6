/*
 * Sets the shared static flag while a collider stays in this trigger; check reads it.
 */
using UnityEngine;

public class check1 : MonoBehaviour 
{
	public static bool flag=true;
	void OnTriggerStay(Collider other)
	{
		flag = true;
	}
	void OnTriggerExit(Collider other)
	{
		flag = false;
	}

	void Start () 
	{
		flag = false;
	}
}
