using UnityEngine;

// A name or damage label over a model: it always faces the camera. SystemRoleManager moves the floating damage
// numbers with the values kept here (offset from the model, speeds, start height).
public class Billboard : MonoBehaviour
{
	public eBloodLableMoveType m_MoveType;
	public Transform m_Parent;
	public Vector3 m_Offset = Vector3.zero;
	public float m_SpeedX;
	public float m_SpeedY;
	public float m_StartY;
	public float m_MaxSize;

	void LateUpdate()
	{
		Camera cam = Camera.mainCamera;
		if (cam != null)
		{
			transform.rotation = cam.transform.rotation;
		}
	}
}
