public enum AthleticsSceneType
{
    MODEL_SCENE,
    SCROLL_SCENE,
    // The board's name for MODEL_SCENE: the manager sets MODEL_SCENE, the board shows the models on NUAN.
    NUAN = MODEL_SCENE,
}
