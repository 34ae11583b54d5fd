using UnityEngine;
public class  MapBroad : MonoBehaviour 
{
    private MapData        mmstData        =   null;
    
	public MapBroad()
    {
    }

	/// <summary>
	/// Keeps the given map data as passed; a null argument is stored as is.
	/// </summary>
	public void Init(MapData mstData)
    {
        mmstData = mstData;
    }

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
