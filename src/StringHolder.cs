using UnityEngine;

// The bone names a character part's bundle carries ("bonenames"), read by ECharModel.
public class StringHolder : ScriptableObject
{
    public string[] content = new string[0];
}
