/// <summary>
/// Screen numbers (EnumScene) of the two buttons that ProcessControl is told of by name.
/// </summary>
public class SceneButtonCallType
{
	// The chapter list's Return closes the chapter list.
	public const int SCG_CHAPTERLIST_RETURN	= (int)EnumScene.WrittenChapter;
	// The player list's Create opens the create-player screen.
	public const int SCG_MAINSCENE_CREATE	= (int)EnumScene.CreateSelfScene;
}
