/// <summary>
/// Lists two game states; SceneTeachController shadows this with its own enum.
/// </summary>
internal enum GameState {
    Playing,
    GameOver,
}
