/*
 * Declares a generic click contract: clicar receives one argument of the type parameter.
 */
using UnityEngine;
public interface IButtonClick<T>
{
    void clicar(T parametro);
}
