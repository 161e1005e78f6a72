/*
 * Declares an empty MonoBehaviour; attaching it runs no code of its own.
 */
using UnityEngine;

public class TypeTextIncrementCombo : MonoBehaviour {
    
}
