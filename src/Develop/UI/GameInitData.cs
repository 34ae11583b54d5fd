/*
 * Loading-screen state for a single load. tips is static, so all instances share it.
 */
using System.Collections.Generic;

public class GameInitData
{
	public bool 			isactive = false;//显示
	public bool 			isloading = false;
	public bool 			isfinished = false;
	public int 				mapId = 0;
	public int 				totalDataCount = 0;
	public float 			totaldata = 0;
	
	public List<string>     LoadList = new List<string> ();
	
	public static string 	tips = string.Empty;
}
