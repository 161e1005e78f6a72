/*
 * Declares an empty MonoBehaviour; attaching it runs no code of its own.
 */
using Quametra;
using Quametra.Audio;
using Quametra.kawaiideathudesu.idol;
using UnityEngine;
using UnityEngine.Events;

public class TypeButton : MonoBehaviour {

}
