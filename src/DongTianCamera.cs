/*
 * Sets the engine camera's distance each frame from how far the player has moved along the line
 * from pointA to pointB: 16 at or before pointA, 8 at or past pointB, and linear between them.
 */
using UnityEngine;

public class DongTianCamera : MonoBehaviour {
	
	/// <summary>
	/// 近点
	/// </summary>
	private Vector3 pointA = new Vector3(-1.282793f, 11.71347f, -1.550054f);

	/// <summary>
	///远点
	/// </summary>
	private Vector3 pointB = new Vector3(12.39058f, 11.71347f, 11.53265f);
	
	
	// Update is called once per frame
	void Update () {
	
		if(EEngine.Get() != null && EEngine.Get().GetCamera() != null)
		{
			EEngine.Get().GetCamera().m_Dist = Mathf.Lerp(16,8,getPercent());
		}
	}
	
	
	float getPercent()
	{
		if(GameMain.m_sGameMain != null && GameMain.m_sGameMain.m_Me != null)
		{
			Vector3 playerpos = GameMain.m_sGameMain.m_Me.GetPosition();
			// This projects the player onto the segment as t = dot(B-A, P-A) / |B-A|², so a player
			// at the midpoint gives 0.5 and a distance of 12.
			float dis = Vector3.Dot(pointB-pointA,playerpos - pointA)/(pointB-pointA).sqrMagnitude;
			
			float d0 = Mathf.Clamp01(dis);
			return d0;
		}	
		return 0;
	}
}
