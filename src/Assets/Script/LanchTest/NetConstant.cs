/*
 * Stream framing constants: a 4-byte length header and a packet marker string.
 */
using UnityEngine;

public class NetConstant {
	public static readonly int HEAD_SIZE = 4;

	public static readonly string PACK_COMPART = "WELNEZA";

	public static readonly int PACK_COMPART_SIZE = PACK_COMPART.Length;
	
}
