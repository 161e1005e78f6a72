/*
 * Declares a single bool check, verificarHabilitar, for an item type.
 */
using UnityEngine;

public interface IItemType {
    bool verificarHabilitar();
}
