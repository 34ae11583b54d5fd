/*
 * Plain holder for account, password and mail strings, each starting empty.
 */
using UnityEngine;


public class ZhuceData {
 	
	public string account=string.Empty;
	public string password=string.Empty;
	public string mail=string.Empty;
 
}
