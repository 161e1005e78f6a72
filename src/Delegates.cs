/*
 * Declares project-wide callback delegate types, from none up to three generic arguments, and the
 * TipoMonetario currency enum, whose default zero value is SOULS.
 */
using UnityEngine;
public delegate void EventSaveIdolDelegate();
public delegate void GizmoFunctions();

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);
public delegate void UpdateFunctions();
public delegate void EventSaveDelegate();
public delegate void EventLoadSaveGameDelegate();

public enum TipoMonetario
{
    SOULS,
    SOULGENS,
    DARKGENS
}
