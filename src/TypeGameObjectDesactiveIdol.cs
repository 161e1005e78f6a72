/*
 * Component whose only content is one public TipoIdol field, nothing else.
 */
using UnityEngine;
using Quametra.kawaiideathudesu.idol;

public class TypeGameObjectDesactiveIdol : MonoBehaviour
{
    public TipoIdol tipoIdol;

}
