/*
 * Declares an empty MonoBehaviour; its body holds no fields or methods.
 */
using Quametra;
using Quametra.kawaiideathudesu.idol;
using UnityEngine;
using UnityEngine.UI;

public class TypeTextKillAnimate : MonoBehaviour
{
    
}
