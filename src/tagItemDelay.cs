/*
 * Holds an item name, a GameObject, three update callbacks and a Hashtable of arguments, with no
 * behavior.
 */
using System.Collections;
using UnityEngine;

public class tagItemDelay
{
	public string							strItemName;
	public GameObject					 	objInsTemp;
	public OnItemUpdateFuc					fucOrdinary;
	public OnItemUpdateFucAutoInit			fucAutoInit;
	public OnItemUpdateFucParams			fucParams;
	public Hashtable						fun_ags;
}
