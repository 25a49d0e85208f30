/// <summary>
/// The match's bot spawner under the name the HUD and the scoreboard know it by.
/// </summary>
public class Spawner : Networked_Spawner {
}
