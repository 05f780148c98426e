public enum SoundName
{
    Button,
    MainMenu,
    SelectionScene,
    GamePlay,
    LevelComplete,
    LevelFail,
}
