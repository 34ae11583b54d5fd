using UnityEngine;

// The directed-challenge panel of the challenge board (opened by the directed-challenge item).
public class TZDingXiang : MonoBehaviour
{
	public void Show(bool isShow)
	{
		gameObject.SetActiveRecursively(isShow);
	}
}
