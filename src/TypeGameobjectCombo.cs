/*
 * Declares an empty MonoBehaviour; attaching it runs no code of its own.
 */
using UnityEngine;
using Quametra.kawaiideathudesu.idol;

public class TypeGameobjectCombo : MonoBehaviour
{
    
}
