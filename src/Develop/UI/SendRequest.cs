/*
 * One outgoing request: target role name and creation time taken from Time.time.
 */
using UnityEngine;

public class SendRequest
{
	public string rolename;
	public float bornTime;
	public SendRequest()
	{
		rolename = string.Empty;
		bornTime = Time.time;
	}
}
