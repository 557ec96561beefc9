/// <summary>
/// Game-wide enums for lockable areas, loadable scenes, screen orientation, sound names, account
/// names and particle effects. None sets explicit values, so each counts from zero in the listed
/// order.
/// </summary>
public enum LockID
{
	None,
	BodySpa,
	MakeUp,
	NailArt,
	DressUp,
    GymnasticPractice,
    GymnasticStunt,
    MedalScene
}



public enum SceneToLoad{

    Main_Menu,
    Selection_Scene,
    GamePlay,
    Store_Scene

}

public enum ResolutionType
{
    Portrait,
    LandScape
}

public enum SoundName
{

   BGM_Game_Play,
   BGM_Main_Menu,
   BGM_Level_Selection,
   btn_press,
   coin,
   popup,
   popdown,
   dragdrop,
   sprinkel,
   logo,
   clockticking,
   shock

}

public enum AccountName
{
	TiKTokAndroid,
  VALMEMEXAndroid,
  TikTokIOS,
  RPSIOS
}

public enum Particle_name {
	Task_Complition,
	Ending_celebrations,
}
