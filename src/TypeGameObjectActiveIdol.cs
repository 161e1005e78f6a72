/*
 * Component whose only content is a public TipoIdol and TipoSkin field.
 */
using Quametra;
using Quametra.kawaiideathudesu.idol;
using UnityEngine;
using UnityEngine.UI;

public class TypeGameObjectActiveIdol : MonoBehaviour
{
    public TipoIdol tipoIdol;
    public TipoSkin tipoSkin;


}
