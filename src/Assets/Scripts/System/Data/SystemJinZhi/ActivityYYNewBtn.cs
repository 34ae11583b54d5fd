using UnityEngine;

// The button of one operating activity (ActivityYYNew.m_yyBtn).
public class ActivityYYNewBtn : MonoBehaviour
{
}
