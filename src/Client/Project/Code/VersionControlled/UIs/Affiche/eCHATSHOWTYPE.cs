// AfficheManager.AfficheQueue(text, affpri) 的优先级
public enum eCHATSHOWTYPE
{
	SHOW_CENTER = 0,
}
