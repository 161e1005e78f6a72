/*
 * Declares three one-method observer interfaces for game over, match start and pause.
 */
using UnityEngine;
public interface IObserverGameOver{
    void GameOver();
}
public interface IObserverInicioPartida
{
    void iniciouPartida();
}
public interface IObserverPausouPartida
{
    void pausouPartida();
}
