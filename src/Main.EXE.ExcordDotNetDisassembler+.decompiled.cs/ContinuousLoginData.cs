/*
 * Plain holder for daily sign-in state, built by the continuous-login message and stored on player
 * data.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContinuousLoginData
{
    public bool canSign;
    public int curDay;
    public List<Pair<int, int>> selectedItems = new List<Pair<int, int>>();
    public int totalDay;
}
