/// <summary>
/// One quest type: the goals a quest of this type may ask for, and the reward per unit of goal.
/// </summary>
[System.Serializable]
public class QuestObject {

	public int[] kill;
	public int[] killDouble;
	public int[] killTriple;
	public int[] win;
	public int[] headshot;
	public int[] damage;
	public float odul;
}
