/*
 * Declares void callback delegate types that take no argument, one bool, or one GameObject.
 */
using UnityEngine;

public delegate void CallBack();

public delegate void CallBackWithBool(bool value);

public delegate void CallBackWithSender(GameObject sender);

public delegate void EUISectionFunc(bool show);

public delegate void ExcuteFunc();

public delegate void FindFunc();

public delegate void Func1(bool attr);

public delegate void Func2(bool attr);
