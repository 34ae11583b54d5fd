using UnityEngine;
using System.Collections.Generic;

// The "new function" animations of the main HUD: each newly opened function button (ModuleCell) in turn gets a copy
// that grows, shrinks and flies onto it (FirstOpen); FirstOpen reports back with Delete when it arrives.
public class FirstOpenManager
{
	private static FirstOpenManager m_Manager;

	private List<ModuleCell> m_CellList = new List<ModuleCell>();
	private bool m_IsPlaying = false;

	public static FirstOpenManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new FirstOpenManager();
		}
		return m_Manager;
	}

	public void Add(ModuleCell cell)
	{
		if (!m_CellList.Contains(cell))
		{
			m_CellList.Add(cell);
		}
		new LoadCommond(SetNextFunction);
	}

	public void Delete(ModuleCell cell)
	{
		m_CellList.Remove(cell);
		m_IsPlaying = false;
		new LoadCommond(SetNextFunction);
	}

	// Starts the next waiting animation once the HUD is there; true when there is nothing more to start now.
	public bool SetNextFunction()
	{
		if (m_IsPlaying || m_CellList.Count == 0)
		{
			return true;
		}
		if (MainManager.Get().m_Broad == null)
		{
			return false;
		}
		m_IsPlaying = true;
		ModuleCell cell = m_CellList[0];
		GameObject go = Object.Instantiate(cell.gameObject) as GameObject;
		Object.DestroyImmediate(go.GetComponent<ModuleCell>());
		// the newcomer guide pointing at the button stays with the button, not with its flying copy
		foreach (NewComerGuideBroad guide in go.GetComponentsInChildren<NewComerGuideBroad>(true))
		{
			Object.DestroyImmediate(guide.gameObject);
		}
		go.transform.parent = cell.transform.parent;
		go.transform.localPosition = new Vector3(0f, 0f, -5f);
		go.transform.localScale = Vector3.one;
		go.SetActiveRecursively(true);
		go.AddComponent<FirstOpen>().Play(cell);
		return true;
	}
}
