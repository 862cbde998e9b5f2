/*
 * Awake appends indices 0 to 3 after any entries set in the inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataHolderScript : MonoBehaviour {
		
	public List<int> weaonHolder = new List<int>();

	void Awake(){
		weaonHolder.Add (0);
		weaonHolder.Add (1);
		weaonHolder.Add (2);
		weaonHolder.Add (3);
	}
}
